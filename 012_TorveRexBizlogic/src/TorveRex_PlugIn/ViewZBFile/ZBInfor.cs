using System.Drawing;
using System.Windows.Forms;
using TorveRex.Bizlogic;

namespace TorveRex_PlugIn.ViewZBFile
{
    /// <summary>
    /// The basic information of a tender, control-price or bid file as a two-column list.
    /// </summary>
    public class ZBInfor : UserControl
    {
        private readonly ListView lvInfo;

        public ZBInfor()
        {
            BackColor = Color.White;
            lvInfo = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, GridLines = true, Name = "lvInfo", HeaderStyle = ColumnHeaderStyle.Nonclickable };
            lvInfo.Columns.Add("项目", 140);
            lvInfo.Columns.Add("内容", 420);
            Controls.Add(lvInfo);
        }

        public void BindZBInfo(ZBFileInfo info)
        {
            lvInfo.Items.Clear();
            Add("项目编号", info.XiangMuBM);
            Add("项目名称", info.XiangMuMC);
            Add("标段编号", info.BiaoDuanBM);
            Add("标段名称", info.BiaoDuanMC);
            Add("招标代理", info.ZhaoBiaoDL);
            Add("建设单位", info.JianSheDW);
            Add("使用模板", info.UseZBTempName);
        }

        public void BindTBInfo(TBFileInfo info)
        {
            lvInfo.Items.Clear();
            Add("项目编号", info.XiangMuBM);
            Add("项目名称", info.XiangMuMC);
            Add("标段编号", info.BiaoDuanBM);
            Add("标段名称", info.BiaoDuanMC);
            Add("投标单位", info.TouBiaoDW);
        }

        private void Add(string name, string value)
        {
            lvInfo.Items.Add(new ListViewItem(new[] { name, value }));
        }
    }
}
