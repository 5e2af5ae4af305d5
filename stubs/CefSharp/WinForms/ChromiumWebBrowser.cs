// A plain stand-in for the CefSharp browser control (see Cef.cs): no page is loaded and no script
// runs. Whoever plays the viewer page sets Page to answer the scripts, and calls the registered
// objects with CallObject, by the camel-case names that page script uses.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CefSharp.WinForms
{
	public class ChromiumWebBrowser : Control, IWebBrowser, IBrowser, IFrame, IBrowserHost
	{
		private Dictionary<string, object> registeredObjects = new Dictionary<string, object>();

		public ChromiumWebBrowser(string address)
		{
			Address = address;
		}

		/// <summary>
		/// The address that the browser was made with or last loaded.
		/// </summary>
		public string Address { get; private set; }

		public bool DevToolsShown { get; private set; }

		/// <summary>
		/// Plays the page: takes each script that is executed or evaluated and gives its result.
		/// </summary>
		public Func<string, object> Page { get; set; }

		public void Load(string url)
		{
			Address = url;
		}

		public IBrowser GetBrowser()
		{
			return this;
		}

		public IFrame MainFrame
		{
			get { return this; }
		}

		public IBrowserHost GetHost()
		{
			return this;
		}

		public void ShowDevTools()
		{
			DevToolsShown = true;
		}

		public void RegisterAsyncJsObject(string name, object objectToBind, BindingOptions options)
		{
			registeredObjects[name] = objectToBind;
		}

		public void ExecuteJavaScriptAsync(string code, string scriptUrl, int startLine)
		{
			if (Page != null) Page(code);
		}

		/// <summary>
		/// Without a page, or when the page throws, the response tells of no success.
		/// </summary>
		public Task<JavascriptResponse> EvaluateScriptAsync(string script, string scriptUrl, int startLine, TimeSpan? timeout)
		{
			JavascriptResponse response = new JavascriptResponse();
			try
			{
				if (Page == null) throw new InvalidOperationException("No page is loaded");
				response.Result = Page(script);
				response.Success = true;
			}
			catch (Exception e)
			{
				response.Message = e.Message;
			}
			return Task.FromResult(response);
		}

		/// <summary>
		/// Calls a method of a registered object as page script does: methodName is camel-case,
		/// missing trailing arguments take their defaults, and numbers are converted to the
		/// parameter's type.
		/// </summary>
		public object CallObject(string objectName, string methodName, params object[] arguments)
		{
			object target = registeredObjects[objectName];
			MethodInfo method = target.GetType().GetMethods().First(m => string.Equals(m.Name, methodName, StringComparison.OrdinalIgnoreCase));
			ParameterInfo[] parameters = method.GetParameters();
			object[] values = new object[parameters.Length];
			for (int i = 0; i < parameters.Length; i++)
			{
				if (i >= arguments.Length) values[i] = parameters[i].DefaultValue;
				else if (arguments[i] is IConvertible) values[i] = Convert.ChangeType(arguments[i], parameters[i].ParameterType);
				else values[i] = arguments[i];
			}
			return method.Invoke(target, values);
		}
	}
}
