using System;
using System.Data;
using BrivoFen.Bizlogic.Model;

namespace BrivoFen.Bizlogic.AccessDAL
{
    public partial class DB_PingBiao_PFD
    {
        /// <summary>Adds each row (columns named as the model's fields, such as an evaluation method file's) as a scoring point of the owner.</summary>
        public void AddRows(DataTable rows, string clientGuid)
        {
            OwnedRows.Add<PingBiao_PFD>(rows, clientGuid, Add);
        }
    }

    public partial class DB_PingBiao_ZB_FBTK
    {
        /// <summary>Adds each row as a disqualification clause of the owner.</summary>
        public void AddRows(DataTable rows, string clientGuid)
        {
            OwnedRows.Add<PingBiao_ZB_FBTK>(rows, clientGuid, Add);
        }
    }

    internal static class OwnedRows
    {
        /// <summary>Adds the model of each row (its ClientGuid the owner's, a new RowGuid) through add.</summary>
        public static void Add<T>(DataTable rows, string clientGuid, Action<T> add) where T : new()
        {
            foreach (DataRow row in rows.Rows)
            {
                T model = ModelRows.Read<T>(row);
                typeof(T).GetField("ClientGuid").SetValue(model, clientGuid);
                typeof(T).GetField("RowGuid").SetValue(model, "");
                add(model);
            }
        }
    }
}
