using System;
using renvalio.prirator.sdk.viewer;
using CefSharp;

namespace RenvaLio.PriraTor.SDK
{
	/// <summary>
	/// This is the C#/.NET version of the 3DM Viewer SDK for WinForms. In addition to
	/// the BridgeViewer baseclass, whose calls run in the browser, this class adds methods to handle callbacks and promise-results from the javascript viewer
	/// and methods to manage promises etc.
	/// </summary>
	public class SDKViewer3DM : BridgeViewer
	{
		/// <summary>
		/// The browser that displays the 3D Map Viewer.
		/// </summary>
		private global::CefSharp.IWebBrowser _browser;
		
		/// <summary>
		/// The application that owns this viewer.
		/// </summary>
		private SDKViewerApplication3DM _application;
		
		/// <summary>
		/// The startup options used at construction of the Viewer3DM.
		/// </summary>
		private AMap<object> _options = null;
		
		/// <summary>
		/// The properties, user defined custom properties in the Viewer3DM.
		/// </summary>
		private AMap<object> _properties = null;
		
		/// <summary>
		/// Promises are used by the API, the PromiseManager keep track of pending promises.
		/// </summary>
		private PromiseManager _promiseManager = null;
		
		/// <summary>
		/// The base constructor receives the same options map that is kept here, so both hold one
		/// shared instance rather than a copy made at this point.
		/// </summary>
		internal SDKViewer3DM(global::CefSharp.IWebBrowser browser, SDKViewerApplication3DM application, AMap<object> options):base(null, options, new BrowserBridgeFunction(browser))
		{
			this._browser = browser;
			this._application = application;
			this._options = options;
			_properties = new AMap<object>(Collections.TYPE_OBJECT);
			_promiseManager = new PromiseManager();
			this.isReady = new Promise<Viewer3DM>();
			System.Diagnostics.Debug.WriteLine("Is the csharp runtime 64 bit? " + System.Environment.Is64BitProcess.ToString());
			System.Diagnostics.Debug.WriteLine("The csharp viewer version:");
			System.Diagnostics.Debug.WriteLine("CS_SDK_VERSION: " + Constants.SDK_VERSION);
			System.Diagnostics.Debug.WriteLine("CS_SDK_DATE: " + Constants.SDK_DATE);
		}
		
		internal virtual global::CefSharp.IWebBrowser getBrowser()
		{
			return this._browser;
		}
		
		internal virtual SDKViewerApplication3DM getApplication()
		{
			return this._application;
		}
		
		internal virtual AMap<object> getOptions()
		{
			return this._options;
		}
		
		
		
		public override object doAction(string action, AList<object> arguments)
		{
			// A null argument list is treated as empty, so callers may pass null for actions that
			// take no arguments.
			if (arguments == null)
			{
				arguments = new AList<object>(Collections.TYPE_OBJECT);
			}
			
			global::System.Diagnostics.Debug.WriteLine("Do action \'" + action + "\' with " + arguments.size() + " arguments");
			{
				int next = 0;
				int count = arguments.size();
				while (next < count)
				{
					int i = next++;
					global::System.Diagnostics.Debug.WriteLine("Argument " + i + ": " + arguments.get(i));
				}
			}
			
			
			
			// Do some special native browser actions
			if (action == "LoadURL")
			{
				// LoadURL reads only the first argument; calling it with an empty list makes
				// get(0) fail or return nothing, depending on AList.
				string url = ((string) (arguments.get(0)) );
				this._browser.Load(url);
				return null;
			}
			else if (action == "AboutChrome")
			{
				this._browser.Load("chrome://about");
				return null;
			}
			else if (action == "AboutGPU")
			{
				this._browser.Load("chrome://gpu/");
				return null;
			}
			else if (action == "AboutWebGL")
			{
				this._browser.Load("http://webglreport.com/?v=1");
				return null;
			}
			else if (action == "GetChromium")
			{
				// Returns the raw IWebBrowser instead of a viewer result, so callers must cast the
				// returned object themselves.
				return this._browser;
			}
			else if (action == "ShowDevTools")
			{
				this._browser.GetBrowser().GetHost().ShowDevTools();
				return null;
			}
			
			global::System.Diagnostics.Debug.WriteLine("Sending the action to the javascript viewer");
			return base.doAction(action, arguments);
		}
		
		public override object getProperty(string propertyName)
		{
			// First check if it is a custom property.
			if (propertyName == "CS_SDK_VERSION")
			{
				return Constants.SDK_VERSION;
			}
			
			if (propertyName == "CS_SDK_DATE")
			{
				return Constants.SDK_DATE;
			}
			
			object customProperty = this._properties.get(propertyName);
			// A property that was stored with a null value is not returned from here; the lookup
			// falls through and the viewer is asked instead.
			if (((customProperty != default(object))))
			{
				return customProperty;
			}
			
			
			// Call the method.
			return base.getProperty(propertyName);
		}
		
		public override void setProperty(string propertyName, object propertyValue)
		{
			// Store the custom property
			this._properties.set(propertyName, propertyValue);
			
			// Call the method.
			base.setProperty(propertyName, propertyValue);
		}
		
		
		/// <summary>
		/// Keep track of each promise that a call returns in the promise-manager.
		/// </summary>
		protected override void addPromise<T>(Promise<T> promise)
		{
			this._promiseManager.addPromise(promise);
		}
		
