namespace com.nordenia.lib.lang
{
	/// <summary>
	/// A boxed bool; TRUE and FALSE are its only instances.
	/// </summary>
	public class Boolean
	{
		public static readonly Boolean TRUE = new Boolean(true);
		public static readonly Boolean FALSE = new Boolean(false);

		private bool value;

		private Boolean(bool value)
		{
			this.value = value;
		}

		public static Boolean valueOf(bool value)
		{
			return value ? TRUE : FALSE;
		}

		public bool booleanValue()
		{
			return value;
		}

		public override string ToString()
		{
			return value ? "true" : "false";
		}
	}
}
