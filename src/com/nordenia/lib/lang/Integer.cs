using System.Globalization;
using com.nordenia.tool;

namespace com.nordenia.lib.lang
{
	/// <summary>
	/// A boxed int, so that the wire format can tell an integer from a double.
	/// </summary>
	public class Integer
	{
		private int value;

		public Integer(int value)
		{
			this.value = value;
		}

		public int intValue()
		{
			return value;
		}

		/// <summary>
		/// Reads the culture-invariant text of an int; the result also converts to int.
		/// </summary>
		public static Integer parseInt(string text)
		{
			return new Integer(int.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture));
		}

		public static implicit operator int(Integer value)
		{
			return value.value;
		}

		public override string ToString()
		{
			return Strings.toStringInt(value);
		}
	}
}
