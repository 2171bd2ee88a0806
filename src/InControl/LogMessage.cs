namespace InControl
{
	public enum LogMessageType
	{
		Info,
		Warning,
		Error
	}


	/// <summary>
	/// One log entry: its message text and its severity.
	/// </summary>
	public struct LogMessage
	{
		public string text;
		public LogMessageType type;
	}
}
