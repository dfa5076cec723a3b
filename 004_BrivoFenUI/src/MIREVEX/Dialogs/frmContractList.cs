using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace BrivoFen.UI.MIREVEX
{
    /// <summary>Picks one of the contract templates that HRC2P.GetContractTemplate fetched from the contract platform (content).</summary>
    public class frmContractList : ChooseDialog
    {
        public Content content;

        public frmContractList() : base("合同模板列表")
        {
            list.DisplayMember = "templateName";
            if (File.Exists(HRC2P.ListPath))
                list.Items.AddRange(JsonConvert.DeserializeObject<Content[]>(File.ReadAllText(HRC2P.ListPath)).Cast<object>().ToArray());
        }

        protected override void Choose(object item)
        {
            content = (Content)item;
        }
    }
}
