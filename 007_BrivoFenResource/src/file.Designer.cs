namespace BrivoFen.Resource {
    /// <summary>
    ///   The images of the main window's navigation panels (xpanelImage01..03), read by name
    ///   through a ResourceManager over this class.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    public class @file {
        internal @file() {
        }
    }
}
