/*
 * Checks that initializing a viewer component with an option map sets up its browser control and
 * Cef, and hands options on to the page. Each test builds the options with the Options helper and
 * passes them to a TestPage. It then checks the browser's address, Cef.Settings, the startup
 * options the page reads back, or the folder the CefSharp.Core assembly loads from.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CefSharp;
using renvalio.prirator.sdk.viewer;
using Xunit;

namespace RenvaLio.PriraTor.SDK.Tests
{
    public class ComponentTests
    {
        /// <summary>
        /// Takes alternating keys and values; an odd count makes keysAndValues[i + 1] run past the
        /// end and throw.
        /// </summary>
        private static AMap<object> Options(params string[] keysAndValues)
        {
            AMap<object> options = new AMap<object>(Collections.TYPE_OBJECT);
            for (int i = 0; i < keysAndValues.Length; i += 2) options.set(keysAndValues[i], keysAndValues[i + 1]);
            return options;
        }

        [Fact]
        public void InitializeViewer_loads_the_viewer_url_applies_the_cef_settings_and_hands_the_other_options_to_the_page()
        {
            // CachePath and IgnoreCertificateErrors are expected only in Cef.Settings. The startup
            // options keep the other keys in set order, with useShadowDom "false" added last, and
            // the Double 45.5 comes back as the text "45.5".
            AMap<object> options = Options("ViewerURL", "http://localhost:8080/viewer.html", "CachePath", "/tmp/cef-cache", "IgnoreCertificateErrors", "true", Constants.STARTUP_CRS, "4326");
            options.set(Constants.STARTUP_PAN, new com.nordenia.lib.lang.Double(45.5));
            TestPage page = new TestPage(options);

            Assert.Same(page.Browser, page.Component.Controls[0]);
            Assert.Equal(DockStyle.Fill, page.Browser.Dock);
            Assert.Equal("http://localhost:8080/viewer.html", page.Browser.Address);
            Assert.Equal("/tmp/cef-cache", Cef.Settings.CachePath);
            Assert.True(Cef.Settings.IgnoreCertificateErrors);

            AMap<object> startup = (AMap<object>) SerializeUtil.deserialize((string) page.Call("getStartupOptions"));
            AList<string> keys = startup.listKeys();
            Assert.Equal("ViewerURL,crs,startupPan,useShadowDom", string.Join(",", Enumerable.Range(0, keys.size()).Select(keys.get)));
            Assert.Equal("4326", startup.get("crs"));
            Assert.Equal("45.5", startup.get("startupPan"));
            Assert.Equal("false", startup.get("useShadowDom"));
        }

        [Fact]
        public void Without_a_viewer_url_the_default_url_is_made_from_the_version_and_the_debug_and_env_options()
        {
            // The capitalised "True" is expected to leave IgnoreCertificateErrors false, and with
            // no CachePath given it stays null.
            TestPage page = new TestPage(Options("debug", "true", "IgnoreCertificateErrors", "True"));

            Assert.Equal("https://sdk.viewer.example/" + Constants.SDK_VERSION + "/viewer.html?debug=true&env=live", page.Browser.Address);
            Assert.Null(Cef.Settings.CachePath);
            Assert.False(Cef.Settings.IgnoreCertificateErrors);
        }

        [Fact]
        public void RuntimePath_resolves_the_CefSharp_assemblies_from_that_folder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "cef-runtime-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The assembly that defines Cef is copied under the name CefSharp.Core.dll, so
            // Assembly.Load can find a CefSharp.Core in the folder.
            File.Copy(typeof(Cef).Assembly.Location, Path.Combine(folder, "CefSharp.Core.dll"));

            new TestPage(Options("ViewerURL", "http://localhost:8080/viewer.html", "RuntimePath", folder));

            Assembly core = Assembly.Load("CefSharp.Core");
            Assert.Equal(Path.Combine(folder, "CefSharp.Core.dll"), core.Location.Replace('\\', '/'));
        }
    }
}
