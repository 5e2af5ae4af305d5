/*
 * Tests SDKViewer3DM as its page sees it. Each test drives the viewer through its C# methods, or
 * plays the page by calling the communication bridge, and then checks the recorded scripts, the
 * decoded arguments or the values handed back. Calls reach the page as viewer.callFunction scripts
 * whose argument is a serialized list. Asynchronous calls take a promise id from the page's answer
 * and settle when the page later sends a result or a failure for that id, while signals arrive
 * through doSignalCallback.
 */
using System;
using System.Linq;
using com.nordenia.lib.lang;
using renvalio.prirator.sdk.viewer;
using Xunit;
using Error = renvalio.prirator.sdk.viewer.Error;
using TimeSpan = renvalio.prirator.sdk.viewer.TimeSpan;

namespace RenvaLio.PriraTor.SDK.Tests
{
    public class ViewerTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own page, scripts and
        /// answers.
        /// </summary>
        private readonly TestPage page = new TestPage();

        private SDKViewer3DM Viewer
        {
            get { return page.Viewer; }
        }

        /// <summary>
        /// Wraps the items in an object-typed AList, the shape doAction takes for its arguments.
        /// </summary>
        private static AList<object> List(params object[] items)
        {
            AList<object> list = new AList<object>(Collections.TYPE_OBJECT);
            foreach (object item in items) list.add(item);
            return list;
        }

        /// <summary>
        /// A map object with an id and a 2D point whose y of 52.4 several tests read back.
        /// </summary>
        private static MapObject Tree()
        {
            MapObject tree = new MapObject();
            tree.objectId = "tree-1";
            tree.spatialPoint = Coordinate.fromXY("4326", 4.9, 52.4);
            return tree;
        }

        [Fact]
        public void The_viewer_is_ready_once_the_page_created_its_viewer_and_the_callbacks_are_installed()
        {
            Assert.False(Viewer.isReady.isResolved());

            page.Call("viewerCreated");

            // ViewerIsReady is awaited through the event with a ten-second limit rather than
            // asserted at once.
            Assert.True(page.Ready.Wait(10000));
            Assert.Same(Viewer, page.ReadyViewer);
            // isReady was already resolved when the application callback ran.
            Assert.True(page.IsReadyResolvedFirst);
            Assert.Same(Viewer, Viewer.isReady.waitFor());
            // Becoming ready includes sending these two scripts, which point the page's signals
            // and promise results at the bridge.
            Assert.Contains("viewer.setSignalCallback(sdkCommunicationBridge.doSignalCallback);", page.Scripts);
            Assert.Contains("viewer.setPromiseCallbacks(sdkCommunicationBridge.doPromiseResultCallback,sdkCommunicationBridge.doPromiseFailureCallback);", page.Scripts);
        }

        [Fact]
        public void A_call_sends_its_arguments_serialized_in_a_javascript_string()
        {
            Viewer.setSize(800, 600.5);
            Viewer.setSetting("label", @"it's C:\maps");

            // Arguments travel as one serialized AList of object type, and 800 is sent as the
            // double f800.
            Assert.Contains("viewer.callFunction('setSize','{_c:sAL;_t:s_o;_s:i2;0:f800;1:f600.5}');", page.Scripts);
            // Inside the single-quoted JavaScript string, a quote and a backslash are each escaped
            // with a backslash, while the colon needs no escape. Arguments undoes this and returns
            // the original text.
            Assert.Contains(@"viewer.callFunction('setSetting','{_c:sAL;_t:s_o;_s:i2;0:slabel;1:sit\'s C:\\maps}');", page.Scripts);
            Assert.Equal(@"it's C:\maps", page.Arguments("setSetting").get(1));
        }

        [Fact]
        public void Calls_return_the_page_answer_as_their_declared_type()
        {
            AMap<object> metadata = new AMap<object>(Collections.TYPE_OBJECT);
            metadata.set("owner", "city");
            AList<MapObject> globals = new AList<MapObject>(MapObject.TYPE);
            globals.add(Tree());
            // Answers are keyed by page function name and returned to the viewer as serialized
            // text, while an Exception answer is thrown by the page instead.
            page.Answers["getFocusPosition"] = Coordinate.fromXYZ("4326", 4.9, 52.4, 3);
            page.Answers["getFocusViewVector"] = CoordinatePart.createLine(Coordinate.fromXY("4326", 0, 0), Coordinate.fromXY("4326", 1, 1));
            page.Answers["getResourceMetadata"] = metadata;
            page.Answers["getWorkspaceTimeFilter"] = new TimeSpan("2024-01-01", "2025-01-01");
            page.Answers["getGlobals"] = globals;
            page.Answers["getSetting"] = new InvalidOperationException("viewer is not defined");

            Assert.Equal(52.4, Viewer.getFocusPosition().y);
            // getViewVector asks the page function getFocusViewVector and gets a two-point line.
            Assert.Equal(2, Viewer.getViewVector().points.size());
            Assert.Equal("city", Viewer.getResourceMetadata("roads").get("owner"));
            Assert.Equal("roads", page.Arguments("getResourceMetadata").get(0));
            Assert.Equal("2025-01-01", Viewer.getWorkspaceTimeFilter().stop);
            Assert.Equal("tree-1", Viewer.getGlobals().get(0).objectId);
            // The exception thrown while the page runs the script reaches the caller with its type
            // unchanged.
            Assert.Throws<InvalidOperationException>(() => Viewer.getSetting(Constants.SETTING_GROUND_HEIGHT));
        }

