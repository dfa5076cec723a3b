using System.Data;
using BrivoFen.Bizlogic.Model;

namespace BrivoFen.Bizlogic.AccessDAL
{
    public partial class DB_PingBiao_PFD
    {
        /// <summary>Adds each row (columns named as the model's fields, such as an evaluation method file's) as a scoring point of the owner.</summary>
        public void AddRows(DataTable rows, string clientGuid)
        {
            foreach (DataRow row in rows.Rows)
            {
                PingBiao_PFD model = ModelRows.Read<PingBiao_PFD>(row);
                model.ClientGuid = clientGuid;
                model.RowGuid = "";
                Add(model);
            }
        }
    }

    public partial class DB_PingBiao_ZB_FBTK
    {
        /// <summary>Adds each row as a disqualification clause of the owner.</summary>
        public void AddRows(DataTable rows, string clientGuid)
        {
            foreach (DataRow row in rows.Rows)
            {
                PingBiao_ZB_FBTK model = ModelRows.Read<PingBiao_ZB_FBTK>(row);
                model.ClientGuid = clientGuid;
                model.RowGuid = "";
                Add(model);
            }
        }
    }
}
