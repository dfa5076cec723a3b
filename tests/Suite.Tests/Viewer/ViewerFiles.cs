using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;

namespace Suite.Tests.Viewer
{
    /// <summary>Small files of the four kinds, in the format the viewer reads (see TorveRex.Bizlogic.ZBFileInfo, TBFileInfo).</summary>
    static class ViewerFiles
    {
        public static byte[] Pdf(string text)
        {
            var builder = new PdfDocumentBuilder();
            var font = builder.AddStandard14Font(Standard14Font.Helvetica);
            builder.AddPage(UglyToad.PdfPig.Content.PageSize.A4).AddText(text, 14, new PdfPoint(72, 720), font);
            return builder.Build();
        }

        public static byte[] Zip(params object[] nameAndContent)
        {
            var ms = new MemoryStream();
            using (var zip = new ZipOutputStream(ms))
            {
                for (int i = 0; i < nameAndContent.Length; i += 2)
                {
                    zip.PutNextEntry(new ZipEntry((string)nameAndContent[i]));
                    object c = nameAndContent[i + 1];
                    byte[] data = c as byte[] ?? Encoding.UTF8.GetBytes((string)c);
                    zip.Write(data, 0, data.Length);
                }
            }
            return ms.ToArray();
        }

        /// <summary>The outer XML: the root's content element holds the archive as base64.</summary>
        public static string Write(string dir, string name, string contentElement, byte[] zip)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\"?><File><" + contentElement + ">" + Convert.ToBase64String(zip) + "</" + contentElement + "></File>");
            return path;
        }

        public static string Pbzb(string template = "施工招标文件", string code = "GCZB-SG", string files = null) =>
            "<XiangMuInfo XiangMuBM=\"XM-1\" XiangMuMC=\"城东道路\" BiaoDuanBM=\"BD-01\" BiaoDuanMC=\"一标段\" UseZBTempName=\"" + template + "\" UseZBTempCode=\"" + code + "\" BiaoDuanType=\"1\" ProjectType=\"1\">" +
            "<PingBiaoBF Name=\"综合评估法\"><PFD Name=\"技术标\" FenZhi=\"40\"/></PingBiaoBF><BiaoShu><ZBFileTender>" +
            (files ?? "<ZBFile FileName=\"招标文件正文.pdf\" FileType=\"1\" SignatureType=\"0\"/><ZBFile FileName=\"须知.txt\" FileType=\"2\" SignatureType=\"0\"/><ZBFile FileName=\"工程量表.xls\" FileType=\"3\" SignatureType=\"0\"/><ZBFile FileName=\"内部.txt\" FileType=\"911\" SignatureType=\"0\"/>") +
            "</ZBFileTender><ZBFileCAD><CADMuLu MuLuName=\"总平面图\"><CADFile CADFileLx=\"1\" CADFileName=\"总图\" CADTenderName=\"zt1.dwg\"/><CADFile CADFileLx=\"9\" CADFileName=\"http://127.0.0.1/tz\" CADTenderName=\"在线图纸\"/></CADMuLu></ZBFileCAD></BiaoShu></XiangMuInfo>";

        public const string EcoMain = "<XiangMuInfo><JingJiBiao Version=\"4.0\"><QingDan Mc=\"土方开挖\"/><KBInfo/></JingJiBiao></XiangMuInfo>";

        /// <summary>A tender (or, by its extension and element, clarification) file; extra entries are added to the archive.</summary>
        public static string Tender(string dir, string name, string pbzb = null, params object[] extra) =>
            Write(dir, name, "ZBFileContent", Zip(new object[] { "PBZB.xml", pbzb ?? Pbzb(), "EcoMain.xml", EcoMain, "招标文件正文.pdf", Pdf("Tender body"), "须知.txt", "投标人须知", "工程量表.xls", "xls", "内部.txt", "x", "zt1.dwg", "dwg" }.Concat(extra).ToArray()));

        /// <summary>A control-price file: the older kind with the documents zipped into bd.xml, or the newer one with BD.xml and BiaoShu in an inner archive.</summary>
        public static string ControlPrice(string dir, string name, bool newer, string otherName = "说明.txt")
        {
            string other = newer ? "" : Convert.ToBase64String(Zip(otherName, "最高投标限价说明"));
            string econ = newer ? "" : Convert.ToBase64String(Zip("已标价清单.pdf", Pdf("Priced bill")));
            string bd = "<XiangMuInfo XiangMuBM=\"XM-1\" XiangMuMC=\"城东道路\" BiaoDuanBM=\"BD-01\"><BiaoShu><KongZhiJia>" +
                "<OtherFile TenderName=\"" + otherName + "\" TenderLx=\"1\" SignatureType=\"0\"><OtherPDFFile>" + other + "</OtherPDFFile></OtherFile>" +
                "<EconFile TenderName=\"已标价清单.pdf\" TenderLx=\"2\" SignatureType=\"0\"><EconPDFFile>" + econ + "</EconPDFFile></EconFile></KongZhiJia></BiaoShu></XiangMuInfo>";
            byte[] pbzb = newer ? Zip("BD.xml", bd, "BiaoShu/" + otherName, "最高投标限价说明", "BiaoShu/已标价清单.pdf", Pdf("Priced bill")) : Encoding.UTF8.GetBytes(bd);
            return Write(dir, name, "BDFileContent", Zip("PBZB.xml", pbzb));
        }

        /// <summary>A bid file: a folder, a zipped PDF in the catalogue and a text document under BiaoShu.</summary>
        public static string Bid(string dir, string name) =>
            Write(dir, name, "TBFileContent", Zip(
                "TBInfo.xml", "<TouBiaoInfo XiangMuBM=\"XM-1\" XiangMuMC=\"城东道路\" BiaoDuanBM=\"BD-01\" BiaoDuanMC=\"一标段\" TouBiaoDW=\"某建筑公司\"><TBFileTender>" +
                    "<TBFile FileCatalog=\"1\" FileName=\"商务标\" TBFileLx=\"-1\" FileLx=\"-1\"/>" +
                    "<TBFile FileCatalog=\"1.1\" FileName=\"投标函\" TenderName=\"投标函.pdf\" TBFileLx=\"1\" FileLx=\"1\" SignatureType=\"0\">" + Convert.ToBase64String(Zip("投标函.pdf", Pdf("Bid letter"))) + "</TBFile>" +
                    "<TBFile FileCatalog=\"1.2\" FileName=\"授权书\" TenderName=\"授权书.txt\" TBFileLx=\"1\" FileLx=\"1\" SignatureType=\"0\"/>" +
                    "</TBFileTender></TouBiaoInfo>",
                "BiaoShu/授权书.txt", "法定代表人授权书"));

        public static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }

        /// <summary>
        /// Runs action while answering the modal windows it opens: message boxes and tips are
        /// closed (their texts returned), Mono's folder dialog picks folder.
        /// </summary>
        public static List<string> AnswerDialogs(Action action, string folder = null)
        {
            var seen = new List<string>();
            var handled = new HashSet<Form>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Visible || !f.Modal || !handled.Add(f)) continue;
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    FieldInfo owner = f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                        seen.Add((string)text.GetValue(f));
                    else if (owner != null && owner.GetValue(f) is FolderBrowserDialog)
                        typeof(FolderBrowserDialog).GetField("selectedPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(owner.GetValue(f), folder);
                    else
                        seen.Add(string.Join("|", All(f).OfType<Label>().Select(l => l.Text)));
                    f.DialogResult = DialogResult.OK;
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return seen;
        }
    }
}
