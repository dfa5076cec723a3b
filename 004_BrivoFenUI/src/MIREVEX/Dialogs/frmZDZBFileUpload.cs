using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.UI.MIREVEX
{
    /// <summary>
    /// The approval state on the customer platform of the files the final-file page pushed there
    /// (查询文件审批状态): one row per file of the kind (QUAROVOExpandMenthod.GetKeys; a clarification
    /// by its round) with the platform's state (GetZDFileStatus on the section's platform GUID).
    /// </summary>
    public class frmZDZBFileUpload : BaseForm
    {
        public string clientGuid = "";
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };

        public frmZDZBFileUpload()
        {
            TitleText = Text = "文件审批状态";
            Size = new System.Drawing.Size(480, 240);
            grid.Columns.Add("FileName", "文件");
            grid.Columns.Add("Status", "审批状态");
            pnlMain.Controls.Add(grid);
            Load += (s, e) => ShowStatus();
        }

        private void ShowStatus()
        {
            QUAROVOExpandMenthod platform = new QUAROVOExpandMenthod();
            string biaoDuanGuid = new BiaoDuanInfoEx().GetExValue("biaoduanguid");
            int round = 0;
            if (cFileType == FileType.DYDocument)
                int.TryParse(Convert.ToString(new DBHelper().GetSingle("select DyNum from ZBGL_DyList where DyGuid='" + clientGuid.Replace("'", "''") + "'")), out round);
            grid.Rows.Clear();
            foreach (KeyValuePair<string, string> key in platform.GetKeys(cFileType, round))
                grid.Rows.Add(key.Value, platform.GetStatus(platform.GetZDFileStatus(key.Key, biaoDuanGuid)));
        }
    }
}
