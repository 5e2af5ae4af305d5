using renvalio.prirator.sdk.viewer;
using CefSharp;

namespace RenvaLio.PriraTor.SDK
{
	/// <summary>
	/// The SDKViewerHost is the middle part of the 3DM SDK that bridges the gap between your application and the
	/// CefSharp wrappings of the Chromium-Embedded-Framework.
	/// </summary>
	class SDKViewerHost : ViewerHost
	{
		/// <summary>
		/// The native browser instance initialised by our implementation of the ViewerHost interface.
		/// </summary>
		internal CefSharp.WinForms.ChromiumWebBrowser chromiumBrowser = null;
		
		/// <summary>
		/// The SDK viewer instance initialised the javascript viewer implementation of the ViewerHost interface.
		/// </summary>
		internal SDKViewer3DM sdkViewer = null;
		
		public SDKViewerHost()
		{
		}
		
		/// <summary>
		/// We create a native browser, using the CefSharp wrapper around Chromium-Embedded-Framework.
		/// The browser will be loaded from the supplied Url.
		/// </summary>
		private void  InitializeChromium(string viewerURL, AMap<object> options)
		{
			// Setup CEF
			CefSettings settings = new CefSettings();
			if (options.get("CachePath") != default(object))
			{
				string cachePath = ((string) (options.get("CachePath")) );
				global::System.Diagnostics.Debug.WriteLine("Setting chromium cache path to \'" + cachePath + "\'");
				settings.CachePath = cachePath;
			}
			
			// Only the exact string "true" enables this; any other string, including "True", turns
			// it off.
			if (options.get("IgnoreCertificateErrors") != default(object))
			{
				string ignoreCertificateErrors = ((string) (options.get("IgnoreCertificateErrors")) );
				global::System.Diagnostics.Debug.WriteLine("Setting chromium ignore-certificate-errors to " + (ignoreCertificateErrors == "true").ToString());
				settings.IgnoreCertificateErrors = ignoreCertificateErrors == "true";
			}
			
			// Relative path, so the log file is written to the process's current directory.
			settings.LogFile = "cef_debug.log";
			
			CefSharp.Cef.Initialize(settings);
			
			// Create the Browser.
			this.chromiumBrowser = new CefSharp.WinForms.ChromiumWebBrowser(viewerURL);
			this.chromiumBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
		}
		
		/// <summary>
		/// Do some cleanup.
		/// </summary>
		private void  ShutdownChromium()
		{
			// Cef.Shutdown ends CEF for the whole process, and CEF cannot be initialized again
			// afterwards.
			CefSharp.Cef.Shutdown();
		}
		
		/// <summary>
		/// Attach the callbacks, this requires that we wait a couple of second for the javascript viewer to get loaded.
		/// </summary>
		private void  AttachCallbacks()
		{
			// Wait for the viewer...
			System.Diagnostics.Debug.WriteLine("Waiting for the javascript viewer");
			// Polls about once a second for up to 60 seconds. It runs on a pool thread, so this
			// sleeping does not block the UI.
			for (int seconds = 0; seconds < 60; seconds++)
			{
				if (CommunicationBridge.isViewerCreated)
				{
					break;
				}
				
				System.Diagnostics.Debug.WriteLine("Waiting for the javascript viewer, " + seconds + " seconds");
				System.Threading.Thread.Sleep(1000);
			}
			
			// No viewer?
			if (!(CommunicationBridge.isViewerCreated))
			{
				System.Diagnostics.Debug.WriteLine("The javascript viewer did not load within the expected time");
			}
			else
			{
				// Install the callbacks.
				System.Diagnostics.Debug.WriteLine("Setting the viewer callbacks");
				string callback = "viewer.setSignalCallback(" + CommunicationBridge.INSTANCE_NAME + ".doSignalCallback);";
				// Sends the bridge's bound methods to the viewer as callbacks; the bridge must
				// already be registered under INSTANCE_NAME.
				this.chromiumBrowser.GetBrowser().MainFrame.ExecuteJavaScriptAsync(callback, "about:blank", 1);
				System.Diagnostics.Debug.WriteLine("Set the signal callback");
				
				// Install the promise callbacks.
				string promiseCallback = "viewer.setPromiseCallbacks(" + CommunicationBridge.INSTANCE_NAME + ".doPromiseResultCallback," + CommunicationBridge.INSTANCE_NAME + ".doPromiseFailureCallback);";
				this.chromiumBrowser.GetBrowser().MainFrame.ExecuteJavaScriptAsync(promiseCallback, "about:blank", 1);
				System.Diagnostics.Debug.WriteLine("Set the promise callbacks");
				
				// Notify the sdk-viewer that the javascript viewer is ready.
				this.sdkViewer.OnViewerReady();
				
				// Notify the application
				if (((this.sdkViewer.getApplication()) != default(SDKViewerApplication3DM)))
				{
					this.sdkViewer.getApplication().ViewerIsReady(this.sdkViewer);
				}
			}
		}
		
