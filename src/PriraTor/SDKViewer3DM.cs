using System;
using viewer_sdk;
using CefSharp;
using haxe.root;

namespace PriraTor
{
	/// <summary>
	/// This is the C#/.NET version of the 3DM Viewer SDK for WinForms. In addition to
	/// the Viewer3DM baseclass this class adds methods to handle callbacks and promise-results from the javascript viewer
	/// and methods to manage promises etc.
	/// </summary>
	public class SDKViewer3DM : Viewer3DM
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
		internal SDKViewer3DM(global::CefSharp.IWebBrowser browser, SDKViewerApplication3DM application, AMap<object> options):base(options)
		{
			this._browser = browser;
			this._application = application;
			this._options = options;
			_properties = new AMap<object>();
			_promiseManager = new PromiseManager();
			System.Diagnostics.Debug.WriteLine("Is the csharp runtime 64 bit? " + System.Environment.Is64BitProcess.ToString());
			System.Diagnostics.Debug.WriteLine("The csharp viewer version:");
			System.Diagnostics.Debug.WriteLine("CS_SDK_VERSION: " + Viewer3DM.SDK_VERSION);
			System.Diagnostics.Debug.WriteLine("CS_SDK_DATE: " + Viewer3DM.SDK_DATE);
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
			if (((AList<object>) (arguments) == default(AList<object>)))
			{
				arguments = new AList<object>();
			}
			
			global::System.Diagnostics.Debug.WriteLine("Do action \'" + action + "\' with " + arguments.size() + " arguments");
			{
				int _g = 0;
				int _g1 = arguments.size();
				while (((_g) < (_g1)))
				{
					int i = _g++;
					global::System.Diagnostics.Debug.WriteLine("Argument " + i + ": " + arguments.get(i));
				}
			}
			
			
			
			// Do some special native browser actions
			if ((((string) (action) == (string) ("LoadURL"))))
			{
				// LoadURL reads only the first argument; calling it with an empty list makes
				// get(0) fail or return nothing, depending on AList.
				string url = ((string) (arguments.get(0)) );
				((global::CefSharp.IWebBrowser) (this._browser) ).Load(((string) (url) ));
				return null;
			}
			else if ((((string) (action) == (string) ("AboutChrome"))))
			{
				((global::CefSharp.IWebBrowser) (this._browser) ).Load(((string) ("chrome://about") ));
				return null;
			}
			else if ((((string) (action) == (string) ("AboutGPU"))))
			{
				((global::CefSharp.IWebBrowser) (this._browser) ).Load(((string) ("chrome://gpu/") ));
				return null;
			}
			else if ((((string) (action) == (string) ("AboutWebGL"))))
			{
				((global::CefSharp.IWebBrowser) (this._browser) ).Load(((string) ("http://webglreport.com/?v=1") ));
				return null;
			}
			else if ((((string) (action) == (string) ("GetChromium"))))
			{
				// Returns the raw IWebBrowser instead of a viewer result, so callers must cast the
				// returned object themselves.
				return this._browser;
			}
			else if ((((string) (action) == (string) ("ShowDevTools"))))
			{
				((global::CefSharp.IWebBrowser) (this._browser) ).GetBrowser().GetHost().ShowDevTools();
				return null;
			}
			
			global::System.Diagnostics.Debug.WriteLine("Sending the action to the javascript viewer");
			{
				// The javascript doAction expects the action name first. For example, action
				// "Zoom" with arguments [2, 3] is sent as ["Zoom", 2, 3].
				object[] sendArgs = new object[1 + arguments.size()];
				{
					int _g2 = 0;
					int _g11 = sendArgs.Length;
					while (((_g2) < (_g11)))
					{
						int i1 = _g2++;
						if (((i1 == 0)))
						{
							sendArgs[i1] = action;
						}
						else
						{
							sendArgs[i1] = arguments.get(i1 - 1);
						}
					}
				}
				
				return this.callViewerFunction("doAction", new Array<object>(sendArgs));
			}
		}
		
		public override Promise<AList<PhotoPosition>> findPhotoPositions(Bounds bounds)
		{
			// Call the method.
			object[] arguments = new object[]{bounds};
			// The viewer answers with a numeric promise id rather than the photo list; the list
			// arrives later through setPromiseResult.
			object response = this.callViewerFunction("findPhotoPositions", new Array<object>(arguments));
			// Get back the promise from the viewer:
			Promise<AList<PhotoPosition>> promise = new Promise<AList<PhotoPosition>>();
			// This unboxing cast only succeeds when the deserialized response is a boxed int; a
			// null or double response throws here.
			promise.setId(((int) (response) ));
			// Records the element type of the list, since the promise itself carries only an
			// untyped value.
			promise.setGenericListType("PhotoPosition");
			// Keep track of this promise in the promise-manager.
			this._promiseManager.addPromise(promise);
			return promise;
		}
		
