// Stand-in for the Word automation host's "wait until Word is closed" dialog (WaitWordExit), outside
// code: a host program. Shown modally, it opens WordPath in LibreOffice when `libreoffice` is on PATH and
// closes itself when that editor exits, so the caller reads back the file as saved there. Without
// LibreOffice (or without the file) it closes at once and the caller reads the file unchanged. The editor
// saves in place, so nothing is ever written to NewWordPath and the callers keep WordPath. In the global
// namespace, as the suite reaches it from BrivoFen.UI and BrivoFen.UI.MIREVEX with no using.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

public partial class WaitWordExit : Form
{
    private Process editor;

    public WaitWordExit()
    {
        Text = "文档编辑";
        FormBorderStyle = FormBorderStyle.FixedDialog;
        StartPosition = FormStartPosition.CenterScreen;
        MaximizeBox = false;
        MinimizeBox = false;
        ShowInTaskbar = false;
        ClientSize = new Size(360, 80);
        Controls.Add(new Label
        {
            Dock = DockStyle.Fill,
            TextAlign = ContentAlignment.MiddleCenter,
            Text = "文档已在编辑程序中打开，编辑完成并关闭编辑程序后继续。"
        });
    }

    /// <summary>The document to edit; it is edited in place.</summary>
    public string WordPath { get; set; }

    /// <summary>Where a "save as" of the document would go; this stand-in never writes it.</summary>
    public string NewWordPath { get; set; }

    protected override void OnShown(EventArgs e)
    {
        base.OnShown(e);
        string office = ZtbFileExternalProxy.FindOnPath("libreoffice");
        if (office == null || string.IsNullOrEmpty(WordPath) || !File.Exists(WordPath))
        {
            DialogResult = DialogResult.Cancel;
            Close();
            return;
        }
        try
        {
            editor = new Process
            {
                StartInfo = new ProcessStartInfo(office, "--norestore \"" + WordPath + "\"") { UseShellExecute = false },
                EnableRaisingEvents = true
            };
            editor.Exited += delegate
            {
                if (IsHandleCreated && !IsDisposed)
                {
                    BeginInvoke((MethodInvoker)delegate { DialogResult = DialogResult.OK; Close(); });
                }
            };
            editor.Start();
        }
        catch (Exception)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && editor != null)
        {
            editor.Dispose();
            editor = null;
        }
        base.Dispose(disposing);
    }
}
