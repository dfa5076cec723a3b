using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Xml;
using Alvorio.Data;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Practices.EnterpriseLibrary.Data;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Writer;

namespace TorveRex.Bizlogic
{
    /// <summary>The project's data as read from its ProjectInfo row.</summary>
    public class ProjectInfo
    {
        public string XiangMuBM = "";
        public string XiangMuMC = "";
        public string BiaoDuanBM = "";
        public string BiaoDuanMC = "";
        public string XMType = "";
        public string ZBFileVersion = "";
        /// <summary>The watermark image put on the bidder's scans; "" for none.</summary>
        public string WaterPath = "";
    }

    /// <summary>
    /// The open bid project. A project file (*ExtendFileName) is a zip archive of the project's
    /// folder: Project.db, the SQLite database made from the shipped schema (data/Project.sql),
    /// and the uploaded files (Attachment\...). Opening unpacks it into a folder of its own
    /// (WorkPath); SaveProject packs that folder back into the file, leaving out tmp\.
    /// </summary>
    public class ProjectFileInfo
    {
        private const string DbName = "Project.db";
        private readonly TBContext context;
        private DB db;

        public ProjectFileInfo(TBContext context)
        {
            this.context = context;
        }

        /// <summary>The folder of the open project; null when none is open.</summary>
        public string WorkPath { get; private set; }

        /// <summary>The project file open.</summary>
        public string FilePath { get; private set; }

        public bool IsOpen
        {
            get { return db != null; }
        }

        public ProjectInfo CurrentProject { get; private set; }

        private string ConnectionString
        {
            get { return "Data Source=" + Path.Combine(WorkPath, DbName); }
        }