		/// <summary>
		/// This function is called after the initialization of the javascript viewer. This allows us to collect some of its
		/// properties and report them in the startup trace.
		/// </summary>
		internal virtual void  OnViewerReady()
		{
			// Both values are fetched from the viewer here, which only works once the javascript
			// viewer exists.
			System.Diagnostics.Debug.WriteLine("The csharp viewer is ready:");
			System.Diagnostics.Debug.WriteLine("The javascript viewer version:");
			System.Diagnostics.Debug.WriteLine("JS_SDK_VERSION: " + this.getProperty("JS_SDK_VERSION"));
			System.Diagnostics.Debug.WriteLine("JS_SDK_DATE: " + this.getProperty("JS_SDK_DATE"));
			this.isReady.setResolved(this);
		}
		
		/// <summary>
		/// Receive a signal from the native browser glue library. These signals are part of the "remote callback" pattern,
		/// and are single directional calls from the javascript viewer.
		/// </summary>
		public override void  dispatchSignal(string signalName, string serializedValue)
		{
			
			// Runs inside a browser callback, so every exception is logged and swallowed rather
			// than passed back into the browser.
			try
			{
				global::System.Diagnostics.Debug.WriteLine("Got signal callback");
				global::System.Diagnostics.Debug.WriteLine("> signalName = " + signalName);
				global::System.Diagnostics.Debug.WriteLine("> serializedValue = " + serializedValue);
				
				global::System.Diagnostics.Debug.WriteLine("Dispatching signal callback");
				
				base.dispatchSignal(signalName, serializedValue);
				
				global::System.Diagnostics.Debug.WriteLine("Dispatched signal callback");
			}
			catch (System.Exception e)
			{
				global::System.Diagnostics.Debug.WriteLine("Exception during signal dispatch: " + e);
				global::System.Diagnostics.Debug.WriteLine("Exception stacktrace: " + e.StackTrace);
			}
		}
		
		/// <summary>
		/// Receive a promise result from the native browser glue library. These results are part of the "remote callback" pattern.
		/// In this implementation we simply call our promise manager and hand it off the result.
		/// </summary>
		internal virtual void  setPromiseResult(int promiseId, string serializedValue)
		{
			// A null serializedValue resolves the promise with null. An unknown promiseId only
			// produces a log line.
			try
			{
				global::System.Diagnostics.Debug.WriteLine("Got promise-result callback");
				global::System.Diagnostics.Debug.WriteLine("> promiseId = " + promiseId);
				global::System.Diagnostics.Debug.WriteLine("> serializedValue = " + serializedValue);
				
				object value = default(object);
				if (serializedValue != null)
				{
					value = SerializeUtil.deserialize(serializedValue);
				}
				
				if (((value != default(object))))
				{
					global::System.Diagnostics.Debug.WriteLine("> value type is = " + value.GetType());
				}
				
				global::System.Diagnostics.Debug.WriteLine("Dispatching promise result");
				
				
				bool success = this._promiseManager.setPromiseResult(promiseId, value);
				if (!success)
				{
					global::System.Diagnostics.Debug.WriteLine("Failed to set promise-result " + promiseId + " to " + value);
				}
				else
				{
					global::System.Diagnostics.Debug.WriteLine("Set promise-result " + promiseId + " to " + value);
				}
				
				global::System.Diagnostics.Debug.WriteLine("Dispatched promise result");
			}
			catch (System.Exception e)
			{
				global::System.Diagnostics.Debug.WriteLine("Exception during set-promise-result dispatch: " + e);
				global::System.Diagnostics.Debug.WriteLine("Exception stacktrace: " + e.StackTrace);
			}
		}
		
		/// <summary>
		/// Receive a promise-fail from the native browser glue library. These fails are part of the "remote callback" pattern.
		/// In this implementation we simply call our promise manager and hand it off the fail.
		/// </summary>
		internal virtual void  setPromiseFail(int promiseId, string serializedValue)
		{
			// Mirrors setPromiseResult, but the promise is marked as failed and the value becomes
			// its failure value.
			try
			{
				global::System.Diagnostics.Debug.WriteLine("Got promise-failure callback");
				global::System.Diagnostics.Debug.WriteLine("> promiseId = " + promiseId);
				global::System.Diagnostics.Debug.WriteLine("> serializedValue = " + serializedValue);
				
				object value = default(object);
				if (serializedValue != null)
				{
					value = SerializeUtil.deserialize(serializedValue);
				}
				
				if (((value != default(object))))
				{
					global::System.Diagnostics.Debug.WriteLine("> value type is = " + value.GetType());
				}
				
				global::System.Diagnostics.Debug.WriteLine("Dispatching promise fail");
				
				
				bool success = this._promiseManager.setPromiseFail(promiseId, value);
				if (!success)
				{
					global::System.Diagnostics.Debug.WriteLine("Failed to set promise-fail " + promiseId + " to " + value);
				}
				else
				{
					global::System.Diagnostics.Debug.WriteLine("Set promise-fail " + promiseId + " to " + value);
				}
				
				global::System.Diagnostics.Debug.WriteLine("Dispatched promise fail");
			}
			catch (System.Exception e)
			{
				global::System.Diagnostics.Debug.WriteLine("Exception during set-promise-fail dispatch: " + e);
				global::System.Diagnostics.Debug.WriteLine("Exception stacktrace: " + e.StackTrace);
			}
		}
	}
}