		public override Coordinate getFocusPosition()
		{
			// Call the method.
			object[] arguments = new object[]{};
			object response = this.callViewerFunction("getFocusPosition", new Array<object>(arguments));
			// Return type can be used directly.
			return ((Coordinate) (response) );
		}
		
		public override Coordinate getHoverPosition()
		{
			// Call the method.
			object[] arguments = new object[]{};
			object response = this.callViewerFunction("getHoverPosition", new Array<object>(arguments));
			// Return type can be used directly.
			return ((Coordinate) (response) );
		}
		
		public override MeasureState getMeasureState()
		{
			// Call the method.
			object[] arguments = new object[]{};
			object response = this.callViewerFunction("getMeasureState", new Array<object>(arguments));
			// Return type can be used directly.
			return ((MeasureState) (response) );
		}
		
		public override Footprint getPhotoFootprint(PhotoPosition photo)
		{
			// Call the method.
			object[] arguments = new object[]{photo};
			object response = this.callViewerFunction("getPhotoFootprint", new Array<object>(arguments));
			// Return type can be used directly.
			return ((Footprint) (response) );
		}
		
		public override object getProperty(string propertyName)
		{
			// First check if it is a custom property.
			if ((((string) (propertyName) == (string) ("CS_SDK_VERSION"))))
			{
				return Viewer3DM.SDK_VERSION;
			}
			
			if ((((string) (propertyName) == (string) ("CS_SDK_DATE"))))
			{
				return Viewer3DM.SDK_DATE;
			}
			
			object customProperty = this._properties.get(propertyName);
			// A property that was stored with a null value is not returned from here; the lookup
			// falls through and the viewer is asked instead.
			if (((customProperty != default(object))))
			{
				return customProperty;
			}
			
			
			// Call the method.
			object[] arguments = new object[]{propertyName};
			object response = this.callViewerFunction("getProperty", new Array<object>(arguments));
			// Return type can be used directly.
			return response;
		}
		
		public override Resource getResource(string resourceId)
		{
			// Call the method.
			object[] arguments = new object[]{resourceId};
			object response = this.callViewerFunction("getResource", new Array<object>(arguments));
			// Return type can be used directly.
			return ((Resource) (response) );
		}
		
		public override AList<Resource> getResources()
		{
			// Call the method.
			object[] arguments = new object[]{};
			object response = this.callViewerFunction("getResources", new Array<object>(arguments));
			// Array type need to be cloned.
			AList<object> resultList = ((AList<object>) (response) );
			AList<Resource> returnList = new AList<Resource>();
			{
				int _g = 0;
				int _g1 = resultList.size();
				while (((_g) < (_g1)))
				{
					int i = _g++;
					returnList.add(((Resource) (resultList.get(i)) ));
				}
			}
			
			return returnList;
		}
		
		public override Footprint getViewerFootprint(string viewerId)
		{
			// Call the method.
			object[] arguments = new object[]{viewerId};
			object response = this.callViewerFunction("getViewerFootprint", new Array<object>(arguments));
			// Return type can be used directly.
			return ((Footprint) (response) );
		}
		
		public override ViewerState getViewerState(string viewerId)
		{
			// Call the method.
			object[] arguments = new object[]{viewerId};
			object response = this.callViewerFunction("getViewerState", new Array<object>(arguments));
			// Return type can be used directly.
			return ((ViewerState) (response) );
		}
		
		public override AList<ViewerState> getViewerStates()
		{
			// Call the method.
			object[] arguments = new object[]{};
			object response = this.callViewerFunction("getViewerStates", new Array<object>(arguments));
			// Array type need to be cloned.
			AList<object> resultList = ((AList<object>) (response) );
			AList<ViewerState> returnList = new AList<ViewerState>();
			{
				int _g = 0;
				int _g1 = resultList.size();
				while (((_g) < (_g1)))
				{
					int i = _g++;
					returnList.add(((ViewerState) (resultList.get(i)) ));
				}
			}
			
			return returnList;
		}
		
		public override Promise<PhotoPosition> openPhotoByPosition(Coordinate position, AMap<object> options)
		{
			// Call the method.
			object[] arguments = new object[]{position, options};
			object response = this.callViewerFunction("openPhotoByPosition", new Array<object>(arguments));
			// Get back the promise from the viewer:
			Promise<PhotoPosition> promise = new Promise<PhotoPosition>();
			// As in findPhotoPositions, the response must be an int promise id.
			promise.setId(((int) (response) ));
			// Keep track of this promise in the promise-manager.
			this._promiseManager.addPromise(promise);
			return promise;
		}
		
