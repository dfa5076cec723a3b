using System;
using System.Data;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Model;

namespace BrivoFen.Bizlogic.AccessDAL
{
    /// <summary>The network materials chosen (ZBGL_ZtbScanFile); a condition as Condition.Where takes it.</summary>
    public partial class DB_ZBGL_ZtbScanFile
    {
        public void Copy(string fromGuid, string toGuid) { ClientGuidRows.Copy("ZBGL_ZtbScanFile", fromGuid, toGuid, ""); }

        /// <summary>Adds the material (with a new RowGuid when it has none).</summary>
        public void Add(ZBGL_ZtbScanFile model)
        {
            if (string.IsNullOrEmpty(model.RowGuid))
                model.RowGuid = Guid.NewGuid().ToString();
            ModelRows.Insert("ZBGL_ZtbScanFile", model);
        }

        public bool Exists(string where)
        {
            return new DBHelper().Exists("select count(*) from ZBGL_ZtbScanFile" + Condition.Where(where));
        }

        /// <summary>The rows matching the condition, in the order they were added.</summary>
        public DataView Select(string where)
        {
            return new DBHelper().Query_Table("select * from ZBGL_ZtbScanFile" + Condition.Where(where) + " order by Row_ID").DefaultView;
        }

        public void Delete(string where)
        {
            new DBHelper().ExecuteSql("delete from ZBGL_ZtbScanFile" + Condition.Where(where));
        }
    }
}
