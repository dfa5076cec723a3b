namespace BrivoFen.Resource {
    /// <summary>
    ///   The images of the main window's navigation panels (xpanelImage01..03) and of the
    ///   final-file pages, read by name through a ResourceManager over this class, and the seal
    ///   window's icon.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    public class @file {
        private static global::System.Resources.ResourceManager resourceMan;
        internal @file() {
        }
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("BrivoFen.Resource.file", typeof(@file).Assembly);
                }
                return resourceMan;
            }
        }
        /// <summary>The seal window's icon.</summary>
        public static System.Drawing.Icon file文件签章 {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("file文件签章")));
            }
        }
    }
}
