// A plain stand-in for the CefSharp members that the SDK calls; it is not Chromium and runs no
// script. Whoever plays the viewer page answers the scripts that the SDK runs and calls the
// objects that the SDK registers (see CefSharp.WinForms.ChromiumWebBrowser).
using System;
using System.Threading.Tasks;

namespace CefSharp
{
	/// <summary>
	/// The settings that Cef.Initialize takes.
	/// </summary>
	public class CefSettings
	{
		public string CachePath { get; set; }
		public bool IgnoreCertificateErrors { get; set; }
		public string LogFile { get; set; }
	}

	public static class Cef
	{
		/// <summary>
		/// The settings of the last Initialize; null before it and after Shutdown.
		/// </summary>
		public static CefSettings Settings { get; private set; }

		public static bool Initialize(CefSettings settings)
		{
			Settings = settings;
			return true;
		}

		public static void Shutdown()
		{
			Settings = null;
		}
	}

	public class BindingOptions
	{
	}

	/// <summary>
	/// What a script evaluation gives back.
	/// </summary>
	public class JavascriptResponse
	{
		public bool Success { get; set; }
		public string Message { get; set; }
		public object Result { get; set; }
	}

	public interface IWebBrowser
	{
		void Load(string url);
		IBrowser GetBrowser();
	}

	public interface IBrowser
	{
		IFrame MainFrame { get; }
		IBrowserHost GetHost();
	}

	public interface IFrame
	{
		void ExecuteJavaScriptAsync(string code, string scriptUrl, int startLine);
		Task<JavascriptResponse> EvaluateScriptAsync(string script, string scriptUrl, int startLine, TimeSpan? timeout);
	}

	public interface IBrowserHost
	{
		void ShowDevTools();
	}
}
