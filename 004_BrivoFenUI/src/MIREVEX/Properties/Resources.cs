using System.Resources;

namespace BrivoFen.UI.MIREVEX.Properties
{
    /// <summary>The variant's resources (res/Properties.Resources.resx).</summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get { return resourceMan ?? (resourceMan = new ResourceManager("BrivoFen.UI.MIREVEX.Properties.Resources", typeof(Resources).Assembly)); }
        }

        /// <summary>The bundled other tender files of each template code (XML).</summary>
        internal static string ZDOtherFile
        {
            get { return ResourceManager.GetString("ZDOtherFile"); }
        }
    }
}