		public override void setLoginCloud()
		{
			// Call the method.
			object[] arguments = new object[]{};
			object uu__ = this.callViewerFunction("setLoginCloud", new Array<object>(arguments));
			// No return expected from this method.
		}
		
		public override void setLoginPublisher(string publisherURL)
		{
			// Call the method.
			object[] arguments = new object[]{publisherURL};
			object uu__ = this.callViewerFunction("setLoginPublisher", new Array<object>(arguments));
			// No return expected from this method.
		}
		
		public override void setLoginConcurrentUse(string publicationURL)
		{
			// Call the method.
			object[] arguments = new object[]{publicationURL};
			object uu__ = this.callViewerFunction("setLoginConcurrentUse", new Array<object>(arguments));
			// No return expected from this method.
		}
		
		public override void setPickPosition(Coordinate position)
		{
			// Call the method.
			object[] arguments = new object[]{position};
			object uu__ = this.callViewerFunction("setPickPosition", new Array<object>(arguments));
			// No return expected from this method.
		}
		
		public override void setProperty(string propertyName, object propertyValue)
		{
			// Store the custom property
			this._properties.set(propertyName, propertyValue);
			
			// Call the method.
			object[] arguments = new object[]{propertyName, propertyValue};
			object uu__ = this.callViewerFunction("setProperty", new Array<object>(arguments));
			// No return expected from this method.
		}
		
		public override void setSize(double width, double height)
		{
			// Call the method.
			object[] arguments = new object[]{width, height};
			object uu__ = this.callViewerFunction("setSize", new Array<object>(arguments));
			// No return expected from this method.
		}
		
		public override void showLoginPanel()
		{
			// Call the method.
			object[] arguments = new object[]{};
			object uu__ = this.callViewerFunction("showLoginPanel", new Array<object>(arguments));
			// No return expected from this method.
		}
		
		public override Coordinate transformCoordinate(Coordinate coordinate, string targetCRS)
		{
			// Call the method.
			object[] arguments = new object[]{coordinate, targetCRS};
			object response = this.callViewerFunction("transformCoordinate", new Array<object>(arguments));
			// Return type can be used directly.
			return ((Coordinate) (response) );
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
			System.Diagnostics.Debug.WriteLine("JS_SDK_VERSION: " + ((object) (this.getProperty("JS_SDK_VERSION")) ));
			System.Diagnostics.Debug.WriteLine("JS_SDK_DATE: " + ((object) (this.getProperty("JS_SDK_DATE")) ));
		}
		
		/// <summary>
		/// Call a function in the javascript viewer.
		/// </summary>
		private object callViewerFunction(string functionName, Array<object> arguments)
		{
			// The JSON is embedded in a single-quoted javascript string literal, so a single quote
			// or backslash in the serialized arguments changes the generated script.
			string argsJSON = SerializeUtil.serialize(arguments);
			string evalJavascript = "viewer.callFunction(\'" + functionName + "\',\'" + argsJSON + "\');";
			global::System.Diagnostics.Debug.WriteLine("Calling viewer javascript function \'" + functionName + "\'");
			global::System.Diagnostics.Debug.WriteLine("Raw javascript \'" + evalJavascript + "\'");
			
			// Runs in the main frame with no timeout, so a call the viewer never answers keeps the
			// caller waiting.
			var response = ((IWebBrowser) (this._browser) ).GetBrowser().MainFrame.EvaluateScriptAsync(evalJavascript, "about:blank", (int)1, (TimeSpan?)null);
			System.Diagnostics.Debug.WriteLine("Awaiting javascript response");
			System.Threading.Tasks.Task<CefSharp.JavascriptResponse> jsResponse = response;
			// Blocks the calling thread until the script returns. Calling this on the thread that
			// must service the browser may therefore never return.
			jsResponse.Wait();
			
			if (jsResponse.IsFaulted)
			{
				throw new System.InvalidOperationException("Fault when calling javascript viewer function \'" + functionName + "\', exception: " + jsResponse.Exception);
			}
			
			var jsResult = jsResponse.Result;
			if (!jsResult.Success)
			{
				throw new System.InvalidOperationException("No success when calling javascript viewer function \'" + functionName + "\', message: " + jsResult.Message + ", result: " + jsResult.Result);
			}
			
			if ((null != jsResult.Message))
			{
				global::System.Diagnostics.Debug.WriteLine("Javascript response message: " + jsResult.Message);
			}
			
