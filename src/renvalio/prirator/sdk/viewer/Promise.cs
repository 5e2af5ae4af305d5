namespace renvalio.prirator.sdk.viewer
{
	
	/// <summary>
	/// A non-generic view into the state of a promise. Besides the id it holds no state, it just
	/// provides a "view into the state" that Promise&lt;T&gt; keeps.
	/// </summary>
	public abstract class Promise
	{
		protected int id;
		
		/// <summary>
		/// The id the javascript viewer assigned; the viewer sets it from the viewer's response
		/// to a call.
		/// </summary>
		public int getId()
		{
			return id;
		}
		public void setId(int id)
		{
			this.id = id;
		}
		/// <summary>
		/// Element type name for list results, for example "PhotoPosition".
		/// </summary>
		public abstract string getGenericListType();
		public abstract bool isPending();
		public abstract bool isResolved();
		/// <summary>
		/// Receives the value deserialized from the viewer's promise-result callback.
		/// </summary>
		public abstract void setResolved2(object value);
		public abstract bool isFailed();
		public abstract void setFailed(object value);
	}
}
