using System;
using System.Globalization;

namespace com.nordenia.tool
{
	/// <summary>
	/// String helpers with Java-like names. Comparisons are ordinal, and numbers are written
	/// culture-invariant.
	/// </summary>
	public class Strings
	{
		/// <summary>
		/// Either text may be null; two nulls are equal.
		/// </summary>
		public static bool equals(string text1, string text2)
		{
			return string.Equals(text1, text2, StringComparison.Ordinal);
		}

		public static int getLength(string text)
		{
			return text.Length;
		}

		public static bool startsWith(string text, string prefix)
		{
			return text.StartsWith(prefix, StringComparison.Ordinal);
		}

		public static string substringFrom(string text, int beginIndex)
		{
			return text.Substring(beginIndex);
		}

		/// <summary>
		/// The text from beginIndex up to, not including, endIndex.
		/// </summary>
		public static string substring(string text, int beginIndex, int endIndex)
		{
			return text.Substring(beginIndex, endIndex - beginIndex);
		}

		/// <summary>
		/// The UTF-16 code unit at index.
		/// </summary>
		public static int charCodeAt(string text, int index)
		{
			return text[index];
		}

		public static string charCodeToString(int charCode)
		{
			return ((char) charCode).ToString();
		}

		/// <summary>
		/// -1 when part does not occur.
		/// </summary>
		public static int indexOf(string text, string part)
		{
			return text.IndexOf(part, StringComparison.Ordinal);
		}

		public static int indexOfFrom(string text, string part, int fromIndex)
		{
			return text.IndexOf(part, fromIndex, StringComparison.Ordinal);
		}

		/// <summary>
		/// "null" for null; a double as toStringDouble writes it, anything else culture-invariant.
		/// </summary>
		public static string toString(object value)
		{
			if (value == null) return "null";
			if (value is double) return toStringDouble((double) value);
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		public static string toStringInt(int value)
		{
			return value.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The shortest text that parses back to the same double, for example "1.5" or "2".
		/// </summary>
		public static string toStringDouble(double value)
		{
			return value.ToString("R", CultureInfo.InvariantCulture);
		}
	}
}
