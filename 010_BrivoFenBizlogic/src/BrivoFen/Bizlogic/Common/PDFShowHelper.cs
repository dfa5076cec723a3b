using System.Diagnostics;
using System.IO;

namespace BrivoFen.Bizlogic.Common
{
    /// <summary>The local service (iWebNet.exe) that shows and prints PDF files for the browser pages.</summary>
    public class PDFShowHelper
    {
        /// <summary>Starts the service beside the program unless it runs already.</summary>
        public void StartService()
        {
            string exe = Path.Combine(FileOpi.GetCurrentDir(), "iWebNet.exe");
            if (!File.Exists(exe) || Process.GetProcessesByName("iWebNet").Length > 0)
                return;
            Process.Start(exe);
        }
    }
}
