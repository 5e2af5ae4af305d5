using renvalio.prirator.sdk;
using renvalio.prirator.sdk.viewer;

namespace RenvaLio.PriraTor.SDK
{
	/// <summary>
	/// The BridgeFunction that SDKViewer3DM hands to BridgeViewer: every call of the viewer runs
	/// in the browser's main frame, and waits for its answer.
	/// </summary>
	class BrowserBridgeFunction : BridgeFunction
	{
		/// <summary>
		/// The browser that displays the 3D Map Viewer.
		/// </summary>
		private global::CefSharp.IWebBrowser _browser;
		
		internal BrowserBridgeFunction(global::CefSharp.IWebBrowser browser)
		{
			this._browser = browser;
		}
		
		/// <summary>
		/// Call a function in the javascript viewer.
		/// </summary>
		public object callFunction(string functionName, AList<object> arguments, bool hasResult)
		{
			// The JSON is embedded in a single-quoted javascript string literal, so each backslash
			// and single quote in the serialized arguments is escaped.
			string argsJSON = SerializeUtil.serialize(arguments).Replace("\\", "\\\\").Replace("\'", "\\\'");
			string evalJavascript = "viewer.callFunction(\'" + functionName + "\',\'" + argsJSON + "\');";
			global::System.Diagnostics.Debug.WriteLine("Calling viewer javascript function \'" + functionName + "\'");
			global::System.Diagnostics.Debug.WriteLine("Raw javascript \'" + evalJavascript + "\'");
			
			// Runs in the main frame with no timeout, so a call the viewer never answers keeps the
			// caller waiting.
			System.Threading.Tasks.Task<CefSharp.JavascriptResponse> jsResponse = this._browser.GetBrowser().MainFrame.EvaluateScriptAsync(evalJavascript, "about:blank", 1, null);
			System.Diagnostics.Debug.WriteLine("Awaiting javascript response");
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
			if (resultJSON == null)
			{
				global::System.Diagnostics.Debug.WriteLine("Got null javascript result");
			}
			else
			{
				global::System.Diagnostics.Debug.WriteLine("Got javascript result: " + resultJSON + " (" + resultJSON.Length + ")");
			}
			
			
			object responseObject = default(object);
			if (resultJSON != null)
			{
				responseObject = SerializeUtil.deserialize(resultJSON);
			}
			
			if (responseObject == null)
			{
				global::System.Diagnostics.Debug.WriteLine("Got null response object");
			}
			else
			{
				global::System.Diagnostics.Debug.WriteLine("Got response object: " + responseObject + " (" + responseObject.GetType() + ")");
			}
			
			
			
			return responseObject;
		}
	}
}
