/*
 * Handles the guide panel's confirm button. Depending on the checked radio button, it either saves
 * the evaluation method chosen in the combo box and then overwrites the stored weighting
 * parameters with fixed values, or imports a method from a file. Both paths end by reloading the
 * parent frame so it shows the stored result.
 */
using System;
using System.Windows.Forms;
using System.IO;

using BrivoFen.Bizlogic;
using BrivoFen.UI;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Model;

namespace BrivoFen.UI.MIREVEX
{
    [ZBUI(true)]
    public class ucPBBFGuide : BrivoFen.UI.ucPBBFGuide
    {
        public ucPBBFGuide(frmFrame_CanShuSZ frm) : base(frm) { }



        protected override void btnTypA_Click(object sender, EventArgs e)
        {
            if (rdbA.Checked)
            {
                if (cboBoxPBBF.SelectedValue.ToString() != "")
                {
                    frmParent.SavePBBF(frmParent.ClientGuid, frmParent.cFileType, cboBoxPBBF.SelectedValue.ToString());

                    //特殊处理
                    DB_PingBiao_Parameter db = new DB_PingBiao_Parameter();
                    PingBiao_Parameter pb = db.GetModel(frmParent.ClientGuid);
                    // After saving, the parameter row for this client is overwritten: economic and
                    // technical weights split 50/50, the ZhongHe weight becomes 0, and TechPWS and
                    // ZhPWS become -1.
                    pb.Eco_Heavyweights = decimal.Parse("50");
                    pb.Tech_Heavyweights = decimal.Parse("50");
                    pb.ZhongHe_Heavyweights = decimal.Parse("0");
                    pb.TechPWS = -1;
                    pb.ZhPWS = -1;
                    db.Update(pb);

                    // The reload runs only after db.Update, so the frame reads the overridden
                    // weights rather than earlier values.
                    frmParent.frmFrame_CanShuSZ_Load(sender, e);
                }
                else
                {
                    EpMsgBox.ShowError("请在下拉菜单中选择评标办法！");
                }

            }
            else if (rdbB.Checked)
            {
                string sImportFilePath = txtFilePath.Text;
                // An empty path also fails File.Exists, so it reaches the same error message.
                if (File.Exists(sImportFilePath))
                {
                    frmParent.ImportPBBF(sImportFilePath);

                    frmParent.frmFrame_CanShuSZ_Load(sender, e);
                }
                else
                {
                    EpMsgBox.ShowError("文件路径为空或者文件不存在，无法继续操作，请检查填写的文件路径是否正确！");
                }
            }
            else
            {
                // With neither radio button checked, nothing is saved or reloaded.
                EpMsgBox.ShowError("请先选择一种方式！");
            }
        }
    }
}
