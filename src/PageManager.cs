using UnityEngine;
using System.Xml;
using System.Collections.Generic;

/// <summary>
/// Builds the books and their pages from the XML asset on Awake; whether a page is collected comes
/// from the save.
/// </summary>
public class PageManager : MonoBehaviour {
	public static PageManager Instance;
	public TextAsset pageData;
	private List<Book> books;

	void Awake() {
		Instance = this;
		books = new List<Book>();
		XmlDocument pageFile = new XmlDocument();
		pageFile.XmlResolver = null;
		pageFile.LoadXml( pageData.text );
		//for each book
		foreach( XmlNode node in pageFile.SelectSingleNode( "Books" ).SelectNodes( "Book" ) ) {
			Book book = new Book();
			book.name = node.Attributes.GetNamedItem( "Name" ).InnerText;
			//for each page in the book
			foreach( XmlNode pageNode in node.SelectNodes( "Page" ) ) {
				Page page = new Page();
				page.name = pageNode.Attributes.GetNamedItem( "Name" ).InnerText;
				page.pageNumber = book.GetPages().Count;
				page.text = pageNode.InnerText.Trim();
				book.GetPages().Add( page );
			}
			books.Add( book );
		}
	}

	/// <summary>
	/// Reads each page's collected state from the save again, under the same key as its map marker.
	/// </summary>
	public List<Book> getBooks() {
		foreach( Book book in books ) {
			foreach( Page page in book.GetPages() ) {
				page.collected = SaveMgr.Instance.GetBool( page.name + "_collected", false );
			}
		}
		return books;
	}
}
