using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using CefSharp.WinForms;
using RenvaLio.PriraTor.SDK;
using renvalio.prirator.sdk.viewer;
using Xunit;

// The SDK keeps one viewer per process in static fields, so its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RenvaLio.PriraTor.SDK.Tests
{
    /// <summary>
    /// A viewer made by SDKViewerComponent3DM as a caller makes it, and the test's play of its page
    /// through the CefSharp stand-in: the page keeps every script it gets and answers each viewer
    /// function with the value that the test set in Answers.
    /// </summary>
    class TestPage : SDKViewerApplication3DM
    {
        public readonly SDKViewerComponent3DM Component = new SDKViewerComponent3DM();
        public readonly ChromiumWebBrowser Browser;
        public readonly ConcurrentQueue<string> Scripts = new ConcurrentQueue<string>();
        public readonly ConcurrentDictionary<string, object> Answers = new ConcurrentDictionary<string, object>();
        public readonly ManualResetEventSlim Ready = new ManualResetEventSlim();
        public SDKViewer3DM ReadyViewer;
        public bool IsReadyResolvedFirst;

        public TestPage(AMap<object> options = null)
        {
            if (options == null)
            {
                options = new AMap<object>(Collections.TYPE_OBJECT);
                options.set("ViewerURL", "http://localhost:8080/viewer.html");
            }
            Component.InitializeViewer(this, options);
            Browser = (ChromiumWebBrowser) Component.Controls[0];
            Browser.Page = Answer;
        }

        public SDKViewer3DM Viewer
        {
            get { return Component.GetViewer(); }
        }

        private object Answer(string script)
        {
            Scripts.Enqueue(script);
            Match call = Regex.Match(script, @"^viewer\.callFunction\('(\w+)','");
            object answer = null;
            if (call.Success) Answers.TryGetValue(call.Groups[1].Value, out answer);
            if (answer is Exception) throw (Exception) answer;
            return SerializeUtil.serialize(answer);
        }

        /// <summary>
        /// The arguments of each of the page's calls of the function, as page script reads them.
        /// </summary>
        public IEnumerable<AList<object>> Calls(string function)
        {
            string prefix = "viewer.callFunction('" + function + "','";
            return Scripts.Where(s => s.StartsWith(prefix)).Select(script =>
            {
                string literal = script.Substring(prefix.Length, script.Length - prefix.Length - "');".Length);
                return (AList<object>) SerializeUtil.deserialize(Regex.Replace(literal, @"\\(.)", "$1"));
            }).ToList();
        }

        public AList<object> Arguments(string function)
        {
            return Calls(function).Last();
        }

        /// <summary>
        /// Calls the SDK's communication bridge as page script does.
        /// </summary>
        public object Call(string method, params object[] arguments)
        {
            return Browser.CallObject("sdkCommunicationBridge", method, arguments);
        }

        public void ViewerIsReady(SDKViewer3DM viewer)
        {
            ReadyViewer = viewer;
            IsReadyResolvedFirst = viewer.isReady.isResolved();
            Ready.Set();
        }
    }
}
