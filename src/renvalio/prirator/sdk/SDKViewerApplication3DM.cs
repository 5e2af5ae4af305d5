namespace RenvaLio.PriraTor.SDK
{
	
	/// <summary>
	/// The interface used by the 3DM SDK, the customer application must implement this interface.
	/// </summary>
	public interface SDKViewerApplication3DM
	{
		/// <summary>
		/// Called once the viewer has loaded and its callbacks are installed, on a background
		/// thread rather than the UI thread.
		/// </summary>
		void  ViewerIsReady(SDKViewer3DM viewer);
	}
}
