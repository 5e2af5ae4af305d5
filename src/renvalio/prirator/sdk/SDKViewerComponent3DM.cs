using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace RenvaLio.PriraTor.SDK
{
    /// <summary>
    ///     A Viewer user component designed for use in the WindowsForms designer of
    ///     Visual Studio development environment. Utilizes Cef to render a Viewer 
    ///     based on a modified Chromium subprocess that is isolated from the main process. 
    /// </summary>
	public class SDKViewerComponent3DM 
	:	UserControl
	{
        private ViewerHost viewerHost = null;

		/// <summary>
		///     Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;


		public SDKViewerComponent3DM( )
		{
			InitializeComponent();
		}

        /// <summary>
        /// Static, so it is shared by every instance; the latest RuntimePath given to any control
        /// is the folder used.
        /// </summary>
        internal static string CEF_REMOTE_PATH = null;

        private static Assembly FindAssembly(object sender, ResolveEventArgs resolveEvent)
        {
            // The requested name is a full display name such as "CefSharp, Version=...,
            // Culture=..."; only the simple name before the first comma is matched.
            string assembly = resolveEvent.Name.Split(new char[] { ',' })[0];

            Debug.WriteLine("Finding assembly '" + assembly + "'");

            /*    Map names to actual DLL filenames  */
            string path = null;
            if (assembly == "CefSharp") 
                path = CEF_REMOTE_PATH + assembly + ".dll";
            if (assembly == "CefSharp.Core") 
                path = CEF_REMOTE_PATH + assembly + ".dll";
            if (assembly == "CefSharp.WinForms") 
                path = CEF_REMOTE_PATH + assembly + ".dll";

            // Returning null leaves any other assembly to the runtime's normal failure or to other
            // resolvers.
            if (path == null) return null;

            if (!File.Exists(path))
            {
                Debug.WriteLine("Failed to find expected assembly file '" + path + "'");
                return null;
            }
            else
            {
                Debug.WriteLine("Found expected assembly file '" + path + "'");
                return Assembly.LoadFile(path);
            }
        }

        public void InitializeViewer( SDKViewerApplication3DM application, renvalio.prirator.sdk.viewer.AMap<object> options ) 
        {
            string runtimePath = (string) options.get("RuntimePath");
            if (runtimePath != null)
            {
                // The folder is joined to file names by plain concatenation, so it must end in a
                // separator.
                if (!runtimePath.EndsWith("\\")) runtimePath = runtimePath + "\\";
                CEF_REMOTE_PATH = runtimePath;

                Debug.WriteLine("Adding CEF assembly resolver to '" + CEF_REMOTE_PATH + "'");
                // The resolver must be registered before the host type is created, because
                // creating it is what first pulls in the CefSharp assemblies.
                AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(FindAssembly);
            }

            /*    We load ViewerHost dynamically because explicit dependency to our heavy CefSharp library breaks visual Windows.Forms   */
            this.viewerHost = (ViewerHost) Activator.CreateInstance(Type.GetType("RenvaLio.PriraTor.SDK.SDKViewerHost"));

            Control c = this.viewerHost.InitializeViewer(application, options);
            this.Controls.Add(c);
        }
        /// <summary>
        /// InitializeViewer must have been called first, otherwise viewerHost is null.
        /// </summary>
        public SDKViewer3DM GetViewer()
        {
            return this.viewerHost.GetViewer();
        }

		/// <summary>
		///     Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}



		#region Component Designer generated code
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent(  ) {
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
	
		#endregion

	}
}
