using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace BrivoFen.Bizlogic.Logic
{
    /// <summary>
    /// The bill of quantities and the project's documents: storing files as attachments, dropping
    /// generated files their inputs no longer match, the bill's XML and PDF. The region's bill
    /// writer that the template may name (QDPDFWriterDlg) is not in the repo: the bill's XML from
    /// Excel files, its PDF and its fee part are made here.
    /// </summary>
    public partial class BSTool
    {
        /// <summary>The kinds of source a stored bill file came from.</summary>
        public const string SF_CLIENTFILE_WORD = "word";
        public const string SF_CLIENTFILE_XML = "xml";
        public const string SF_FILEFORMAT_XML_SHENZHEN = "XML_SHENZHEN";

        /// <summary>The fee part of a bill XML (规费实际): &lt;GFSJ&gt; with one &lt;Fee Name Rate Amount/&gt; per fee.</summary>
        public const string GFSJElement = "GFSJ";

        /// <summary>
        /// Stores the file as the owner's attachment of the kind under rowGuid (an attachment with
        /// that RowGuid is replaced): contentType and fileName are kept with it. A missing file
        /// (a failed conversion) is refused.
        /// </summary>
        public bool FileToDB(string path, string clientType, string clientGuid, string contentType, string rowGuid, string fileName, bool delete)
        {
            if (!File.Exists(path))
                throw new Common.EpToolException("文件转化失败!", Common.EpToolException.ExceptionType.Warning);
            byte[] content = File.ReadAllBytes(path);
            DB_ZHGL_AttachInfo_YeWu db = new DB_ZHGL_AttachInfo_YeWu();
            db.Delete("RowGuid='" + rowGuid.Replace("'", "''") + "'");
            db.Add(new ZHGL_AttachInfo_YeWu { RowGuid = rowGuid, AttachGuid = rowGuid, ClientGuid = clientGuid, ClientType = clientType, AttachFileName = fileName, AttachLength = content.Length, Content = content, ContentType = contentType });
            return true;
        }

        /// <summary>
        /// Drops the generated final file of the document (the tender file, a clarification
        /// round's supplementary file, the ceiling-price file): its inputs changed. Of an owner
        /// "guid_n" the part before "_" is the document.
        /// </summary>
        public static void DeleteFinalFile(FileType cFile, string ClientGuid)
        {
            string guid = ClientGuid.Contains("_") ? ClientGuid.Substring(0, ClientGuid.IndexOf("_")) : ClientGuid;
            if (cFile == FileType.ZBDocument)
                DeleteAttachments(guid, GlobalParams.SF_招标文件);
            else if (cFile == FileType.DYDocument)
                DeleteAttachments(guid, GlobalParams.SF_补充招标文件);
            else if (cFile == FileType.BYDocument)
                DeleteAttachments(guid, GlobalParams.SF_最高限价);
        }

        /// <summary>
        /// As DeleteFinalFile, and for the tender and a clarification round also the body made
        /// from the template (PDF and Word), unless the template's model text is fixed (FanBenType "0").
        /// </summary>
        public static void DeleteZhengWenAndFinalFile(FileType cFile, string ClientGuid)
        {
            string guid = ClientGuid.Contains("_") ? ClientGuid.Substring(0, ClientGuid.IndexOf("_")) : ClientGuid;
            bool body = GlobalCache.Instance.CurTemplate.FanBenType != "0";
            if (cFile == FileType.ZBDocument && body)
                DeleteAttachments(guid, GlobalParams.SF_招标正文, GlobalParams.SF_招标Word正文);
            else if (cFile == FileType.DYDocument && body)
                DeleteAttachments(guid, GlobalParams.SF_答疑正文, GlobalParams.SF_答疑Word正文);
            DeleteFinalFile(cFile, guid);
        }

        private static void DeleteAttachments(string clientGuid, params string[] clientTypes)
        {
            foreach (string type in clientTypes)
                new DB_ZHGL_AttachInfo_YeWu().Delete("ClientGuid='" + clientGuid.Replace("'", "''") + "' and ClientType='" + type + "'");
        }

        /// <summary>The template's bill format (清单版本 of its table "template": 青岛版本, 广西版本…), "" when it names none.</summary>
        public string GetQDFileFormat()
        {
            DataTable template = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["template"];
            return template == null || template.Rows.Count == 0 || !template.Columns.Contains("清单版本") ? "" : template.Rows[0]["清单版本"].ToString();
        }

        /// <summary>
        /// The method that words a schema fault for the user (QDPDFWriterDlg.QDCheck.GetXSDCheckDesc
        /// of the region's writer that the template names as the third part of its
        /// ZBGL_ZtbFileVersion.DllFileName), or null when the template names none.
        /// </summary>
        public static MethodInfo GetXSDCheckDescMethod()
        {
            DataTable version = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_ZtbFileVersion"];
            string dll = version == null || version.Rows.Count == 0 || !version.Columns.Contains("DllFileName") ? "" : version.Rows[0]["DllFileName"].ToString();
            string[] parts = dll.Split('★');
            if (parts.Length < 3)
                return null;
            string path = Path.Combine(FileOpi.GetTemplateDir(), GlobalCache.Instance.CurTemplate.TemplateCode, GlobalCache.Instance.CurTemplate.TemplateGuid, parts[2]);
            Type type = File.Exists(path) ? Assembly.LoadFile(path).GetType("QDPDFWriterDlg.QDCheck") : null;
            return type == null ? null : type.GetMethod("GetXSDCheckDesc");
        }

        /// <summary>
        /// Makes the bill's PDF at outPDFPath: the cover and the description (PDFs, left out when
        /// missing), then the bill: for each unit project (an element of the root holding items)
        /// its values and a table of its items, their attributes as the columns. With GenZHQDFX a
        /// summary of the unit projects follows. The sender's QDConvertProcess(message, 0–100)
        /// hears the progress.
        /// </summary>
        public static void XmlQDToPDF(string FileType, string xmlPath, string smPDFPath, string CoverPDFPath, string outPDFPath, object sender, bool GenZHQDFX)
        {
            MethodInfo progress = sender == null ? null : sender.GetType().GetMethod("QDConvertProcess");
            Action<string, int> report = (message, value) => progress?.Invoke(sender, new object[] { message, value });
            XmlDocument xml = new XmlDocument { XmlResolver = null };
            xml.Load(xmlPath);
            XmlElement root = xml.DocumentElement;
            List<XmlElement> units = root.ChildNodes.OfType<XmlElement>().Where(e => e.ChildNodes.OfType<XmlElement>().Any()).ToList();
            if (units.Count == 0)
                units.Add(root);

            PDFGenerate pdf = new PDFGenerate();
            FileStream fs = null;
            try
            {
                pdf.NewDocumentFor416(outPDFPath, out fs);
                pdf.OpenPdf();
                report("插入清单封面", 5);
                pdf.InsertPDF(CoverPDFPath, "清单封面");
                report("插入清单说明", 10);
                pdf.InsertPDF(smPDFPath, "清单说明");
                BaseFont bf = PDFGenerate.ChineseFont();
                Font titleFont = new Font(bf, 16, Font.BOLD), headFont = new Font(bf, 11, Font.BOLD), cellFont = new Font(bf, 9);
                pdf.NewChapter(FileType);
                pdf.Document.Add(new Paragraph(FileType, titleFont) { Alignment = Element.ALIGN_CENTER, SpacingAfter = 8 });
                if (units[0] != root && root.Attributes.Count > 0)
                    pdf.Document.Add(new Paragraph(Describe(root), cellFont) { SpacingAfter = 8 });
                for (int u = 0; u < units.Count; u++)
                {
                    report(Describe(units[u]), 10 + 85 * u / units.Count);
                    pdf.Document.Add(new Paragraph(Describe(units[u]), headFont) { SpacingBefore = 10, SpacingAfter = 6 });
                    List<XmlElement> items = units[u].ChildNodes.OfType<XmlElement>().ToList();
                    List<string> columns = items.SelectMany(i => i.Attributes.Cast<XmlAttribute>().Select(a => a.Name)).Distinct().ToList();
                    PdfPTable table = new PdfPTable(columns.Count + 1) { WidthPercentage = 100, HeaderRows = 1 };
                    table.AddCell(new Phrase("序号", headFont));
                    foreach (string column in columns)
                        table.AddCell(new Phrase(XmlConvert.DecodeName(column), headFont));
                    for (int i = 0; i < items.Count; i++)
                    {
                        table.AddCell(new Phrase((i + 1).ToString(), cellFont));
                        foreach (string column in columns)
                            table.AddCell(new Phrase(items[i].GetAttribute(column), cellFont));
                    }
                    pdf.Document.Add(table);
                }
                if (GenZHQDFX)
                {
                    pdf.NewChapter("工程量清单汇总表");
                    pdf.Document.Add(new Paragraph("工程量清单汇总表", titleFont) { Alignment = Element.ALIGN_CENTER, SpacingAfter = 8 });
                    PdfPTable sum = new PdfPTable(3) { WidthPercentage = 100 };
                    foreach (string head in new[] { "序号", "单位工程", "清单项数" })
                        sum.AddCell(new Phrase(head, headFont));
                    for (int u = 0; u < units.Count; u++)
                    {
                        sum.AddCell(new Phrase((u + 1).ToString(), cellFont));
                        sum.AddCell(new Phrase(Describe(units[u]), cellFont));
                        sum.AddCell(new Phrase(units[u].ChildNodes.OfType<XmlElement>().Count().ToString(), cellFont));
                    }
                    pdf.Document.Add(sum);
                }
            }
            finally
            {
                pdf.ClosePdf();
                fs?.Close();
            }
            report("生成清单完成", 100);
        }

        /// <summary>An element's values as "name：value" pairs, or its name when it has none.</summary>
        private static string Describe(XmlElement element)
        {
            if (element.Attributes.Count == 0)
                return element.Name == GFSJElement ? "规费" : XmlConvert.DecodeName(element.Name);
            return string.Join("  ", element.Attributes.Cast<XmlAttribute>().Select(a => XmlConvert.DecodeName(a.Name) + "：" + a.Value));
        }

        /// <summary>
        /// Makes the bill's XML at outXMLPath from its Excel files: the root &lt;QingDan FileType&gt;
        /// holds a &lt;Sheet File Name&gt; per sheet (Cover="1" for the sheets of the cover file at
        /// zjPos), with a &lt;Row&gt; per row below the sheet's first, its cells as attributes named
        /// by the first row.
        /// </summary>
        public static bool ConvertToXMLQD(string FileType, string[] mdbPath, int zjPos, string outXMLPath)
        {
            XmlDocument xml = new XmlDocument();
            XmlElement root = xml.CreateElement("QingDan");
            root.SetAttribute("FileType", FileType);
            xml.AppendChild(root);
            for (int f = 0; f < mdbPath.Length; f++)
            {
                DBHelper book = new DBHelper(mdbPath[f]);
                foreach (DataRow sheetRow in book.WorkbookSheets().Rows)
                {
                    DataTable rows = book.Query_Table(sheetRow["TABLE_NAME"].ToString());
                    XmlElement sheet = xml.CreateElement("Sheet");
                    sheet.SetAttribute("File", mdbPath[f].Substring(Math.Max(mdbPath[f].LastIndexOf('\\'), mdbPath[f].LastIndexOf('/')) + 1));
                    sheet.SetAttribute("Name", rows.TableName);
                    if (f == zjPos)
                        sheet.SetAttribute("Cover", "1");
                    foreach (DataRow row in rows.Rows)
                    {
                        XmlElement item = xml.CreateElement("Row");
                        foreach (DataColumn column in rows.Columns)
                            item.SetAttribute(XmlConvert.EncodeLocalName(column.ColumnName), Convert.ToString(row[column]));
                        sheet.AppendChild(item);
                    }
                    root.AppendChild(sheet);
                }
            }
            xml.Save(outXMLPath);
            return true;
        }

        /// <summary>The bill's fee part (&lt;GFSJ&gt; of the root) as XML text; an empty one when it has none.</summary>
        public static string GetGFSJXMLInfo(string xmlPath)
        {
            XmlDocument xml = new XmlDocument { XmlResolver = null };
            xml.Load(xmlPath);
            XmlNode fees = xml.DocumentElement.SelectSingleNode(GFSJElement);
            return fees == null ? "<" + GFSJElement + " />" : fees.OuterXml;
        }

        /// <summary>Puts the fee part (XML text of a &lt;GFSJ&gt;) into the bill in place of the one it has.</summary>
        public static void SaveGFSJXMLInfo(string xmlPath, string GFSJXMLInfo)
        {
            XmlDocument xml = new XmlDocument { XmlResolver = null };
            xml.Load(xmlPath);
            XmlNode old = xml.DocumentElement.SelectSingleNode(GFSJElement);
            if (old != null)
                xml.DocumentElement.RemoveChild(old);
            XmlDocumentFragment fees = xml.CreateDocumentFragment();
            fees.InnerXml = GFSJXMLInfo;
            xml.DocumentElement.AppendChild(fees);
            xml.Save(xmlPath);
        }
    }
}
