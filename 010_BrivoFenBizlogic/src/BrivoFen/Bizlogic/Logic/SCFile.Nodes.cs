using System;
using System.Data;
using System.Linq;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Model;

namespace BrivoFen.Bizlogic.Logic
{
    public partial class SCFile
    {
        /// <summary>
        /// Brings the parent rows of the owner's parts to submit up to date, after the parts were
        /// saved: the rows of the template catalogue's parents (ZBTemplate_TBFileNode,
        /// ISCatalogParent '是') are taken away, and each parent is added again (IsNeed "1") when
        /// one of the parts below it (FileCatalog "&lt;parent&gt;.…") is to be submitted.
        /// </summary>
        public void InsertTBFileParentNode(string ClientGuid)
        {
            DataTable catalogue = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBTemplate_TBFileNode"];
            if (catalogue == null)
                return;
            DataRow[] parents = catalogue.Select("ISCatalogParent='是'");
            DBHelper db = new DBHelper();
            foreach (DataRow parent in parents)
                db.ExecuteSql("delete from ZBGL_TBFileNodes where ClientGuid=@p0 and TemplateRowGuid=@p1", ClientGuid, Convert.ToString(parent["TemplateRowGuid"]));
            string[] chosen = db.Query_Table("select TemplateRowGuid from ZBGL_TBFileNodes where ClientGuid=@p0 and IsNeed='1'", ClientGuid)
                .Rows.Cast<DataRow>().Select(r => Convert.ToString(r[0])).ToArray();
            string[] chosenCatalogs = catalogue.Rows.Cast<DataRow>().Where(r => chosen.Contains(Convert.ToString(r["TemplateRowGuid"])))
                .Select(r => Convert.ToString(r["FileCatalog"])).ToArray();
            foreach (DataRow parent in parents)
            {
                string catalog = Convert.ToString(parent["FileCatalog"]);
                if (!chosenCatalogs.Any(c => c.StartsWith(catalog + ".", StringComparison.Ordinal)))
                    continue;
                new DB_ZBGL_TBFileNodes().Add(new ZBGL_TBFileNodes
                {
                    ClientGuid = ClientGuid,
                    TemplateRowGuid = Convert.ToString(parent["TemplateRowGuid"]),
                    NodeName = Convert.ToString(parent["DisplayContent"]),
                    NodeCode = catalog,
                    IsNeed = "1",
                    IsMustReq = "1"
                });
            }
        }

        /// <summary>
        /// Gives the owner a row (netType "0", not chosen) in ZBGL_ZtbScanFile for each network
        /// material of the template (its zbgl_templaterow: ObjCode the material's code, ObjUrl its
        /// name, TemplateRowName, TemplateRowBH and TemplateRow its place) that it has none for.
        /// </summary>
        public void InsertNetMaterialIfNotExisted(string ClientGuid)
        {
            DataTable materials = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["zbgl_templaterow"];
            if (materials == null)
                return;
            DBHelper db = new DBHelper();
            foreach (DataRow row in materials.Rows)
            {
                string code = Convert.ToString(row["ObjCode"]);
                if (db.Query_Table("select 1 from ZBGL_ZtbScanFile where ClientGuid=@p0 and ScanFileCode=@p1 and netType='0'", ClientGuid, code).Rows.Count > 0)
                    continue;
                db.ExecuteSql("insert into ZBGL_ZtbScanFile(RowGuid, ClientGuid, TemplateRowGuid, ScanFileName, ScanFileCode, netType, IsSelect, Remark, TemplateRowName, TemplateRowBH, TemplateRow)"
                    + " values(@p0, @p1, @p2, @p3, @p4, '0', '0', '', @p5, @p6, @p7)", Guid.NewGuid().ToString(), ClientGuid, Convert.ToString(row["TemplateRowGuid"]),
                    Convert.ToString(row["ObjUrl"]), code, Convert.ToString(row["TemplateRowName"]), Convert.ToString(row["TemplateRowBH"]), Convert.ToString(row["TemplateRow"]));
            }
        }
    }
}
