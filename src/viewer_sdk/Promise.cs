namespace viewer_sdk
{
	
	/// <summary>
	/// A non-generic view into the state of a promise. It is treated as an interface, so it doesn't have to include
	/// actual state, it just provides a "view into the state".
	/// </summary>
	public interface Promise
	{
		/// <summary>
		/// The id the javascript viewer assigned; SDKViewer3DM sets it from the viewer's response
		/// to a call.
		/// </summary>
		int getId();
		/// <summary>
		/// Element type name for list results, for example "PhotoPosition".
		/// </summary>
		string getGenericListType();
		bool isPending();
		bool isResolved();
		/// <summary>
		/// Receives the value deserialized from the viewer's promise-result callback.
		/// </summary>
		void setResolved2(object value);
		bool isFailed();
		void setFailed(object value);
	}
}
