using System.Data;

namespace BrivoFen.Bizlogic.Entity
{
    /// <summary>The template of the open project: its code, version, name and chapter tables.</summary>
    public class TemplateEntity
    {
        public string TemplateCode = "";
        public string TemplateGuid = "";
        public string TemplateName = "";
        public string AreaName = "";
        /// <summary>True for pre-qualification templates (the main panel is then titled accordingly).</summary>
        public bool IsZGYS;
        /// <summary>The template's kind of model text ("V": the project's values are written into its attachments).</summary>
        public string FanBenType = "";
        /// <summary>The template's chapter tables: TemplatePIndex and TemplateCIndex.</summary>
        public DataSet dsTemplate = new DataSet();

        public void Init()
        {
            TemplateCode = "";
            TemplateGuid = "";
            TemplateName = "";
            AreaName = "";
            IsZGYS = false;
            FanBenType = "";
            dsTemplate = new DataSet();
        }
    }
}
