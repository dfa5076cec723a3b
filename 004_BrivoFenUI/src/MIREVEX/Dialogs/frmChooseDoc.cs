namespace BrivoFen.UI.MIREVEX
{
    /// <summary>Picks one of the documents of a folder (frmDocCanEdit: Docnames, the file names offered; Docname, the one chosen).</summary>
    public class frmChooseDoc : ChooseDialog
    {
        public string Docname = "";

        public frmChooseDoc() : base("选择文档")
        {
        }

        public string[] Docnames
        {
            set
            {
                list.Items.Clear();
                list.Items.AddRange(value);
            }
        }

        protected override void Choose(object item)
        {
            Docname = item.ToString();
        }
    }
}
