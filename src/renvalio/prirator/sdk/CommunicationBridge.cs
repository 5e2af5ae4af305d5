/*
 * Holds viewer state in static fields shared by every instance and relays signal and promise
 * callbacks to that shared viewer. Each Do...Callback method logs a debug line, then passes its
 * arguments unchanged to the matching method on viewerInstance, or logs that no viewer exists when
 * the field is null.
 */
using System;
using renvalio.prirator.sdk.viewer;
using System.Diagnostics;

namespace RenvaLio.PriraTor.SDK
{
    class CommunicationBridge
    {
        internal static string INSTANCE_NAME = "sdkCommunicationBridge";
        /// <summary>
        /// Set to true only by ViewerCreated; nothing here resets it to false.
        /// </summary>
        internal static bool isViewerCreated = false;
        /// <summary>
        /// Static, so every bridge instance forwards to the same viewer; it must be assigned before
        /// callbacks arrive, or they are logged and dropped.
        /// </summary>
        internal static SDKViewer3DM viewerInstance=null;
        internal static string startupOptions = "";
        internal CommunicationBridge() {
            
        }

        /// <summary>
        /// Returns the shared static startupOptions, an empty string until something assigns it.
        /// </summary>
        public String GetStartupOptions() {
            return startupOptions;
        }

        public void ViewerCreated() {
            isViewerCreated = true;
        }

        public void DoSignalCallback(string signalName, string serializedValue = null)
        {
            Debug.WriteLine("JS signal callback '" + signalName + "'");

            if (viewerInstance != null)
            {
                // Just forward to the viewer instance
                viewerInstance.dispatchSignal(signalName, serializedValue);
            }
            else
                Debug.WriteLine("JS bridge has no viewer");
        }

        public void DoPromiseResultCallback(int promiseId, string serializedValue)
        {
            Debug.WriteLine("JS promise result callback '" + promiseId + "'");

            if (viewerInstance != null)
            {
                // Just forward to the viewer instance
                viewerInstance.setPromiseResult(promiseId,serializedValue);
            }
            else
                Debug.WriteLine("JS bridge has no viewer");
        }

        public void DoPromiseFailureCallback(int promiseId, string serializedValue)
        {
            Debug.WriteLine("JS promise fail callback '" + promiseId + "'");

            if (viewerInstance != null)
            {
                // Just forward to the viewer instance
                viewerInstance.setPromiseFail(promiseId, serializedValue);
            }
            else
                Debug.WriteLine("JS bridge has no viewer");
        }
    }
}
