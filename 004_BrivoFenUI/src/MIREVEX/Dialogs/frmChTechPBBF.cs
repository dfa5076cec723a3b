using System.Linq;
using System.Windows.Forms;
using System.Xml;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.UI.MIREVEX
{
    /// <summary>
    /// Picks one of the technical scoring sets of Tech.xml beside the program (TechPFD/FPFD, by
    /// FPFDName); the evaluation-method page then takes its points (PFDMx) as the technical ones.
    /// </summary>
    public class frmChTechPBBF : BaseForm
    {
        private readonly ListBox list = new ListBox { Dock = DockStyle.Fill };

        /// <summary>The FPFDName chosen.</summary>
        public string TechpbbfName = "";

        public frmChTechPBBF()
        {
            TitleText = Text = "选择技术标评分办法";
            Size = new System.Drawing.Size(420, 320);
            XmlDocument doc = new XmlDocument();
            string path = System.IO.Path.Combine(Application.StartupPath, "Tech.xml");
            if (System.IO.File.Exists(path))
            {
                doc.Load(path);
                list.Items.AddRange(doc.SelectNodes("TechPFD/FPFD").Cast<XmlElement>().Select(e => (object)e.GetAttribute("FPFDName")).ToArray());
            }
            var ok = new Button { Text = "确定", Dock = DockStyle.Bottom };
            ok.Click += (s, e) =>
            {
                if (list.SelectedItem == null)
                    return;
                TechpbbfName = list.SelectedItem.ToString();
                DialogResult = DialogResult.OK;
            };
            pnlMain.Controls.Add(list);
            pnlMain.Controls.Add(ok);
        }
    }
}
