// An example caller of the SDK: a Form filled by an SDKViewerComponent3DM. There is no Chromium
// here, so the example plays the viewer page itself through the CefSharp stand-in: it answers
// getFocusPosition with a coordinate, resolves the promise of openSession and sends one signal.
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CefSharp.WinForms;
using com.nordenia.lib.lang;
using RenvaLio.PriraTor.SDK;
using renvalio.prirator.sdk.viewer;

namespace Example
{
	class Program : SDKViewerApplication3DM
	{
		private ChromiumWebBrowser browser;

		[STAThread]
		static void Main()
		{
			Form form = new Form();
			form.Text = "PriraTor SDK example";
			SDKViewerComponent3DM component = new SDKViewerComponent3DM();
			component.Dock = DockStyle.Fill;
			form.Controls.Add(component);

			AMap<object> options = new AMap<object>(Collections.TYPE_OBJECT);
			options.set("ViewerURL", "http://localhost:8080/viewer.html");
			Program program = new Program();
			component.InitializeViewer(program, options);

			// The page answers the viewer's calls, and tells that it has created its viewer.
			program.browser = (ChromiumWebBrowser) component.Controls[0];
			program.browser.Page = Answer;
			program.browser.CallObject("sdkCommunicationBridge", "viewerCreated");
			Application.Run(form);
		}

		/// <summary>
		/// The page's answer to a script that the SDK runs in it.
		/// </summary>
		static object Answer(string script)
		{
			Match call = Regex.Match(script, @"^viewer\.callFunction\('(\w+)'");
			if (call.Groups[1].Value == "getFocusPosition")
				return SerializeUtil.serialize(Coordinate.fromXYZ("4326", 4.8952, 52.3702, 12.5));
			if (call.Groups[1].Value == "openSession")
				return SerializeUtil.serialize(new Integer(1));
			return SerializeUtil.serialize(null);
		}

		public void ViewerIsReady(SDKViewer3DM viewer)
		{
			Console.WriteLine("Viewer is ready");
			Console.WriteLine("Focus position: " + viewer.getFocusPosition());
			viewer.onFocusPositionChanged.add(position => Console.WriteLine("Signal onFocusPositionChanged: " + position));
			viewer.openSession().then(session => Console.WriteLine("Promise resolved: " + session), failure => Console.WriteLine("Promise failed: " + failure));

			// The page settles the promise and sends a signal.
			browser.CallObject("sdkCommunicationBridge", "doPromiseResultCallback", 1, SerializeUtil.serialize("session-1"));
			browser.CallObject("sdkCommunicationBridge", "doSignalCallback", "onFocusPositionChanged", SerializeUtil.serialize(Coordinate.fromXY("4326", 4.9041, 52.3676)));
		}
	}
}
