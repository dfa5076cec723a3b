namespace RalroTec.Properties
{
    /// <summary>The viewer's images (res/Resources.resx; blank placeholders).</summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("RalroTec.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Icon App
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("App"); }
        }

        internal static global::System.Drawing.Bitmap toolbarimg
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("toolbarimg"); }
        }

        internal static global::System.Drawing.Bitmap 投
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("投"); }
        }

        internal static global::System.Drawing.Bitmap 招
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("招"); }
        }

        internal static global::System.Drawing.Bitmap 控
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("控"); }
        }

        internal static global::System.Drawing.Bitmap 澄
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("澄"); }
        }
    }
}
