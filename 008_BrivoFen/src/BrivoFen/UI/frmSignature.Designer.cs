namespace BrivoFen.UI
{
  partial class frmSignature
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.pdfMain = new BrivoFen.Bizlogic.Component.FileShowCtl();
      this.pnlMain.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlMain
      // 
      this.pnlMain.Controls.Add(this.pdfMain);
      this.pnlMain.Size = new System.Drawing.Size(723, 496);
      // 
      // pdfMain
      // 
      this.pdfMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pdfMain.Location = new System.Drawing.Point(0, 0);
      this.pdfMain.Name = "pdfMain";
      this.pdfMain.PDFViewMode = 6;
      this.pdfMain.Size = new System.Drawing.Size(723, 496);
      this.pdfMain.TabIndex = 0;
      this.pdfMain.AfterSign += new System.EventHandler<System.EventArgs>(this.pdfMain_AfterSign);
      this.pdfMain.AfterDelSign += new System.EventHandler<System.EventArgs>(this.pdfMain_AfterDelSign);
      // 
      // frmSignature
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(723, 526);
      this.MinimizeBox = false;
      this.Name = "frmSignature";
      this.ShowInTaskbar = true;
      this.TitleText = "";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSignature_FormClosing);
      this.Shown += new System.EventHandler(this.frmSignature_Shown);
      this.pnlMain.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    private BrivoFen.Bizlogic.Component.FileShowCtl pdfMain;
  }
}
