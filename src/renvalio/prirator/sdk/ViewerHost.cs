using System;
using System.Windows.Forms;
using renvalio.prirator.sdk.viewer;
namespace RenvaLio.PriraTor.SDK
{
    /// <summary>
    /// This interface represents a viewer host container
    /// I.e. CefSharp browser or WebView (or HTML5 for possible future extensions)
    /// </summary>
    interface ViewerHost
    {
        /// <summary>
        /// Returns the control to place in the form; options are handed to the hosted viewer at
        /// startup.
        /// </summary>
        Control InitializeViewer(SDKViewerApplication3DM application, AMap<Object> options);
        SDKViewer3DM GetViewer();
    }
}
