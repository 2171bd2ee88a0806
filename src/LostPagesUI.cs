using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Lost pages browser: book tiles, the open book's page tiles, and a text each for the highlighted
/// book and page.
/// </summary>
class LostPagesUI : MonoBehaviour {
	public static LostPagesUI Instance;

	public Transform bookList;
	public Transform pageList;
	public Text bookInfo;
	public Text pageInfo;

	[Space(10)]
	public UIBook bookPrefab;
	public UIPage pagePrefab;

	private List<UIBook> bookTiles;
	private Book openBook;

	void Awake() {
		Instance = this;
	}

	void OnEnable() {
		displayAllBooks();
	}

	public void displayBookInfo(Book book) {
		int collected = 0;
		foreach (var page in book.GetPages()) {
			if (page.collected) {
				collected++;
			}
		}
		bookInfo.text = book.name + ": " + collected + " of " + book.GetPages().Count + " pages";
	}

	/// <summary>
	/// Lists the book's pages as tiles and selects the first.
	/// </summary>
	public void displayBookPages(Book book) {
		openBook = book;
		Utl.DestroyAllChildren(pageList);
		UIPage first = null;
		foreach (var page in book.GetPages()) {
			var tile = Instantiate(pagePrefab);
			tile.page = page;
			tile.transform.SetParent(pageList);
			if (first == null) {
				first = tile;
			}
		}
		if (first != null) {
			EventSystem.current.SetSelectedGameObject(first.gameObject);
		}
	}

	public void displayPageInfo(Page page) {
		pageInfo.text = page.collected ? page.text : "???";
	}

	/// <summary>
	/// Empties the page list and selects the book that was open, or the first.
	/// </summary>
	public void displayAllBooks() {
		Utl.DestroyAllChildren(pageList);
		pageInfo.text = string.Empty;
		var books = PageManager.Instance.getBooks();
		if (bookTiles == null) {
			bookTiles = new List<UIBook>();
			foreach (var book in books) {
				var tile = Instantiate(bookPrefab);
				tile.book = book;
				tile.transform.SetParent(bookList);
				bookTiles.Add(tile);
			}
		}
		UIBook toSelect = bookTiles[0];
		foreach (var tile in bookTiles) {
			if (tile.book == openBook) {
				toSelect = tile;
			}
		}
		openBook = null;
		EventSystem.current.SetSelectedGameObject(toSelect.gameObject);
	}
}
