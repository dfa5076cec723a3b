using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Utils.File;

namespace BrivoFen.Bizlogic
{
    /// <summary>The program's folders and the file and clock helpers the start-up uses.</summary>
    public static partial class FileOpi
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct SYSTEMTIME
        {
            public short wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetLocalTime(ref SYSTEMTIME time);

        /// <summary>The program's folder, without a trailing separator.</summary>
        public static string GetCurrentDir()
        {
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
        }

        public static string GetLogDir()
        {
            return Path.Combine(GetCurrentDir(), "log");
        }

        public static string GetTemplateDir()
        {
            return Path.Combine(GetCurrentDir(), "Template");
        }

        public static string GetUiDir()
        {
            return Path.Combine(GetCurrentDir(), "UI");
        }

        public static string GetWorkSpaceDir()
        {
            return Path.Combine(GetCurrentDir(), "WorkSpace");
        }

        public static string GetSysTempDir()
        {
            return Path.GetTempPath().TrimEnd('\\', '/');
        }

        /// <summary>
        /// The Windows folder. Where there is none (Mono on Linux), a "Windows" folder in the
        /// user's local application data stands in for it.
        /// </summary>
        public static string GetWinDir()
        {
            string dir = Environment.GetEnvironmentVariable("windir");
            if (string.IsNullOrEmpty(dir))
            {
                dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Windows");
                Directory.CreateDirectory(dir);
            }
            return dir;
        }

        /// <summary>Creates the folder; with isDelete, an existing folder is emptied first.</summary>
        public static void CreateDir(string path, bool isDelete = false)
        {
            if (isDelete && Directory.Exists(path))
                Directory.Delete(path, true);
            Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Makes a new project's database at dbPath: the project schema (Data/Project.sql) holding
        /// the current template's chapters (CurTemplate.dsTemplate's TemplatePIndex and
        /// TemplateCIndex) as dg0_ZBGL_TemplatePIndex and dg0_ZBGL_TemplateCIndex.
        /// </summary>
        public static void CreateTemplateDB(string dbPath)
        {
            dbPath = ZipFile.LocalPath(dbPath);
            SqlScript.CreateDatabase(Path.Combine(GetCurrentDir(), "Data", "Project.sql"), dbPath);
            DBHelper db = new DBHelper(dbPath);
            foreach (string name in new[] { "TemplatePIndex", "TemplateCIndex" })
            {
                DataTable table = GlobalCache.Instance.CurTemplate.dsTemplate.Tables[name];
                if (table == null)
                    continue;
                string[] columns = table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
                string sql = "insert into dg0_ZBGL_" + name + "(" + string.Join(",", columns) + ") values("
                    + string.Join(",", columns.Select((c, i) => "@p" + i)) + ")";
                foreach (DataRow row in table.Rows)
                    db.ExecuteSql(sql, row.ItemArray);
            }
        }

        /// <summary>The name with the characters a file name cannot hold (\ / : * ? " &lt; &gt; |) as "_".</summary>
        public static string FormatFileName(this string name)
        {
            foreach (char c in Path.GetInvalidFileNameChars().Concat("\\/:*?\"<>|"))
                name = name.Replace(c, '_');
            return name.Trim();
        }

        /// <summary>Deletes the folder with everything in it, when it is there.</summary>
        public static void DeleteDir(string path)
        {
            path = ZipFile.LocalPath(path);
            if (Directory.Exists(path))
                Directory.Delete(path, true);
        }

        /// <summary>Deletes the files of the folder last written before the given time.</summary>
        public static void DeleteDir(string path, DateTime before)
        {
            if (!Directory.Exists(path))
                return;
            foreach (string file in Directory.GetFiles(path))
            {
                if (File.GetLastWriteTime(file) < before)
                    File.Delete(file);
            }
        }

        /// <summary>True when the project file is held open by another program.</summary>
        public static bool IsReOpen(string path)
        {
            path = (path ?? "").Trim();
            if (path == "" || !File.Exists(path))
                return false;
            try
            {
                using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    return false;
            }
            catch (IOException)
            {
                return true;
            }
        }

        /// <summary>Whether a network connection is up; desc gets no connection flags here.</summary>
        public static bool InternetGetConnectedState(ref int desc, int reserved)
        {
            desc = 0;
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// The standard time: the Date header of the configured time server (TimeServerUrl), asked
        /// with a timeout of the given seconds; the local time when it does not answer.
        /// </summary>
        public static DateTime DataStandardTime(int timeoutSeconds)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Frame_Config.GetConfigValue("TimeServerUrl"));
                request.Method = "HEAD";
                request.Timeout = timeoutSeconds * 1000;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    return DateTime.Parse(response.Headers["Date"]).ToLocalTime();
            }
            catch (Exception)
            {
                return DateTime.Now;
            }
        }

        /// <summary>Sets the computer's clock (Windows).</summary>
        public static void SetSysDate(DateTime date)
        {
            SYSTEMTIME t = new SYSTEMTIME
            {
                wYear = (short)date.Year, wMonth = (short)date.Month, wDay = (short)date.Day,
                wHour = (short)date.Hour, wMinute = (short)date.Minute, wSecond = (short)date.Second
            };
            SetLocalTime(ref t);
        }
    }
}
