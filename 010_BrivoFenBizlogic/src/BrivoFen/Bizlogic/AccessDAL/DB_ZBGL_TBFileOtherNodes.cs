using System;
using System.Data;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Model;

namespace BrivoFen.Bizlogic.AccessDAL
{
    /// <summary>
    /// The other materials bidders submit (ZBGL_TBFileOtherNodes). A row belongs to its owner by
    /// TBClientGuid (kept equal to ClientGuid) and is in use while integrity is "1"; a clause as
    /// Condition.Where takes it.
    /// </summary>
    public partial class DB_ZBGL_TBFileOtherNodes
    {
        public void Copy(string fromGuid, string toGuid)
        {
            ClientGuidRows.Copy("ZBGL_TBFileOtherNodes", fromGuid, toGuid, "");
            new DBHelper().ExecuteSql("update ZBGL_TBFileOtherNodes set TBClientGuid=ClientGuid where ClientGuid=@p0", toGuid);
        }

        /// <summary>Adds the material as one in use of its owner (with a new RowGuid when it has none).</summary>
        public void Add(ZBGL_TBFileOtherNodes model)
        {
            new DBHelper().ExecuteSql("insert into ZBGL_TBFileOtherNodes(RowGuid, ClientGuid, TBClientGuid, TemplateRowGuid, NodeName, Content, Content_ContentType, integrity)"
                + " values(@p0, @p1, @p1, @p2, @p3, @p4, @p5, '1')", string.IsNullOrEmpty(model.RowGuid) ? Guid.NewGuid().ToString() : model.RowGuid,
                model.ClientGuid, model.TemplateRowGuid ?? "", model.NodeName ?? "", (object)model.Content ?? DBNull.Value, model.Content_ContentType ?? "");
        }

        public bool Exists(string clause)
        {
            return new DBHelper().Exists("select count(*) from ZBGL_TBFileOtherNodes" + Condition.Where(clause));
        }

        /// <summary>The rows the clause picks, in the order they were added.</summary>
        public DataView Select(string clause)
        {
            return new DBHelper().Query_Table("select * from ZBGL_TBFileOtherNodes" + Condition.Where(clause) + " order by Row_ID").DefaultView;
        }

        public void Delete(string clause)
        {
            new DBHelper().ExecuteSql("delete from ZBGL_TBFileOtherNodes" + Condition.Where(clause));
        }

        /// <summary>The material of the row, or null.</summary>
        public ZBGL_TBFileOtherNodes GetModel(int rowId)
        {
            DataTable table = new DBHelper().Query_Table("select * from ZBGL_TBFileOtherNodes where Row_ID=@p0", rowId);
            return table.Rows.Count == 0 ? null : ModelRows.Read<ZBGL_TBFileOtherNodes>(table.Rows[0]);
        }

        public void UpdateNodeNameByRow_ID(int rowId, string nodeName)
        {
            new DBHelper().ExecuteSql("update ZBGL_TBFileOtherNodes set NodeName=@p0 where Row_ID=@p1", nodeName, rowId);
        }
    }
}
