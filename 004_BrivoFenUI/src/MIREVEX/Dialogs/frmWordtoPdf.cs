using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.UI.MIREVEX
{
    /// <summary>
    /// The manual conversion BSTool offers when a Word body could not be turned into a PDF: the
    /// user opens WordPath, saves it as a PDF and picks that file, which is copied to PdfPath. The
    /// caller goes on only when PdfPath then exists.
    /// </summary>
    public class frmWordtoPdf : BaseForm
    {
        public string WordPath = "";
        public string PdfPath = "";

        public frmWordtoPdf()
        {
            TitleText = Text = "Word转换PDF";
            Size = new System.Drawing.Size(460, 180);
            var tip = new Label { Text = "自动转换失败：请打开Word文件另存为PDF后，选择该PDF文件。", AutoSize = true, Location = new System.Drawing.Point(20, 20) };
            var open = new Button { Text = "打开Word", Location = new System.Drawing.Point(20, 60), Size = new System.Drawing.Size(100, 30) };
            var choose = new Button { Text = "选择PDF", Location = new System.Drawing.Point(140, 60), Size = new System.Drawing.Size(100, 30) };
            open.Click += (s, e) => Process.Start(WordPath);
            choose.Click += (s, e) => ChoosePdf();
            pnlMain.Controls.AddRange(new Control[] { tip, open, choose });
        }

        private void ChoosePdf()
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "PDF文件|*.pdf" })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                File.Copy(dialog.FileName, PdfPath, true);
                DialogResult = DialogResult.OK;
            }
        }
    }
}
