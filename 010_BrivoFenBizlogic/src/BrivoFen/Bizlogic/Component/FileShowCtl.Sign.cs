using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Alvorio.ZTB.WebControls.EpDocShowCtl;
using BrivoFen.Bizlogic.Common;
using iTextSharp.text.pdf;

namespace BrivoFen.Bizlogic.Component
{
    /// <summary>
    /// The viewer's seals: once a page sets the seal kind (signatureType) the viewer offers 签章,
    /// which puts the CA key's seal image on the last page of the PDF shown, and 撤销签章, which
    /// takes the last seal off again. Each writes a new file (strNewFileName), shows it and tells
    /// the page (AfterSign, AfterDelSign), which stores it.
    /// </summary>
    public partial class FileShowCtl
    {
        private string sealKind;
        private ToolStrip sealBar;
        private readonly Stack<byte[]> unsealed = new Stack<byte[]>();

        /// <summary>Raised after a seal was put on the file; strNewFileName is the sealed file.</summary>
        public event EventHandler<EventArgs> AfterSign;

        /// <summary>Raised after a seal was taken off; strNewFileName is the file without it.</summary>
        public event EventHandler<EventArgs> AfterDelSign;

        /// <summary>How the viewer opens a PDF (ZBContext.H5_PDFType: in a browser page); 0 in this control.</summary>
        public int pdfOpenType;

        /// <summary>The seal kind the viewer puts (a setting's value); setting one offers sealing.</summary>
        public string signatureType
        {
            get { return sealKind; }
            set
            {
                sealKind = value;
                if (sealBar != null)
                    return;
                sealBar = new ToolStrip { Dock = DockStyle.Top, Name = "sealBar" };
                sealBar.Items.Add(new ToolStripButton("签章", null, (s, e) => Sign()) { Name = "btnSign" });
                sealBar.Items.Add(new ToolStripButton("撤销签章", null, (s, e) => DelSign()) { Name = "btnDelSign" });
                Controls.Add(sealBar);
            }
        }

        /// <summary>Puts the CA key's seal on the last page of the PDF shown.</summary>
        public void Sign()
        {
            string seal = new KeySeal().GetImgStr(0, "");
            if (seal == "")
                throw new EpToolException("未检测到有效的CA证书，不能签章。", EpToolException.ExceptionType.Warning);
            byte[] before = File.ReadAllBytes(strNewFileName);
            PdfReader reader = new PdfReader(before);
            string target = NextFile();
            using (FileStream fs = new FileStream(target, FileMode.Create))
            {
                PdfStamper stamper = new PdfStamper(reader, fs);
                int page = reader.NumberOfPages;
                iTextSharp.text.Rectangle size = reader.GetPageSize(page);
                iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(Convert.FromBase64String(seal));
                image.ScaleAbsolute(110, 110);
                image.SetAbsolutePosition(size.Width - 150, 60);
                stamper.GetOverContent(page).AddImage(image);
                stamper.Close();
            }
            reader.Close();
            unsealed.Push(before);
            ShowFile(target, false);
            AfterSign?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Takes the last seal put in this viewer off again (nothing to take off: nothing happens).</summary>
        public void DelSign()
        {
            if (unsealed.Count == 0)
                return;
            string target = NextFile();
            File.WriteAllBytes(target, unsealed.Pop());
            ShowFile(target, false);
            AfterDelSign?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>A new file beside the one shown for the next version of it.</summary>
        private string NextFile()
        {
            return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(strNewFileName)), Guid.NewGuid().ToString("N") + ".pdf");
        }
    }
}
