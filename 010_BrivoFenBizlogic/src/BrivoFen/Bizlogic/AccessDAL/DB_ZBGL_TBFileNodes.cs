using System;
using System.Data;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Model;

namespace BrivoFen.Bizlogic.AccessDAL
{
    /// <summary>What bidders must submit (ZBGL_TBFileNodes); a condition as Condition.Where takes it.</summary>
    public partial class DB_ZBGL_TBFileNodes
    {
        public void Copy(string fromGuid, string toGuid) { ClientGuidRows.Copy("ZBGL_TBFileNodes", fromGuid, toGuid, ""); }

        /// <summary>Adds the part (with a new RowGuid when it has none).</summary>
        public void Add(ZBGL_TBFileNodes model)
        {
            if (string.IsNullOrEmpty(model.RowGuid))
                model.RowGuid = Guid.NewGuid().ToString();
            ModelRows.Insert("ZBGL_TBFileNodes", model);
        }

        /// <summary>True when a row matches the condition.</summary>
        public bool Exists(string where)
        {
            return new DBHelper().Exists("select count(*) from ZBGL_TBFileNodes" + Condition.Where(where));
        }

        /// <summary>The rows matching the condition, in the order they were added.</summary>
        public DataView Select(string where)
        {
            return new DBHelper().Query_Table("select * from ZBGL_TBFileNodes" + Condition.Where(where) + " order by Row_ID").DefaultView;
        }

        /// <summary>
        /// The parts to submit (IsNeed "1") among the rows matching the condition, one row per
        /// template row (TemplateRowGuid, NodeName) in TemplateRowGuid order, so that two readings
        /// compare row by row.
        /// </summary>
        public DataView SelectIsNeedNode(string where)
        {
            return new DBHelper().Query_Table("select TemplateRowGuid, max(NodeName) as NodeName from ZBGL_TBFileNodes" + Condition.Where(where)
                + " and IsNeed='1' group by TemplateRowGuid order by TemplateRowGuid").DefaultView;
        }
    }
}
