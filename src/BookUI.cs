using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// The books grid beside the pages grid; it also shows the one-based number of the page shown.
/// </summary>
public class BookUI : MonoBehaviour {
	public GridLayoutGroup booksGrid;
	public Text pageNumber;
	public PagesTabUI pagesTab;

	[Space(10)]
	public BookEntryUI bookPrefab;

	private List<BookEntryUI> bookEntries;
	private BookEntryUI openBook;

	/// <summary>
	/// The first load builds one entry per book, later loads rebind them. The first book is left
	/// highlighted, so its pages are loaded.
	/// </summary>
	public void LoadBooks(List<Book> books) {
		var tg = booksGrid.GetComponent<ToggleGroup>();
		if (bookEntries == null) {
			bookEntries = new List<BookEntryUI>();
			foreach (var book in books) {
				var b = Instantiate(bookPrefab);
				b.transform.parent = booksGrid.transform;
				bookEntries.Add(b);
			}
		}
		for (int i = 0; i < books.Count; i++) {
			bookEntries[i].SetData(books[i], this, tg);
		}
		openBook = null;
		pageNumber.text = string.Empty;
		// Highlighting again reloads the pages even when the first book was the selection.
		EventSystem.current.SetSelectedGameObject(null);
		EventSystem.current.SetSelectedGameObject(bookEntries[0].gameObject);
	}

	public void EnableToggles(bool b) {
		foreach (var e in bookEntries) {
			e.EnableToggle(b);
		}
	}

	/// <summary>
	/// Highlights the book and opens it. An index at or past the entry count is ignored.
	/// </summary>
	public void SelectBook(int bookIdx) {
		if (bookIdx < bookEntries.Count) {
			EventSystem.current.SetSelectedGameObject(bookEntries[bookIdx].gameObject);
			OpenBook(bookEntries[bookIdx]);
		}
	}

	public void OpenBook(BookEntryUI entry) {
		openBook = entry;
		pagesTab.SetBookOpen(entry.GetBook());
	}

	/// <summary>
	/// Goes back to the open book's entry.
	/// </summary>
	public void CloseBook() {
		pageNumber.text = string.Empty;
		if (openBook) {
			EventSystem.current.SetSelectedGameObject(openBook.gameObject);
		}
		openBook = null;
	}

	public void SetPageNumber(int number) {
		pageNumber.text = number.ToString();
	}
}
