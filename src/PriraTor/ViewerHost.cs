using viewer_sdk;

namespace PriraTor
{
	/// <summary>
	/// The ViewerHost interface is the middle part of the 3DM SDK, this interface bridges the gap between your application
	/// and the CefSharp wrapping of the Chromium-Embedded-Framework.
	/// </summary>
	interface ViewerHost
	{
		/// <summary>
		/// This method is responsible for creating the native browser instance and inserting the api-wrappings so
		/// we can create a SDKViewer3DM instance to return back.
		/// </summary>
		System.Windows.Forms.Control InitializeViewer(SDKViewerApplication3DM application, AMap<object> options);
		
		/// <summary>
		/// Used by the 3DM SDK, return the SDKViewer3DM instance.
		/// </summary>
		SDKViewer3DM GetViewer();
	}
}
