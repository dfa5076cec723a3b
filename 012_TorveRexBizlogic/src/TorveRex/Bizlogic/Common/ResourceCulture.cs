using System.Windows.Forms;

namespace TorveRex.Bizlogic.Common
{
    /// <summary>
    /// The window texts in the user's language. The forms carry their Chinese texts and no other
    /// language's texts ship, so a form keeps the texts it has.
    /// </summary>
    public static class ResourceCulture
    {
        public static void SetUIChanges(Form form)
        {
        }
    }
}