			// Expects the viewer to return its result as a JSON string; any other result type
			// makes this cast throw.
			string resultJSON = (string)jsResult.Result;
			if (((object) (resultJSON) == default(object)))
			{
				global::System.Diagnostics.Debug.WriteLine("Got null javascript result");
			}
			else
			{
				global::System.Diagnostics.Debug.WriteLine("Got javascript result: " + resultJSON + " (" + resultJSON.Length + ")");
			}
			
			
			object responseObject = default(object);
			if (((object) (resultJSON) != default(object)))
			{
				responseObject = SerializeUtil.deserialize(((string) (resultJSON) ));
			}
			
			if (((object) (responseObject) == default(object)))
			{
				global::System.Diagnostics.Debug.WriteLine("Got null response object");
			}
			else
			{
				global::System.Diagnostics.Debug.WriteLine("Got response object: " + responseObject + " (" + responseObject.GetType() + ")");
			}
			
			
			
			return responseObject;
		}
		
		/// <summary>
		/// Receive a signal from the native browser glue library. These signals are part of the "remote callback" pattern,
		/// and are single directional calls from the javascript viewer.
		/// </summary>
		internal virtual void  dispatchSignal(string signalName, string serializedValue)
		{
			
			// Runs inside a browser callback, so every exception is logged and swallowed rather
			// than passed back into the browser.
			try
			{
				global::System.Diagnostics.Debug.WriteLine("Got signal callback");
				global::System.Diagnostics.Debug.WriteLine("> signalName = " + signalName);
				global::System.Diagnostics.Debug.WriteLine("> serializedValue = " + serializedValue);
				
				object value = default(object);
				if (((object) (serializedValue) != default(object)))
				{
					value = SerializeUtil.deserialize(((string) (serializedValue) ));
				}
				
				if (((value != default(object))))
				{
					global::System.Diagnostics.Debug.WriteLine("> value type is = " + value.GetType());
				}
				
				global::System.Diagnostics.Debug.WriteLine("Dispatching signal callback");
				
				if ((((string) (signalName) == (string) ("onReady"))))
				{
					this.onReady.dispatch(value);
				}
				
				
				if ((((string) (signalName) == (string) ("onWorkspaceOpened"))))
				{
					this.onWorkspaceOpened.dispatch(value);
				}
				
				if ((((string) (signalName) == (string) ("onWorkspaceClosed"))))
				{
					this.onWorkspaceClosed.dispatch(value);
				}
				
				
				if ((((string) (signalName) == (string) ("onResourceAdded"))))
				{
					this.onResourceAdded.dispatch(value as System.String);
				}
				
				if ((((string) (signalName) == (string) ("onResourceRemoved"))))
				{
					this.onResourceRemoved.dispatch(value as System.String);
				}
				
				
				if ((((string) (signalName) == (string) ("onViewerOpened"))))
				{
					this.onViewerOpened.dispatch(value as System.String);
				}
				
				if ((((string) (signalName) == (string) ("onViewerStateChanged"))))
				{
					this.onViewerStateChanged.dispatch(value as System.String);
				}
				
				if ((((string) (signalName) == (string) ("onViewerClosed"))))
				{
					this.onViewerClosed.dispatch(value as System.String);
				}
				
				
				if ((((string) (signalName) == (string) ("onPickPositionRequested"))))
				{
					this.onPickPositionRequested.dispatch(value);
				}
				
				
				if ((((string) (signalName) == (string) ("onAppStateChanged"))))
				{
					this.onAppStateChanged.dispatch(value as System.String);
				}
				
				
				if ((((string) (signalName) == (string) ("onZoomToExtent"))))
				{
					this.onZoomToExtent.dispatch(value as viewer_sdk.Bounds);
				}
				
				
				if ((((string) (signalName) == (string) ("onMeasureUpdated"))))
				{
					this.onMeasureUpdated.dispatch(value as viewer_sdk.MeasureState);
				}
				
				if ((((string) (signalName) == (string) ("onMeasureCompleted"))))
				{
					this.onMeasureCompleted.dispatch(value as viewer_sdk.MeasureState);
				}
				
				
				if ((((string) (signalName) == (string) ("onFocusPositionChanged"))))
				{
					this.onFocusPositionChanged.dispatch(value as viewer_sdk.Coordinate);
				}
				
				if ((((string) (signalName) == (string) ("onHoverPositionChanged"))))
				{
					this.onHoverPositionChanged.dispatch(value as viewer_sdk.Coordinate);
				}
				
				
				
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
				if (((object) (serializedValue) != default(object)))
				{
					value = SerializeUtil.deserialize(((string) (serializedValue) ));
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
				if (((object) (serializedValue) != default(object)))
				{
					value = SerializeUtil.deserialize(((string) (serializedValue) ));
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
