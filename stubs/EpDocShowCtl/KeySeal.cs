// Stand-in for the document show control's PDF seal plug-ins (Alvorio.ZTB.WebControls.EpDocShowCtl):
// IPdf, the seal a page puts on a PDF, and one plug-in, KeySeal, that the service loads by the name in
// its LibPDF setting. Its seal is the CA key's (the AlvorioCaDotNet stand-in): an image it draws with
// the certificate's unit name, valid as long as the certificate.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Alvorio.ZTB.WebControls.EpDocShowCtl
{
    public interface IPdf
    {
        /// <summary>The end of the seal's validity for the signer.</summary>
        string GetQZEndTime(string signUID);

        /// <summary>The seal image (base64 PNG) of the given index for the signer; "" when there is none.</summary>
        string GetImgStr(int index, string signUID);
    }

    public partial class KeySeal : IPdf
    {
        public string GetQZEndTime(string signUID)
        {
            AlvorioCaDotNet.CABase ca = AlvoRioCA.GetCAInstance(0);
            return ca.CertInit(0, "", "") == 1 ? ca.GetCertValidDate() : "";
        }

        public string GetImgStr(int index, string signUID)
        {
            AlvorioCaDotNet.CABase ca = AlvoRioCA.GetCAInstance(0);
            if (index != 0 || ca.CertInit(0, "", "") != 1) return "";
            using (var bmp = new Bitmap(160, 160))
            using (Graphics g = Graphics.FromImage(bmp))
            using (var pen = new Pen(Color.Red, 5))
            using (var font = new Font(FontFamily.GenericSansSerif, 9))
            using (var ms = new MemoryStream())
            {
                g.Clear(Color.Transparent);
                g.DrawEllipse(pen, 6, 6, 148, 148);
                var centre = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                g.DrawString(ca.GetCertUnitName() + "\n" + ca.GetCertSN(), font, Brushes.Red, new RectangleF(14, 14, 132, 132), centre);
                bmp.Save(ms, ImageFormat.Png);
                return Convert.ToBase64String(ms.ToArray());
            }
        }
    }
}
