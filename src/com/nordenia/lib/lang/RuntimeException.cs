namespace com.nordenia.lib.lang
{
	/// <summary>
	/// The exception that the SDK's own code throws.
	/// </summary>
	public class RuntimeException : System.Exception
	{
		public RuntimeException(string message) : base(message)
		{
		}
	}
}
