using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Entity;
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

        /// <summary>The project database's name in the project file and its working folder.</summary>
        public const string ProjectDBName = "data.db";

        /// <summary>The folder of the stamped copies: backUp beside the running program, where BackFileList lists them.</summary>
        public static string GetBackUpDir()
        {
            return Path.Combine(System.Windows.Forms.Application.StartupPath, "backUp");
        }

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
            cache.MDBName = FindProjectDB(workDir);
            if (File.Exists(Path.Combine(workDir, "ProFile.zdb")))
                new DBHelper().SaveAsACCDB(Path.Combine(workDir, "ProFile.zdb"), Path.Combine(workDir, cache.MDBName));

            // A file without a readable project database leaves no project open.
            try
            {
                cache.CurBiaoDuan.SaveProFilePath = filePath;
                cache.CurBiaoDuan.WorkDir = workDir;
                cache.CurBiaoDuan.WorkProName = name;
                BiaoDuanInfo info = new DB_BiaoDuanInfo().GetSingleModel();
                cache.CurBiaoDuan.BiaoDuanGuid = info.RowGuid;
                cache.CurBiaoDuan.BdClientGuid = info.BdGuid;
                cache.CurTemplate.TemplateCode = info.UseZBTempCode;
                cache.CurTemplate.TemplateGuid = info.FileVersionGuid;
                cache.CurTemplate.TemplateName = info.FileVersionName;
                // The platform area the project is made for (such as cqggzy, whose supplier service
                // menu hyxx asks) is kept with the bid section's extra values.
                cache.CurTemplate.AreaName = new BiaoDuanInfoEx().GetExValue("AreaName");

                DataSet ds = new DataSet();
                DataTable pIndex = new DBHelper().Query_Table("select * from dg0_ZBGL_TemplatePIndex");
                pIndex.TableName = "TemplatePIndex";
                DataTable cIndex = new DBHelper().Query_Table("select * from dg0_ZBGL_TemplateCIndex");
                cIndex.TableName = "TemplateCIndex";
                ds.Tables.Add(pIndex);
                ds.Tables.Add(cIndex);
                // The version's other tables (methods, formats…) come from its unpacked Template.xml,
                // as Template.DoTemplateValidate loads them; the chapter index is the project's own.
                string templateXml = Path.Combine(Template.TemplateFile(info.UseZBTempCode, info.FileVersionGuid), "Template.xml");
                if (File.Exists(templateXml))
                {
                    DataSet template = Template.ReadTables(templateXml);
                    foreach (DataTable table in template.Tables)
                        if (!ds.Tables.Contains(table.TableName))
                            ds.Tables.Add(table.Copy());
                }
                cache.CurTemplate.dsTemplate = ds;
                // The template's kind, as Template.DoTemplateValidate reads it.
                cache.CurTemplate.FanBenType = ds.Tables.Contains("TemplateInfo") && ds.Tables["TemplateInfo"].Columns.Contains("FanBenType") ? ds.Tables["TemplateInfo"].Rows[0]["FanBenType"].ToString() : "";
            }
            catch
            {
                cache.CurBiaoDuan.Init();
                cache.CurTemplate.Init();
                throw;
            }
        }

        /// <summary>
        /// The project database's name in the unpacked folder: data.mdb in older project files
        /// (frmFrame does not compress those), else data.db, else the one SQLite file at the
        /// folder's top (a new project's database keeps the name frmNewZB gave it), else data.db
        /// (made from a packed ProFile.zdb).
        /// </summary>
        private static string FindProjectDB(string workDir)
        {
            if (File.Exists(Path.Combine(workDir, "data.mdb")))
                return "data.mdb";
            if (File.Exists(Path.Combine(workDir, ProjectDBName)))
                return ProjectDBName;
            foreach (string file in Directory.GetFiles(workDir))
            {
                byte[] header = new byte[16];
                using (FileStream fs = File.OpenRead(file))
                    fs.Read(header, 0, header.Length);
                if (System.Text.Encoding.ASCII.GetString(header) == "SQLite format 3\0")
                    return Path.GetFileName(file);
            }
            return ProjectDBName;
        }

        /// <summary>
        /// Writes the working folder back into the project file; when the project is being
        /// closed, the working folder is removed afterwards.
        /// </summary>
        public void ProcessSave(bool isClose)
        {
            string workDir = GlobalCache.Instance.CurBiaoDuan.WorkDir;
            string target = ZipFile.LocalPath(GlobalCache.Instance.CurBiaoDuan.SaveProFilePath);
            if (workDir == "" || target == "")
                return;
            string tmp = target + ".tmp";
            new FastZip().CreateZip(tmp, workDir, true, null);
            File.Copy(tmp, target, true);
            File.Delete(tmp);
            // The file now holds every change: a notice with NeedSave false clears the title's unsaved mark.
            GlobalCache.Instance.OnChange(this, new EpNoticeEventArgs(false, ""));
            if (isClose)
            {
                // Each closing keeps a stamped copy, <name>_yyyyMMdd_HHmmss.zbp, in backUp.
                Directory.CreateDirectory(GetBackUpDir());
                File.Copy(target, Path.Combine(GetBackUpDir(), GlobalCache.Instance.CurBiaoDuan.WorkProName + DateTime.Now.ToString("_yyyyMMdd_HHmmss.") + GlobalParams.SaveProFileExtends), true);
                Directory.Delete(workDir, true);
            }
        }

        /// <summary>
        /// Writes the project file of a new project (isNew): its folder is made first. Otherwise the
        /// same as ProcessSave(isClose).
        /// </summary>
        public void ProcessSave(bool isClose, bool isNew)
        {
            string target = ZipFile.LocalPath(GlobalCache.Instance.CurBiaoDuan.SaveProFilePath);
            if (isNew && target != "")
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(target)));
            ProcessSave(isClose);
        }

        /// <summary>
        /// Puts the style sheets and scripts of the current template's form pages (*.css, *.js of
        /// its folder Template\&lt;code&gt;\&lt;version&gt;) into the project's Temp folder, where the
        /// pages saved from the forms load them.
        /// </summary>
        public static void CopyTBFileCssAndJs()
        {
            TemplateEntity template = GlobalCache.Instance.CurTemplate;
            string source = Path.Combine(FileOpi.GetTemplateDir(), template.TemplateCode, template.TemplateGuid);
            string target = Path.Combine(GlobalCache.Instance.CurBiaoDuan.WorkDir, "Temp");
            Directory.CreateDirectory(target);
            if (!Directory.Exists(source))
                return;
            foreach (string file in Directory.GetFiles(source).Where(f => f.EndsWith(".css") || f.EndsWith(".js")))
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
        }

        /// <summary>
        /// Brings the open project's database from the program version it was made with up to the
        /// current one: the scripts Data/UpdateSql/&lt;version&gt;.sql of the versions after oldVersion
        /// up to newVersion run in version order.
        /// </summary>
        public static void UpdateSqlVersion(string oldVersion, string newVersion)
        {
            string dir = Path.Combine(FileOpi.GetCurrentDir(), "Data", "UpdateSql");
            if (!Directory.Exists(dir))
                return;
            foreach (string script in Directory.GetFiles(dir, "*.sql").OrderBy(f => Path.GetFileNameWithoutExtension(f), Comparer<string>.Create(ComFunction.CompareVersion)))
            {
                string version = Path.GetFileNameWithoutExtension(script);
                if (ComFunction.CompareVersion(version, oldVersion) > 0 && ComFunction.CompareVersion(version, newVersion) <= 0)
                    new DBHelper().ExecuteSql(File.ReadAllText(script));
            }
        }

        /// <summary>Compacts the open project's database.</summary>
        public void CompressProjectFile()
        {
            new DBHelper().ExecuteSql("VACUUM");
        }
    }
}
