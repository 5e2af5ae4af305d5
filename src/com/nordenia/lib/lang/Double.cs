using System.Globalization;
using com.nordenia.tool;

namespace com.nordenia.lib.lang
{
	/// <summary>
	/// A boxed double, so that the wire format can tell a double from an integer.
	/// </summary>
	public class Double
	{
		private double value;

		public Double(double value)
		{
			this.value = value;
		}

		/// <summary>
		/// Reads the culture-invariant text of a double; the result also converts to double.
		/// </summary>
		public static Double parseDouble(string text)
		{
			return new Double(double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture));
		}

		public static implicit operator double(Double value)
		{
			return value.value;
		}

		/// <summary>
		/// The shortest culture-invariant text that parses back to the same double.
		/// </summary>
		public override string ToString()
		{
			return Strings.toStringDouble(value);
		}
	}
}
