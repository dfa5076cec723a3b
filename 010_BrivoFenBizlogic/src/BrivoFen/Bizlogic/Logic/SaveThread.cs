using System.Data;
using System.IO;
using System.Linq;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Model;
using FastZip = ICSharpCode.SharpZipLib.Zip.FastZip;

namespace BrivoFen.Bizlogic.Logic
{
    /// <summary>
    /// The project file (.zbp, a zip of the project's working folder): opening it into the
    /// workspace, writing it back, compressing its database, and the list of recently opened files.
    /// </summary>
    public class SaveThread
    {
        private const int HistoryCount = 10;

        /// <summary>The recently opened project files, oldest first.</summary>
        public string[] GetOpenHistory()
        {
            return new DBHelper(0).Query_Table("select FilePath from Frame_OpenHistory order by Row_ID").Rows
                .Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
        }

        /// <summary>Puts the file at the end of the list, keeping the last ten.</summary>
        public void InsertHistory(string filePath)
        {
            DBHelper db = new DBHelper(0);
            db.ExecuteSql("delete from Frame_OpenHistory where FilePath=@p0", filePath);
            db.ExecuteSql("insert into Frame_OpenHistory(FilePath) values(@p0)", filePath);
            db.ExecuteSql("delete from Frame_OpenHistory where Row_ID not in (select Row_ID from Frame_OpenHistory order by Row_ID desc limit @p0)", HistoryCount);
        }

        public void RemoveHistory(string filePath)
        {
            new DBHelper(0).ExecuteSql("delete from Frame_OpenHistory where FilePath=@p0", filePath);
        }

        /// <summary>
        /// Unpacks the project file into its working folder in the workspace and makes it the
        /// open project: its bid section, its template and the template's chapter tables.
        /// </summary>
        public void OpenFile(string filePath)
        {
            filePath = ZipFile.LocalPath(filePath.Trim());
            string name = Path.GetFileNameWithoutExtension(filePath);
            string workDir = Path.Combine(FileOpi.GetWorkSpaceDir(), name);
            FileOpi.CreateDir(workDir, true);
            new ZipFile().UnZipFile(filePath, workDir, "");
            GlobalCache cache = GlobalCache.Instance;
            if (File.Exists(Path.Combine(workDir, "data.mdb")))
                cache.MDBName = "data.mdb";
            if (File.Exists(Path.Combine(workDir, "ProFile.zdb")))
                new DBHelper().SaveAsACCDB(Path.Combine(workDir, "ProFile.zdb"), Path.Combine(workDir, cache.MDBName));

            cache.CurBiaoDuan.SaveProFilePath = filePath;
            cache.CurBiaoDuan.WorkDir = workDir;
            cache.CurBiaoDuan.WorkProName = name;
            BiaoDuanInfo info = new DB_BiaoDuanInfo().GetSingleModel();
            cache.CurBiaoDuan.BiaoDuanGuid = info.RowGuid;
            cache.CurBiaoDuan.BdClientGuid = info.BdGuid;
            cache.CurTemplate.TemplateCode = info.UseZBTempCode;
            cache.CurTemplate.TemplateGuid = info.FileVersionGuid;
            cache.CurTemplate.TemplateName = info.FileVersionName;

            DataSet ds = new DataSet();
            DataTable pIndex = new DBHelper().Query_Table("select * from dg0_ZBGL_TemplatePIndex");
            pIndex.TableName = "TemplatePIndex";
            DataTable cIndex = new DBHelper().Query_Table("select * from dg0_ZBGL_TemplateCIndex");
            cIndex.TableName = "TemplateCIndex";
            ds.Tables.Add(pIndex);
            ds.Tables.Add(cIndex);
            cache.CurTemplate.dsTemplate = ds;
        }

        /// <summary>
        /// Writes the working folder back into the project file; when the project is being
        /// closed, the working folder is removed afterwards.
        /// </summary>
        public void ProcessSave(bool isClose)
        {
            string workDir = GlobalCache.Instance.CurBiaoDuan.WorkDir;
            string target = GlobalCache.Instance.CurBiaoDuan.SaveProFilePath;
            if (workDir == "" || target == "")
                return;
            string tmp = target + ".tmp";
            new FastZip().CreateZip(tmp, workDir, true, null);
            File.Copy(tmp, target, true);
            File.Delete(tmp);
            if (isClose)
                Directory.Delete(workDir, true);
        }

        /// <summary>Compacts the open project's database.</summary>
        public void CompressProjectFile()
        {
            new DBHelper().ExecuteSql("VACUUM");
        }
    }
}
