using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using iWebNet.Forms;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;
using Xunit;

namespace Suite.Tests.iWebNet
{
    public class PrintProgressTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "iwebnet-print-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }

        [Fact]
        public void PrintsEachPageOfThePdfAfterThePrintDialog()
        {
            Directory.CreateDirectory(dir);
            string pdf = Path.Combine(dir, "tender.pdf");
            var builder = new PdfDocumentBuilder();
            var font = builder.AddStandard14Font(Standard14Font.Helvetica);
            for (int i = 1; i <= 2; i++)
                builder.AddPage(UglyToad.PdfPig.Content.PageSize.A4).AddText("Page " + i, 14, new PdfPoint(72, 720), font);
            File.WriteAllBytes(pdf, builder.Build());

            // As HttpServer.H5Print sets it up; "false" asks for the print settings for every file.
            var form = new frmPrintProgress { PrintFiles = new Dictionary<string, string> { { pdf, "tender.pdf" } }, isUseDefaultPrintsetting = "false" };
            // The user's part in Mono's print dialog: "Print to file" (no printer is installed here), then OK.
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                CheckBox toFile = Application.OpenForms.Cast<Form>().Where(f => f.Visible).SelectMany(f => All(f)).OfType<CheckBox>().FirstOrDefault(c => c.Text.Replace("&", "") == "Print to file");
                if (toFile == null) return;
                timer.Stop();
                Form dialog = toFile.FindForm();
                toFile.Checked = true;
                All(dialog).OfType<Button>().First(b => b.Text == "OK").PerformClick();
            };
            timer.Start();
            Application.Run(form);
            timer.Dispose();

            Assert.True(File.Exists(Path.Combine(dir, "tender-1.png")));
            Assert.True(File.Exists(Path.Combine(dir, "tender-2.png")));
            Assert.True(form.IsDisposed);
        }
    }
}
