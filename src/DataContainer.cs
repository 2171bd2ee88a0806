/// <summary>
/// Wraps one value of type T in a class instance; the public field is read and written directly.
/// </summary>
public class DataContainer<T> {
	public T data;
}
