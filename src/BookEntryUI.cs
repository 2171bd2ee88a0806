using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// One book cell in the books grid. Highlighting it loads the book's pages, submitting opens it.
/// </summary>
public class BookEntryUI : MonoBehaviour, ISelectHandler, ISubmitHandler {
	public Text title;

	private Toggle toggle;

	private BookUI bookGridParent;
	private Book book;

	void Awake() {
		toggle = GetComponent<Toggle>();
	}

	public void SetData(Book book, BookUI parent, ToggleGroup tg) {
		this.book = book;
		bookGridParent = parent;
		toggle.group = tg;
		title.text = book.name;
	}

	public Book GetBook() {
		return book;
	}

	public void OnSelect(BaseEventData eventData) {
		toggle.isOn = true;
		bookGridParent.pagesTab.LoadPages(this);
	}

	public void OnSubmit(BaseEventData eventData) {
		eventData.Use();
		bookGridParent.OpenBook(this);
	}

	public void EnableToggle(bool b) {
		toggle.enabled = b;
	}
}
