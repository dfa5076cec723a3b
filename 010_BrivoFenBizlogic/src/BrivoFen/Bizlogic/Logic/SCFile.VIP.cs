using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.Bizlogic.Logic
{
    /// <summary>What the variant's SCFile (004) reads of the section's key data and the filing's values.</summary>
    public partial class SCFile
    {
        /// <summary>The text put where a value must not be empty.</summary>
        public const string SPACE = " ";

        /// <summary>The section's extra values (BiaoDuanInfoEx), where the pages keep the key data.</summary>
        protected BiaoDuanInfoEx ex = new BiaoDuanInfoEx();

        /// <summary>The value, or the fallback when it is empty.</summary>
        public static string CannotEmpty(string value, string fallback)
        {
            return string.IsNullOrEmpty(value) ? fallback : value;
        }

        /// <summary>What the check number of a filing is made from for its bill: the bill file's SHA-256 ("" without a file).</summary>
        public static string GetTBZJ(string fileName)
        {
            return File.Exists(fileName) ? FileOpi.HashFile(fileName) : "";
        }

        /// <summary>The key data as entered for the section: the extra values by name.</summary>
        public virtual Hashtable GetVIPDataAfterEdit(string ClientGuid)
        {
            Hashtable ht = new Hashtable();
            foreach (DataRowView row in ex.GetAllExData())
                ht[row["ExName"].ToString()] = row["ExValue"].ToString();
            return ht;
        }

        /// <summary>
        /// The template's key data fields: the VIP table of its File content (as frmNewZB reads it),
        /// the control's file name to the field (KeyValue); empty when the template has none.
        /// </summary>
        protected Dictionary<string, string> GetNeedVIPData_ID()
        {
            Dictionary<string, string> ids = new Dictionary<string, string>();
            DataTable file = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["File"];
            byte[] content = file != null && file.Rows.Count > 0 ? file.Rows[0]["Content"] as byte[] : null;
            if (content == null || content.Length == 0)
                return ids;
            DataSet ds = new DataSet();
            ds.ReadXml(new MemoryStream(content));
            if (ds.Tables["VIP"] != null)
                foreach (DataRow row in ds.Tables["VIP"].Rows)
                    ids[row["filename"].ToString()] = row["KeyValue"].ToString();
            return ids;
        }
    }
}
