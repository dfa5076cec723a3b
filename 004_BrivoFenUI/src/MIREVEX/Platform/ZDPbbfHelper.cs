using System.Data;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Bizlogic.Model;

namespace BrivoFen.UI.MIREVEX
{
    /// <summary>The platform's evaluation method (GetZDBDPFDINFO, saved as XML) taken into the project.</summary>
    public class ZDPbbfHelper
    {
        /// <summary>
        /// Makes the method of the file (xmlroot with rows named as the tables: PingBiao_PFD,
        /// PingBiao_ZB_FBTK, PingBiao_Eval_FormulaList) the owner's: its scoring points and clauses
        /// replace the owner's, the method becomes pbbfCode, and the generated body and final file are
        /// deleted. False when the file has no scoring points.
        /// </summary>
        public bool InsertZDPFDF(string pbbfCode, string clientGuid, string xmlPath, FileType cFileType)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(xmlPath);
            if (!ds.Tables.Contains("PingBiao_PFD"))
                return false;
            new DB_PingBiao_PFD().DeleteByGuid(clientGuid);
            new DB_PingBiao_PFD().AddRows(ds.Tables["PingBiao_PFD"], clientGuid);
            if (ds.Tables.Contains("PingBiao_ZB_FBTK"))
            {
                new DB_PingBiao_ZB_FBTK().DeleteByGuid(clientGuid);
                new DB_PingBiao_ZB_FBTK().AddRows(ds.Tables["PingBiao_ZB_FBTK"], clientGuid);
            }
            DB_PingBiao_Parameter parameters = new DB_PingBiao_Parameter();
            PingBiao_Parameter model = parameters.GetModel(clientGuid) ?? new PingBiao_Parameter { ClientGuid = clientGuid };
            model.PingBiaoBF = pbbfCode;
            if (parameters.Exists(clientGuid))
                parameters.Update(model);
            else
                parameters.Add(model);
            BSTool.DeleteZhengWenAndFinalFile(cFileType, clientGuid);
            return true;
        }
    }
}
