using System;
using System.Windows.Forms;

namespace RalroTec
{
    static class Program
    {
        /// <summary>Starts the viewer; the arguments name the file to open.</summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(args));
        }
    }
}