        [Fact]
        public void A_promise_resolves_when_the_page_sends_the_result_for_its_id()
        {
            AList<MapObject> footprints = new AList<MapObject>(MapObject.TYPE);
            footprints.add(Tree());
            // The page's answer to an asynchronous call is the promise id, here 11, which the
            // later result callback names.
            page.Answers["getFootprints2D"] = new Integer(11);

            Promise<AList<MapObject>> promise = Viewer.getFootprints2D(new Bounds("4326"), 500);
            AList<MapObject> result = null;
            promise.then(value => result = value, null);
            // No result has arrived yet, so the handler registered with then has not run.
            Assert.True(promise.isPending());
            page.Call("doPromiseResultCallback", 11, SerializeUtil.serialize(footprints));

            Assert.Equal("tree-1", result.get(0).objectId);
            Assert.Same(result, promise.waitFor());
        }

        [Fact]
        public void A_promise_fails_when_the_page_sends_a_failure_for_its_id()
        {
            page.Answers["openPhoto"] = new Integer(12);

            Promise<string> promise = Viewer.openPhoto(Tree());
            page.Call("doPromiseFailureCallback", 12, SerializeUtil.serialize(new Error(Constants.ERROR_PHOTO_NOT_FOUND, "No photo")));
            object failure = null;
            // A failure handler added after the failure arrived still receives the Error, while
            // waitFor throws PromiseFailureException.
            promise.catchError(value => failure = value);

            Assert.Equal(Constants.ERROR_PHOTO_NOT_FOUND, ((Error) failure).code);
            Assert.Throws<PromiseFailureException>(() => promise.waitFor());
        }

        [Fact]
        public void A_result_that_arrives_before_its_promise_settles_the_promise_at_once()
        {
            // The result for id 13 arrives before any call has that id. The promise whose addView
            // answer is 13 is then resolved at once.
            page.Call("doPromiseResultCallback", 13, SerializeUtil.serialize("view-1"));
            page.Answers["addView"] = new Integer(13);

            Promise<string> promise = Viewer.addView(Coordinate.fromXY("4326", 1, 2), Constants.RENDER_MODE_3D, true);

            Assert.True(promise.isResolved());
            Assert.Equal("view-1", promise.waitFor());
            // The third argument, true, is the last list item and is written as 2:bT.
            Assert.Contains(";2:bT}", page.Scripts.Single(script => script.StartsWith("viewer.callFunction('addView'")));
        }

        [Fact]
        public void A_signal_from_the_page_reaches_its_listeners_with_the_value_it_carries()
        {
            MapObject selected = null;
            string appState = "unset";
            Viewer.onOverlayObjectSelected.add(value => selected = value);
            Viewer.onAppStateChanged.add(value => appState = value);

            // A signal names its listener list and carries a serialized value. With no value, as
            // in the second call, the listeners get null.
            page.Call("doSignalCallback", "onOverlayObjectSelected", SerializeUtil.serialize(Tree()));
            page.Call("doSignalCallback", "onAppStateChanged");

            Assert.Equal("tree-1", selected.objectId);
            Assert.Equal(52.4, selected.spatialPoint.y);
            // appState started as unset, so null shows that the listener ran and got null.
            Assert.Null(appState);
        }

        [Fact]
        public void A_listener_that_throws_is_not_thrown_into_the_browser()
        {
            Coordinate focus = null;
            Viewer.onNotification.add(value => { throw new InvalidOperationException("listener failed"); });
            Viewer.onFocusPositionChanged.add(value => focus = value);

            // The first listener throws, yet Call returns normally and the next signal still
            // reaches its listener.
            page.Call("doSignalCallback", "onNotification", SerializeUtil.serialize(new Notification(Constants.NOTIFICATION_TYPE_ERROR, "c1", "Failed")));
            page.Call("doSignalCallback", "onFocusPositionChanged", SerializeUtil.serialize(Coordinate.fromXY("4326", 5, 6)));

            Assert.Equal(6, focus.y);
        }