		System.Windows.Forms.Control ViewerHost.InitializeViewer(SDKViewerApplication3DM application, AMap<object> options)
		{
			System.Diagnostics.Debug.WriteLine("Initializing the viewer");
			
			// Options null -> empty
			if (options == null)
			{
				options = new AMap<object>(Collections.TYPE_OBJECT);
			}
			
			// Configure the shadow dom support (disabled, not fully compatible yet.)
			options.set("useShadowDom", "false");
			{
				AList<string> keys = options.listKeys();
				int next = 0;
				int count = keys.size();
				while (next < count)
				{
					int index = next++;
					global::System.Diagnostics.Debug.WriteLine("option[" + keys.get(index) + "] = \'" + options.get(keys.get(index)) + "\'");
				}
			}
			
			string debug = ((string) (options.get2("debug", "false")) );
			string env = ((string) (options.get2("env", "live")) );
			
			
			// Encode the options as startup options, to be used from the javascript viewer when it is created.
			// We don't use the cachePath or the ignoreCertificateErrors options in the javascript viewer so
			// we leave them out to avoid confusion-errors with other systems using it.
			AMap<object> viewerOptions = new AMap<object>(Collections.TYPE_OBJECT);
			{
				AList<string> keys = options.listKeys();
				int next = 0;
				int count = keys.size();
				while (next < count)
				{
					int index = next++;
					string key = keys.get(index);
					// string.Concat turns every option into a string; a null value becomes an
					// empty string.
					string value = string.Concat(options.get(key));
					if (key == "CachePath")
					{
						continue;
					}
					
					if (key == "IgnoreCertificateErrors")
					{
						continue;
					}
					
					viewerOptions.set(key, value);
				}
			}
			
			// Stored in a static field, so the last host to initialize decides the startup options
			// for every browser that reads them.
			CommunicationBridge.startupOptions = SerializeUtil.serialize(viewerOptions);
			
			System.Diagnostics.Debug.WriteLine("Encoded startup options: " + CommunicationBridge.startupOptions);
			
			
			// Create the browser object.
			string viewerURL = ((string) (options.get("ViewerURL")) );
			if (viewerURL == null)
			{
				// The default URL is built from the SDK version and the debug and env options,
				// which default to "false" and "live".
				viewerURL = "https://sdk.viewer.example/" + Constants.SDK_VERSION + "/viewer.html?debug=" + debug + "&env=" + env;
			}
			
			System.Diagnostics.Debug.WriteLine("Loading the javascript viewer from url \'" + viewerURL + "\'");
			
			this.InitializeChromium(viewerURL, options);
			
			
			
			// Register the common communication bridge
			this.chromiumBrowser.RegisterAsyncJsObject(CommunicationBridge.INSTANCE_NAME, new CommunicationBridge(), default(BindingOptions));
			
			// Create the viewer
			System.Diagnostics.Debug.WriteLine("Creating the csharp viewer");
			this.sdkViewer = new SDKViewer3DM(this.chromiumBrowser, application, options);
			// The bridge routes signals and promise results through this static field, so only one
			// viewer per process receives them.
			CommunicationBridge.viewerInstance = this.sdkViewer;
			
			// Attach the callbacks, this makes several continuation so we do this asynchronously.
			System.Diagnostics.Debug.WriteLine("Attaching the callbacks");
			// Not awaited, so this method returns before the callbacks are attached; callers
			// should wait for ViewerIsReady.
			System.Threading.Tasks.Task.Run(() => AttachCallbacks());
			
			// Return the native browser as view-component.
			return this.chromiumBrowser;
		}
		
		SDKViewer3DM ViewerHost.GetViewer()
		{
			return this.sdkViewer;
		}
	}
}
