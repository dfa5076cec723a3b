using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.Bizlogic.Logic
{
    /// <summary>
    /// Hands a module to the update program (AutoUpdate.exe beside the program). The update
    /// program gets the module code and the window's handle; when it installs an update it
    /// asks that window to close. Without an update program there is nothing to update.
    /// </summary>
    public class UpdateThread
    {
        public void SoftUpdate(string moduleCode, Form owner)
        {
            string updater = Path.Combine(FileOpi.GetCurrentDir(), "AutoUpdate.exe");
            if (!File.Exists(updater))
                return;
            GlobalCache.Instance.Log.Info("检测更新：" + moduleCode);
            Process.Start(updater, "\"" + moduleCode + "\" " + owner.Handle.ToInt64());
        }
    }
}
