using System.Collections.Generic;

/// <summary>
/// A book of lost pages, in page order.
/// </summary>
public class Book {
	public string name;
	private List<Page> pages = new List<Page>();

	public List<Page> GetPages() {
		return pages;
	}
}
