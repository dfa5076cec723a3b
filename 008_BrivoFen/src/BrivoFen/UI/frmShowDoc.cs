/*
 * Shows one stored document in a FileShowCtl that fills a popup window. TableName and Row_ID must
 * be set before the form loads, because Load reads both to fetch the row.
 */
namespace BrivoFen.UI
{
    using Alvorio.CtlSkin;
    using BrivoFen.Bizlogic.Component;
    using BrivoFen.Bizlogic.Logic;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmShowDoc : PopupBaseForm
    {
        private string tableName;
        private string row_ID;
        private string caption;
        private IContainer components;
        private FileShowCtl baseWord1;

        public frmShowDoc()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Shows the document (Content, its extension Content_ContentType, "doc" when none) of the
        /// row Row_ID of TableName, from a copy in the project's Temp folder, as a page shows a stored
        /// document. A row without a document shows nothing.
        /// </summary>
        private void frmShowDoc_Load(object sender, EventArgs e)
        {
            // Row_ID goes through Convert.ToInt32 into parameter @p0, so a non-numeric value
            // throws FormatException and a null one becomes 0. TableName is joined into the SQL
            // text as it stands.
            DataTable rows = new DBHelper().Query_Table("select Content, Content_ContentType from " + this.tableName + " where Row_ID=@p0", Convert.ToInt32(this.row_ID));
            // The as-cast yields null for a DBNull Content as well as for a missing row, so both
            // cases take the early return.
            byte[] content = rows.Rows.Count == 0 ? null : rows.Rows[0]["Content"] as byte[];
            if (content == null)
            {
                return;
            }
            string type = Convert.ToString(rows.Rows[0]["Content_ContentType"]);
            // A fresh GUID names each copy, so two loads of the same row never share a file name.
            // A type of "pdf" gives "<guid>.pdf".
            PDFOper.ShowStoredFile(content, Guid.NewGuid().ToString() + "." + (type == "" ? "doc" : type), this.baseWord1);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// baseWord1 is docked to fill the form, and SetChildIndex moves it to the front of the
        /// form's control order.
        /// </summary>
        private void InitializeComponent()
        {
            this.baseWord1 = new FileShowCtl();
            base.SuspendLayout();
            this.baseWord1.BackColor = Color.White;
            this.baseWord1.Dock = DockStyle.Fill;
            this.baseWord1.Location = new Point(4, 0x1d);
            this.baseWord1.Name = "baseWord1";
            this.baseWord1.Size = new Size(0x309, 0x211);
            this.baseWord1.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.BackColor = Color.White;
            base.ClientSize = new Size(0x311, 0x232);
            base.Controls.Add(this.baseWord1);
            base.Name = "frmShowDoc";
            base.Special = true;
            base.Load += new EventHandler(this.frmShowDoc_Load);
            base.Controls.SetChildIndex(this.baseWord1, 0);
            base.ResumeLayout(false);
        }

        public string TableName
        {
            get
            {
                return this.tableName;
            }
            set
            {
                this.tableName = value;
            }
        }

        public string Row_ID
        {
            get
            {
                return this.row_ID;
            }
            set
            {
                this.row_ID = value;
            }
        }

        public string Caption
        {
            get
            {
                return this.caption;
            }
            set
            {
                this.caption = value;
            }
        }
    }
}
