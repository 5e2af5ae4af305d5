using com.nordenia.tool;

namespace com.nordenia.lib.lang
{
	/// <summary>
	/// Builds a text from values; each value is appended as Strings.toString gives it.
	/// </summary>
	public class StringBuilder
	{
		private System.Text.StringBuilder builder = new System.Text.StringBuilder();

		public StringBuilder append(object value)
		{
			builder.Append(Strings.toString(value));
			return this;
		}

		public override string ToString()
		{
			return builder.ToString();
		}
	}
}
