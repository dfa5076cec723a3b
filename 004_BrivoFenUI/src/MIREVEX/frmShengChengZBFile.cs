/*
 * Two form subclasses swap user controls into panelInfo for the file-check, conversion and
 * creation steps of generating tender and Q&A documents, and pick button images by file type. Each
 * Loaduc method clears the panel first, then adds a new control that carries the form's ClientGuid
 * and cFileType and holds the form in Tag. When the current template's FanBenType is not "0", the
 * first form's load handler checks this client's stored attachments. If it finds no body of the
 * matching type, it converts and saves one before binding the conversion data.
 */
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Resource;
using System;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace BrivoFen.UI.MIREVEX
{
    [ZBUI(true)]
    public class frmShengChengZBFile : UI.frmShengChengZBFile
    {
        /// <summary>
        /// Unlike the other two loaders, this control docks Top, not Fill. It is added to the panel
        /// before BindConvertData and SetCssAndLayout run, and Tag is set only after binding.
        /// </summary>
        public override  void LoaducFinalFileConvertInfo()
        {
            this.panelInfo.Controls.Clear();
            ucZBDYFinalFileConvertInfo ucobj = new ucZBDYFinalFileConvertInfo();
            ucobj.Dock = DockStyle.Top;
            ucobj.ClientGuid = this.ClientGuid;
            ucobj.cFileType = this.cFileType;
            this.panelInfo.Controls.Add(ucobj);
            ucobj.BindConvertData();
            ucobj.Tag = this;
            ucobj.SetCssAndLayout();
        }
        public override void LoaducFinalFileCreateInfo()
        {
            this.panelInfo.Controls.Clear();
            ucZBDYFinalFileCreateInfo ucobj = new ucZBDYFinalFileCreateInfo();
            ucobj.Dock = DockStyle.Fill;
            ucobj.ClientGuid = this.ClientGuid;
            ucobj.cFileType = this.cFileType;
            ucobj.Tag = this;
            this.panelInfo.Controls.Add(ucobj);
        }
        protected override  void LoaducFileCheck()
        {
            this.panelInfo.Controls.Clear();
            ucZBDYFileCheck ucobj = new ucZBDYFileCheck();
            ucobj.Dock = DockStyle.Fill;
            ucobj.ClientGuid = this.ClientGuid;
            ucobj.cFileType = this.cFileType;
            ucobj.Tag = this;
            this.panelInfo.Controls.Add(ucobj);
        }
        protected override void frmShengChengZBFile_Load(object sender, EventArgs e)
        {
            // Each return below calls HideOpaqueLayer first, so the overlay over pnlMain does not
            // stay up.
            this.ShowOpaqueLayer(this.pnlMain, 125, true);

            this.LoaducFileCheck();

            ResourceManager rm = new ResourceManager(typeof(BrivoFen.Resource.file));
            btnSignature.BackgroundImage = (Image)rm.GetObject("QianZhang");
            btnConvert.BackgroundImage = (Image)rm.GetObject("FileCheck");

            // Tender documents use one of two image pairs, chosen by the template's IsZGYS flag.
            // Q&A documents get their own pair. Any other file type keeps the existing btnCreate
            // and btnPrint images.
            if (cFileType == FileType.ZBDocument)
            {
                if (GlobalCache.Instance.CurTemplate.IsZGYS)
                {
                    btnCreate.BackgroundImage = (Image)rm.GetObject("ShengChenzs");
                    btnPrint.BackgroundImage = (Image)rm.GetObject("PrintZS");
                }
                else 
                {
                    btnCreate.BackgroundImage = (Image)rm.GetObject("ShengChenZB");
                    btnPrint.BackgroundImage = (Image)rm.GetObject("PrintZB");
                }
            }

            if (cFileType == FileType.DYDocument)//答疑文件时的按钮背景图改变
            {
                btnCreate.BackgroundImage = (Image)rm.GetObject("ShengChendy");
                btnPrint.BackgroundImage = (Image)rm.GetObject("Printdy");
            }

            // Convert.ToString turns a null FanBenType into an empty string, which is not "0", so
            // a missing value still enters this block.
            if (System.Convert.ToString(GlobalCache.Instance.CurTemplate.FanBenType) != "0")
            {
                // This control is never added to any panel. It only runs the conversion and
                // binding calls at the end of this block.
                ucZBDYFinalFileConvertInfo uczf = new ucZBDYFinalFileConvertInfo(); 

                string DYGuid = "";

                #region 添加辅助功能，依据当前模板的版段选择器等等信息，判断这个模板对应的数据库中的数据，是否已经添加过二维码信息，

                if (cFileType == FileType.ZBDocument)
                {
                    // The query returns every attachment for this client, newest first. The
                    // RowFilter then keeps only tender-body rows, so a nonzero Count means a body
                    // already exists and conversion is skipped.
                    DataView db_Table = new DBHelper().Query_Table("SELECT RowGuid,IsQianZhang,ClientType FROM ZHGL_AttachInfo_YeWu WHERE  ClientGuid='" + SqlText(this.ClientGuid) + "' Order By Row_ID desc").DefaultView;
             
                    db_Table.RowFilter = " ClientType='"+ GlobalParams.SF_招标正文 + "' ";
                    if (db_Table.Count > 0)
                    {
                        //直接进入生成状态。
                        this.HideOpaqueLayer();
                        return;

                    }
                }
                else if (cFileType == FileType.DYDocument)
                {
                    DataView db_Table = new DBHelper().Query_Table("SELECT RowGuid,IsQianZhang,ClientType FROM ZHGL_AttachInfo_YeWu WHERE  ClientGuid='" + SqlText(this.ClientGuid) + "' Order By Row_ID desc").DefaultView;
     
                    // Same check as the tender branch, but filtered on the Q&A body type.
                    db_Table.RowFilter = " ClientType='" + GlobalParams.SF_答疑正文 + "' ";
                    if (db_Table.Count > 0)
                    {
                        //直接进入生成状态。
                        this.HideOpaqueLayer();
                        return;

                    }
                    // This finds the Q&A record just before the current one: among rows with a
                    // smaller DyNum, the descending order puts the largest first. For example,
                    // with DyNum 1, 2 and 3 and the current record at 3, it yields the guid of
                    // record 2. If the current record is 1, the result is empty.
                    DYGuid = System.Convert.ToString(new DBHelper().GetSingle("Select DyGuid from  ZBGL_DyList where DyNum < (Select DyNum from ZBGL_DyList where DyGuid='" + SqlText(this.ClientGuid) + "') order by DyNum desc"));

                    if (string.IsNullOrEmpty(DYGuid))//如果答疑文件，已经是第一个。
                    {
                        // The first Q&A file has no predecessor, so the current section's guid is
                        // used in its place.
                        DYGuid = GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid;
                    }

                }

                #endregion
                // For tender documents DYGuid is still the empty string here.
                uczf.ConvertZWandSave(this.cFileType, this.ClientGuid, DYGuid);
                uczf.BindConvertData();
                uczf.SetCssAndLayout();
            }
            this.HideOpaqueLayer();
        }

        /// <summary>
        /// Each single quote is doubled so the value can sit inside a quoted SQL literal, for
        /// example a'b becomes a''b. A null value is returned as null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
    /// <summary>
    /// This form uses the same three loaders, but its load handler only shows the file check and
    /// sets button images. It has no overlay, attachment check or conversion step.
    /// </summary>
    [ZBUI(true)]
    public class frmShengChengZBFile_ZW : UI.frmShengChengZBFile_ZW
    {
        public override void LoaducFinalFileConvertInfo()
        {
            this.panelInfo.Controls.Clear();
            ucZBDYFinalFileConvertInfo ucobj = new ucZBDYFinalFileConvertInfo();
            ucobj.Dock = DockStyle.Top;
            ucobj.ClientGuid = this.ClientGuid;
            ucobj.cFileType = this.cFileType;
            this.panelInfo.Controls.Add(ucobj);
            ucobj.BindConvertData();
            ucobj.Tag = this;
            ucobj.SetCssAndLayout();
        }
        public override void LoaducFinalFileCreateInfo()
        {
            this.panelInfo.Controls.Clear();
            ucZBDYFinalFileCreateInfo ucobj = new ucZBDYFinalFileCreateInfo();
            ucobj.Dock = DockStyle.Fill;
            ucobj.ClientGuid = this.ClientGuid;
            ucobj.cFileType = this.cFileType;
            ucobj.Tag = this;
            this.panelInfo.Controls.Add(ucobj);
        }
        public override void LoaducFileCheck()
        {
            this.panelInfo.Controls.Clear();
            ucZBDYFileCheck ucobj = new ucZBDYFileCheck();
            ucobj.Dock = DockStyle.Fill;
            ucobj.ClientGuid = this.ClientGuid;
            ucobj.cFileType = this.cFileType;
            ucobj.Tag = this;
            this.panelInfo.Controls.Add(ucobj);
        }
        protected override void frmShengChengZBFile_Load(object sender, EventArgs e)
        {
            this.LoaducFileCheck();

            ResourceManager rm = new ResourceManager(typeof(BrivoFen.Resource.file));
            btnSignature.BackgroundImage = (Image)rm.GetObject("QianZhang");
            btnConvert.BackgroundImage = (Image)rm.GetObject("FileCheck");
            // Here tender documents always get the ShengChenZB and PrintZB images, without the
            // IsZGYS check the other form makes.
            if (this.cFileType == FileType.ZBDocument)
            {
                    btnCreate.BackgroundImage = (Image)rm.GetObject("ShengChenZB");
                    btnPrint.BackgroundImage = (Image)rm.GetObject("PrintZB");
            }
            if (this.cFileType == FileType.DYDocument)//答疑文件时的按钮背景图改变
            {
                btnCreate.BackgroundImage = (Image)rm.GetObject("ShengChendy");
                btnPrint.BackgroundImage = (Image)rm.GetObject("Printdy");
            }
        }
    }
}
