using System;
using System.Data;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Bizlogic.Model;

namespace BrivoFen.Bizlogic.AccessDAL
{
    /// <summary>The evaluation method's parameters of an owner (PingBiao_Parameter, one row per ClientGuid).</summary>
    public class DB_PingBiao_Parameter
    {
        /// <summary>The parameters of the owner, or null while it has none.</summary>
        public PingBiao_Parameter GetModel(string clientGuid)
        {
            DataTable table = new DBHelper().Query_Table("select * from PingBiao_Parameter where ClientGuid=@p0", clientGuid);
            return table.Rows.Count == 0 ? null : ModelRows.Read<PingBiao_Parameter>(table.Rows[0]);
        }

        /// <summary>Adds the parameters as a row of their ClientGuid (with a new RowGuid when it has none).</summary>
        public void Add(PingBiao_Parameter model)
        {
            if (string.IsNullOrEmpty(model.RowGuid))
                model.RowGuid = Guid.NewGuid().ToString();
            ModelRows.Insert("PingBiao_Parameter", model);
        }

        /// <summary>Writes the parameters to the row of their ClientGuid.</summary>
        public void Update(PingBiao_Parameter model)
        {
            ModelRows.Update("PingBiao_Parameter", model, "ClientGuid");
        }

        public void Delete(string clientGuid)
        {
            new DBHelper().ExecuteSql("delete from PingBiao_Parameter where ClientGuid=@p0", clientGuid);
        }

        public bool Exists(string clientGuid)
        {
            return GetModel(clientGuid) != null;
        }

        /// <summary>The rows matching the condition (all for ""), as the one table of a DataSet.</summary>
        public DataSet GetList(string where)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(new DBHelper().Query_Table("select * from PingBiao_Parameter" + (string.IsNullOrEmpty(where) ? "" : " where " + where)));
            return ds;
        }

        public DataView Select(string where)
        {
            return GetList(where).Tables[0].DefaultView;
        }

        /// <summary>The evaluation method (its Mark) the owner uses; "" while none is set.</summary>
        public string GetPBBF(string clientGuid)
        {
            PingBiao_Parameter model = GetModel(clientGuid);
            return model == null ? "" : model.PingBiaoBF;
        }

        /// <summary>The owner's evaluation method when the current template offers it, else "".</summary>
        public string GetPBBFAndCheck(string clientGuid)
        {
            string mark = GetPBBF(clientGuid);
            return mark != "" && IsSupportPBBF(mark) ? mark : "";
        }

        /// <summary>True when the current template offers the evaluation method of this Mark.</summary>
        public bool IsSupportPBBF(string mark)
        {
            DataView methods = new PBBF().GetPBBFList();
            methods.RowFilter = "Mark='" + mark.Replace("'", "''") + "'";
            return methods.Count > 0;
        }
    }
}
