/// <summary>
/// One lost page; pageNumber counts from 0 in its book.
/// </summary>
public class Page {
	public string name;
	public int pageNumber;
	public string text;
	public bool collected;
}
