using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace BrivoFen.UI.MIREVEX
{
    /// <summary>
    /// Picks one of the technical scoring sets of Tech.xml beside the program (TechPFD/FPFD, by
    /// FPFDName); the evaluation-method page then takes its points (PFDMx) as the technical ones.
    /// </summary>
    public class frmChTechPBBF : ChooseDialog
    {
        /// <summary>The FPFDName chosen.</summary>
        public string TechpbbfName = "";

        public frmChTechPBBF() : base("选择技术标评分办法")
        {
            string path = Path.Combine(Application.StartupPath, "Tech.xml");
            if (!File.Exists(path))
                return;
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            list.Items.AddRange(doc.SelectNodes("TechPFD/FPFD").Cast<XmlElement>().Select(e => (object)e.GetAttribute("FPFDName")).ToArray());
        }

        protected override void Choose(object item)
        {
            TechpbbfName = item.ToString();
        }
    }
}
