using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.Bizlogic.Logic
{
    /// <summary>
    /// The templates projects are made from. A template version lies in the template folder as
    /// &lt;code&gt;\&lt;version guid&gt;.jzb, a zip of the version's files, beside &lt;version guid&gt;.xml, its
    /// description (Template/TemplateName, TemplateVersion, ToolVersion: the program version it
    /// needs, TemplateNote), as the template server's GetTempInfo gives it. In use the zip is
    /// unpacked into the folder &lt;code&gt;\&lt;version guid&gt;, where the pages find the version's files;
    /// its Template.xml holds the version's tables as DataSet XML (the chapter index
    /// TemplatePIndex and TemplateCIndex, the definition Alvorio_PingShenDef).
    /// </summary>
    public static class Template
    {
        /// <summary>
        /// Makes the template version the current template (CurTemplate): a version that is not
        /// here is fetched from the template server first (frmGetTempBeforeCreate), and one that
        /// needs a newer program than this one is refused.
        /// </summary>
        public static void DoTemplateValidate(string templateCode, string versionGuid)
        {
            if (string.IsNullOrEmpty(templateCode) || string.IsNullOrEmpty(versionGuid))
                throw new EpToolException("模板信息不完整，无法使用该模板。", EpToolException.ExceptionType.User);
            string file = TemplateFile(templateCode, versionGuid);
            if (!File.Exists(file + ".jzb") || !File.Exists(file + ".xml"))
            {
                BaseForm frmGet = ControlMethod.GetFormFromHash("frmGetTempBeforeCreate") as BaseForm;
                frmGet.param["TemplateName"] = GlobalCache.Instance.CurTemplate.TemplateName;
                frmGet.param["TempCode"] = templateCode;
                frmGet.param["VersionGuid"] = versionGuid;
                bool got = frmGet.ShowDialog() == DialogResult.OK;
                frmGet.Close();
                if (!got)
                    throw new EpToolException("未能获取模板，无法使用该模板。", EpToolException.ExceptionType.User);
            }
            XmlDocument info = new XmlDocument();
            info.Load(file + ".xml");
            XmlNode toolVersion = info.SelectSingleNode("Template/ToolVersion");
            string programVersion = Frame_Config.GetConfigValue("CurToolVersion");
            if (toolVersion != null && new System.Version(toolVersion.InnerText.Trim()) > new System.Version(programVersion))
                throw new EpToolException("该模板需要" + toolVersion.InnerText.Trim() + "及以上版本的软件，当前软件版本为" + programVersion + "，请升级软件后再使用。", EpToolException.ExceptionType.User);

            new ZipFile().UnZipFile(file + ".jzb", file, "");
            DataSet ds = ReadTables(Path.Combine(file, "Template.xml"));
            GlobalCache.Instance.CurTemplate.TemplateCode = templateCode;
            GlobalCache.Instance.CurTemplate.TemplateGuid = versionGuid;
            GlobalCache.Instance.CurTemplate.dsTemplate = ds;
            // The template's kind (FanBenType; a tender: "ZB") is kept in its TemplateInfo.
            GlobalCache.Instance.CurTemplate.FanBenType = ds.Tables.Contains("TemplateInfo") && ds.Tables["TemplateInfo"].Columns.Contains("FanBenType") ? ds.Tables["TemplateInfo"].Rows[0]["FanBenType"].ToString() : "";
        }

        /// <summary>
        /// The description of the template version here (its .xml, as the list of templates
        /// keeps it), with strVE set to the version number.
        /// </summary>
        public static string UpdateTemplate(string templateCode, string versionGuid, ref string strVE)
        {
            string text = File.ReadAllText(TemplateFile(templateCode, versionGuid) + ".xml");
            XmlDocument info = new XmlDocument();
            info.LoadXml(text);
            strVE = info.SelectSingleNode("Template/TemplateVersion").InnerText.Trim();
            return text;
        }

        /// <summary>
        /// The version's tables from its Template.xml: the columns an inline schema there types (a
        /// document's bytes) as it says, the other tables inferred as text.
        /// </summary>
        internal static DataSet ReadTables(string templateXml)
        {
            DataSet ds = new DataSet();
            ds.ReadXmlSchema(templateXml);
            ds.ReadXml(templateXml, XmlReadMode.InferSchema);
            return ds;
        }

        /// <summary>The template version's files without their extension.</summary>
        internal static string TemplateFile(string templateCode, string versionGuid)
        {
            return Path.Combine(Path.Combine(FileOpi.GetTemplateDir(), templateCode), versionGuid);
        }
    }
}