        [Fact]
        public void Browser_actions_act_on_the_browser_and_other_actions_go_to_the_page()
        {
            page.Answers["doAction"] = "zoomed";

            // LoadURL, AboutGPU, ShowDevTools and GetChromium act on the ChromiumWebBrowser
            // directly. LoadURL returns null and GetChromium returns the browser itself, and none
            // of them produces a doAction call.
            Assert.Null(Viewer.doAction("LoadURL", List("http://localhost:8080/other.html")));
            Assert.Equal("http://localhost:8080/other.html", page.Browser.Address);
            Viewer.doAction("AboutGPU", null);
            Assert.Equal("chrome://gpu/", page.Browser.Address);
            Viewer.doAction("ShowDevTools", null);
            Assert.True(page.Browser.DevToolsShown);
            Assert.Same(page.Browser, Viewer.doAction("GetChromium", null));
            Assert.Empty(page.Calls("doAction"));

            // Other action names go to the page as doAction with the name and the argument list,
            // and the page's answer is returned.
            Assert.Equal("zoomed", Viewer.doAction("Zoom", List(new Integer(2))));
            AList<object> sent = page.Arguments("doAction");
            Assert.Equal("Zoom", sent.get(0));
            Assert.Equal(2, ((Integer) ((AList<object>) sent.get(1)).get(0)).intValue());
        }

        [Fact]
        public void Sdk_properties_and_kept_properties_are_answered_without_asking_the_page()
        {
            page.Answers["getProperty"] = "dark";

            // setProperty sends the value to the page and also keeps it, so the later getProperty
            // for color is answered without the page.
            Viewer.setProperty("color", "red");

            // CS_SDK_VERSION and CS_SDK_DATE come from the SDK's constants.
            Assert.Equal(Constants.SDK_VERSION, Viewer.getProperty("CS_SDK_VERSION"));
            Assert.Equal(Constants.SDK_DATE, Viewer.getProperty("CS_SDK_DATE"));
            Assert.Equal("red", Viewer.getProperty("color"));
            Assert.Equal("dark", Viewer.getProperty("theme"));
            Assert.Equal("red", page.Arguments("setProperty").get(1));
            // Only theme is asked of the page. Names starting with JS_ are left out of this check.
            Assert.Equal(new[] { "theme" }, page.Calls("getProperty").Select(call => (string) call.get(0)).Where(name => !name.StartsWith("JS_")));
        }

        [Fact]
        public void getPhotoThumbnail_sends_the_map_object_of_the_photo()
        {
            // The id 21 lets the call return a promise, and this test checks only the argument
            // sent.
            page.Answers["getPhotoThumbnail"] = new Integer(21);

            Viewer.getPhotoThumbnail(Tree());

            Assert.Equal("tree-1", ((MapObject) page.Arguments("getPhotoThumbnail").get(0)).objectId);
        }

        [Fact]
        public void addOverlayObjects_sends_the_objects_and_the_resource_name()
        {
            AList<MapObject> objects = new AList<MapObject>(MapObject.TYPE);
            objects.add(Tree());

            Viewer.addOverlayObjects(objects, "trees");

            AList<object> sent = page.Arguments("addOverlayObjects");
            // The list arrives as an AList of MapObject, followed by the resource name.
            Assert.Equal("tree-1", ((AList<MapObject>) sent.get(0)).get(0).objectId);
            Assert.Equal("trees", sent.get(1));
        }

        [Fact]
        public void clearOverlayObjects_sends_the_resource_name()
        {
            Viewer.clearOverlayObjects("trees");

            Assert.Equal("trees", page.Arguments("clearOverlayObjects").get(0));
        }

        [Fact]
        public void getSnapshot_sends_the_view_and_options_and_resolves_with_the_page_answer()
        {
            AMap<object> options = new AMap<object>(Collections.TYPE_OBJECT);
            options.set("format", "png");
            // Id 22 ties the later result to this promise, whose string comes back from waitFor.
            page.Answers["getSnapshot"] = new Integer(22);

            Promise<string> promise = Viewer.getSnapshot("view-1", options);
            page.Call("doPromiseResultCallback", 22, SerializeUtil.serialize("data:image/png;base64,AAAA"));

            Assert.Equal("data:image/png;base64,AAAA", promise.waitFor());
            AList<object> sent = page.Arguments("getSnapshot");
            Assert.Equal("view-1", sent.get(0));
            // The options map arrives as the second argument with its keys intact.
            Assert.Equal("png", ((AMap<object>) sent.get(1)).get("format"));
        }
    }
}
