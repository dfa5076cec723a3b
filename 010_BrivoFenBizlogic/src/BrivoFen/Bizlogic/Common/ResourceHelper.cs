using System.Drawing;
using System.IO;

namespace BrivoFen.Bizlogic.Common
{
    /// <summary>The program's replaceable images.</summary>
    public static class ResourceHelper
    {
        /// <summary>
        /// The icon of the name: an .ico file of that name in the program's folder, else the icon
        /// of that name in the menu resources; null when neither has it.
        /// </summary>
        public static Icon getIconFromResource(string name)
        {
            string file = Path.Combine(FileOpi.GetCurrentDir(), name);
            if (File.Exists(file))
                return new Icon(file);
            return new System.Resources.ResourceManager(typeof(BrivoFen.Resource.menu)).GetObject(name) as Icon;
        }
    }
}