        /// <summary>
        /// Makes the project fileName from a tender file unpacked by SeparateZBFile: the project's
        /// data, the tender's documents and bill, and the lists its PBZB.xml holds under the names
        /// of the tables (TBFileForm, NetZiLiao, Attachment: one element a row, its attributes the
        /// columns). The project stays open.
        /// </summary>
        public void CreateProject(string fileName, ZBFileInfo zbFile)
        {
            CloseProject();
            WorkPath = NewWorkPath();
            string zb = Path.Combine(zbFile.TmpPath, "ZB");
            using (Stream sql = typeof(ProjectFileInfo).Assembly.GetManifestResourceStream("TorveRex.Bizlogic.Project.sql"))
                Execute(new StreamReader(sql).ReadToEnd());
            context.FireDoProcess("创建工程", 20);

            Execute("insert into ProjectInfo (ID, XiangMuBM, XiangMuMC, BiaoDuanBM, BiaoDuanMC, ZhaoBiaoDL, JianSheDW, UseZBTempCode, UseZBTempName, XMType, ZBFileVersion, TouBiaoDW, CreateTime) values (1, @p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11)",
                zbFile.XiangMuBM, zbFile.XiangMuMC, zbFile.BiaoDuanBM, zbFile.BiaoDuanMC, zbFile.ZhaoBiaoDL, zbFile.JianSheDW, zbFile.UseZBTempCode, zbFile.UseZBTempName,
                zbFile.ProjectType, zbFile.Version, context.TBDW ?? "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            foreach (DataRowView doc in zbFile.GetZBFileTender())
            {
                string path = Path.Combine(zb, doc["FileName"].ToString());
                Execute("insert into TBFiles (RealName, FileName, FileCatalog, FileType, BinFile) values (@p0, @p0, 'ZB', @p1, @p2)",
                    doc["FileName"].ToString(), doc["FileType"].ToString(), File.Exists(path) ? File.ReadAllBytes(path) : null);
            }
            string bill = Path.Combine(zb, "EcoMain.xml");
            if (File.Exists(bill))
                Execute("insert into TBFiles (RealName, FileName, FileCatalog, FileType, BinFile) values ('工程量清单.xml', '工程量清单.xml', 'ZB', '99', @p0)", File.ReadAllBytes(bill));
            context.FireDoProcess("读取招标文件", 50);

            XmlDocument pbzb = new XmlDocument();
            pbzb.XmlResolver = null;
            pbzb.Load(Path.Combine(zb, "PBZB.xml"));
            foreach (string table in new[] { "TBFileForm", "NetZiLiao", "Attachment" })
                ImportRows(table, pbzb.SelectNodes("/XiangMuInfo/" + table + "/*"));
            context.FireDoProcess("保存工程", 80);

            FilePath = fileName;
            LoadProject();
            SaveProject();
            context.FireDoProcess("完成", 100);
        }

        private void ImportRows(string table, XmlNodeList rows)
        {
            List<string> columns = new List<string>();
            foreach (DataRowView c in Query("pragma table_info(" + table + ")"))
                columns.Add(c["name"].ToString());
            foreach (XmlNode row in rows)
            {
                List<string> names = new List<string>(), marks = new List<string>();
                List<object> values = new List<object>();
                foreach (XmlAttribute a in row.Attributes)
                {
                    if (!columns.Contains(a.Name)) continue;
                    names.Add(a.Name);
                    marks.Add("@p" + values.Count);
                    values.Add(a.Value);
                }
                if (names.Count > 0)
                    Execute("insert into " + table + " (" + string.Join(", ", names) + ") values (" + string.Join(", ", marks) + ")", values.ToArray());
            }
        }

        /// <summary>Opens the project file (unpacked into a new folder); the project open before is closed.</summary>
        public void OpenProject(string fileName)
        {
            CloseProject();
            string work = NewWorkPath();
            new FastZip().ExtractZip(fileName, work, null);
            if (!File.Exists(Path.Combine(work, DbName)))
            {
                Directory.Delete(work, true);
                throw new InvalidDataException("不是投标工程文件：" + Path.GetFileName(fileName));
            }
            WorkPath = work;
            FilePath = fileName;
            LoadProject();
        }

        private void LoadProject()
        {
            db = new DB(ConnectionString, ProviderType.Sqlite);
            DataView info = db.ExecuteDataView("select * from ProjectInfo");
            CurrentProject = new ProjectInfo();
            if (info.Count == 0) return;
            CurrentProject.XiangMuBM = info[0]["XiangMuBM"].ToString();
            CurrentProject.XiangMuMC = info[0]["XiangMuMC"].ToString();
            CurrentProject.BiaoDuanBM = info[0]["BiaoDuanBM"].ToString();
            CurrentProject.BiaoDuanMC = info[0]["BiaoDuanMC"].ToString();
            CurrentProject.XMType = info[0]["XMType"].ToString();
            CurrentProject.ZBFileVersion = info[0]["ZBFileVersion"].ToString();
            CurrentProject.WaterPath = info[0]["WaterPath"].ToString();
        }

        /// <summary>Packs the project's folder (without tmp) into its project file.</summary>
        public void SaveProject()
        {
            string packing = FilePath + ".saving";
            new FastZip { CreateEmptyDirectories = true }.CreateZip(packing, WorkPath, true, null, @"-^tmp$");
            File.Copy(packing, FilePath, true);
            File.Delete(packing);
        }

        /// <summary>Closes the open project (unsaved changes are dropped) and removes its folder.</summary>
        public void CloseProject()
        {
            if (db != null)
                db.CloseConn();
            db = null;
            CurrentProject = null;
            if (WorkPath != null)
            {
                SQLiteConnection.ClearAllPools();
                ComFunction.DeleteFolder(WorkPath);
            }
            WorkPath = null;
            FilePath = null;
        }

        private static string NewWorkPath()
        {
            string work = Path.Combine(Path.Combine(Path.GetTempPath(), "TorveRex"), "Project-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
            return work;
        }

        public DataView ExecuteDataView(string sql)
        {
            return db.ExecuteDataView(sql);
        }

        public void ExecuteNonQuery(string sql)
        {
            db.ExecuteNonQuery(sql);
        }

        public string ExecuteToString(string sql)
        {
            return db.ExecuteToString(sql);
        }

        public int ExecuteToInt(string sql)
        {
            return db.ExecuteToInt(sql);
        }

        /// <summary>A statement with parameters @p0, @p1… taking args in order.</summary>
        public void Execute(string sql, params object[] args)
        {
            using (SQLiteConnection conn = new SQLiteConnection(ConnectionString))
            using (SQLiteCommand cmd = Command(conn, sql, args))
            {
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>A query with parameters @p0, @p1… taking args in order.</summary>
        public DataView Query(string sql, params object[] args)
        {
            using (SQLiteConnection conn = new SQLiteConnection(ConnectionString))
            using (SQLiteCommand cmd = Command(conn, sql, args))
            {
                DataTable dt = new DataTable();
                new SQLiteDataAdapter(cmd).Fill(dt);
                return dt.DefaultView;
            }
        }

        private static SQLiteCommand Command(SQLiteConnection conn, string sql, object[] args)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            for (int i = 0; i < args.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
            return cmd;
        }

        /// <summary>A row of the table (key field ID) on the project's database, not yet loaded.</summary>
        public CommonDataRow GetCommonDataRow(string table)
        {
            Database database = DatabaseFactory.CreateDatabase(ConnectionString, "System.Data.SQLite");
            DbConnection connection = database.CreateConnection();
            CommonDataRow row = new CommonDataRow(table, new DataField("ID", typeof(string)), "", "", ProviderType.Sqlite, database, connection);
            row.ConnectionString = ConnectionString;
            return row;
        }

        /// <summary>The newest file of the type (of round zbdyTimes when given) and its name; null when there is none.</summary>
        public byte[] GetFileByFileType(string fileType, out string name, int zbdyTimes = -1)
        {
            DataView dv = Query("select FileName, BinFile from TBFiles where FileType = @p0 and (@p1 < 0 or ZBDYTimes = @p1) and BinFile is not null order by ZBDYTimes desc", fileType, zbdyTimes);
            name = dv.Count == 0 ? "" : dv[0]["FileName"].ToString();
            return dv.Count == 0 ? null : (byte[])dv[0]["BinFile"];
        }

        public byte[] GetFileByFileType(string fileType, out string name)
        {
            return GetFileByFileType(fileType, out name, -1);
        }

        /// <summary>True when the project holds no bill of its own, so a separate bill tender file is to be inserted.</summary>
        public bool FilterByTemplate4InsertQDZBFile()
        {
            string name;
            return GetFileByFileType("99", out name) == null;
        }

        /// <summary>The stored file of a node; null when it has none.</summary>
        public byte[] GetNodeFile(string realName, string fileCatalog)
        {
            DataView dv = Query("select BinFile from TBFiles where RealName = @p0 and FileCatalog = @p1 and BinFile is not null", realName, fileCatalog ?? "");
            return dv.Count == 0 ? null : (byte[])dv[0]["BinFile"];
        }

        /// <summary>The kind (FileLx) of a node's file; "" when it has none.</summary>
        public string GetFileLX(string realName, string fileCatalog, int zbdyTimes)
        {
            DataView dv = Query("select FileLx from TBFiles where RealName = @p0 and FileCatalog = @p1 and ZBDYTimes = @p2", realName ?? "", fileCatalog ?? "", zbdyTimes);
            return dv.Count == 0 ? "" : dv[0]["FileLx"].ToString();
        }

        /// <summary>The extension of a file kind; "" for none.</summary>
        public string GetFileTagByFileLx(string fileLx)
        {
            DataView dv = Query("select FileTag from FileLxDict where FileLx = @p0", fileLx ?? "");
            return dv.Count == 0 ? "" : dv[0]["FileTag"].ToString();
        }

        /// <summary>The file kind of an extension ("pdf" → "1"); "" for one not taken.</summary>
        public string GetFileLXByFileTag(string fileTag)
        {
            DataView dv = Query("select FileLx from FileLxDict where FileTag = @p0", (fileTag ?? "").ToLower());
            return dv.Count == 0 ? "" : dv[0]["FileLx"].ToString();
        }

        /// <summary>
        /// Makes sure the node (realName, fileCatalog) has its row in TBFiles; a sourceFile sets its
        /// FileName (the name of the file imported), a fileType its FileType.
        /// </summary>
        public void SaveFile(string realName, string fileCatalog, string sourceFile, string zbdyTimes, string fileType)
        {
            if (Query("select ID from TBFiles where RealName = @p0 and FileCatalog = @p1", realName, fileCatalog ?? "").Count == 0)
                Execute("insert into TBFiles (RealName, FileName, FileCatalog, ZBDYTimes) values (@p0, '', @p1, @p2)", realName, fileCatalog ?? "", int.Parse(string.IsNullOrEmpty(zbdyTimes) ? "0" : zbdyTimes));
            if (!string.IsNullOrEmpty(sourceFile))
                Execute("update TBFiles set FileName = @p2 where RealName = @p0 and FileCatalog = @p1", realName, fileCatalog ?? "", Path.GetFileName(sourceFile));
            if (!string.IsNullOrEmpty(fileType))
                Execute("update TBFiles set FileType = @p2 where RealName = @p0 and FileCatalog = @p1", realName, fileCatalog ?? "", fileType);
        }

        /// <summary>Stores the file (a node's PDF) as the node's file.</summary>
        public void SavePDF(string realName, string fileCatalog, string path)
        {
            SaveFile(realName, fileCatalog, "", "0", "");
            Execute("update TBFiles set BinFile = @p2 where RealName = @p0 and FileCatalog = @p1", realName, fileCatalog ?? "", File.ReadAllBytes(path));
        }

        /// <summary>
        /// The PDF with the watermark image (PNG or JPEG) over the middle of every page, written
        /// beside it as "&lt;name&gt;_water.pdf"; the PDF itself when there is no watermark.
        /// </summary>
        public string MergeWithWater(string pdfPath, string waterPath, TBContext tbContext)
        {
            if (string.IsNullOrEmpty(waterPath) || !File.Exists(waterPath))
                return pdfPath;
            byte[] image = File.ReadAllBytes(waterPath);
            bool png = image.Length > 3 && image[1] == 'P' && image[2] == 'N' && image[3] == 'G';
            string output = Path.Combine(Path.GetDirectoryName(pdfPath), Path.GetFileNameWithoutExtension(pdfPath) + "_water.pdf");
            using (PdfDocument doc = PdfDocument.Open(File.ReadAllBytes(pdfPath)))
            {
                PdfDocumentBuilder builder = new PdfDocumentBuilder();
                for (int i = 1; i <= doc.NumberOfPages; i++)
                {
                    PdfPageBuilder page = builder.AddPage(doc, i);
                    double w = doc.GetPage(i).Width, h = doc.GetPage(i).Height;
                    PdfRectangle middle = new PdfRectangle(w / 4, h / 3, w * 3 / 4, h * 2 / 3);
                    if (png)
                        page.AddPng(image, middle);
                    else
                        page.AddJpeg(image, middle);
                }
                File.WriteAllBytes(output, builder.Build());
            }
            return output;
        }
    }
}
