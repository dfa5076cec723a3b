using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using BrivoFen.Bizlogic.Utils.File;

namespace BrivoFen.Bizlogic.Component
{
    /// <summary>
    /// SQL on the program's databases (SQLite files): DBHelper(0) the system database
    /// (Data/System.db, made from the shipped Data/System.sql on first use), DBHelper() the open
    /// project's database, DBHelper(path) the database file at path or, for a BrivoFen.exe path,
    /// that installation's system database. The Access function isnull(value, replacement) that
    /// the given SQL uses is registered for every connection.
    /// </summary>
    public class DBHelper
    {
        private static readonly object createLock = new object();
        private readonly string dbFile;

        [SQLiteFunction(Name = "isnull", Arguments = 2, FuncType = FunctionType.Scalar)]
        private class IsNullFunction : SQLiteFunction
        {
            public override object Invoke(object[] args)
            {
                return args[0] == null || args[0] is DBNull ? args[1] : args[0];
            }
        }

        static DBHelper()
        {
            SQLiteFunction.RegisterFunction(typeof(IsNullFunction));
        }

        /// <summary>The open project's database.</summary>
        public DBHelper()
        {
            dbFile = GlobalCache.Instance.CurBiaoDuan.WorkDBFilePath;
        }

        /// <summary>The system database.</summary>
        public DBHelper(int system)
        {
            dbFile = SystemDatabase(FileOpi.GetCurrentDir());
        }

        public DBHelper(string path)
        {
            path = LocalPath(path);
            dbFile = path.EndsWith(".exe", StringComparison.OrdinalIgnoreCase) ? SystemDatabase(Path.GetDirectoryName(path)) : path;
        }

        private static string LocalPath(string path)
        {
            return Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;
        }

        private static string SystemDatabase(string installDir)
        {
            string db = Path.Combine(installDir, "Data", "System.db");
            lock (createLock)
            {
                if (!File.Exists(db))
                    SqlScript.CreateDatabase(Path.Combine(installDir, "Data", "System.sql"), db);
            }
            return db;
        }

        private SQLiteConnection Open()
        {
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + dbFile + ";FailIfMissing=True");
            conn.Open();
            return conn;
        }

        private static SQLiteCommand Command(SQLiteConnection conn, string sql, object[] args)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            for (int i = 0; i < args.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, args[i]);
            return cmd;
        }

        /// <summary>Runs the statement; the number of rows it changed.</summary>
        public int ExecuteSql(string sql)
        {
            return ExecuteSql(sql, new object[0]);
        }

        /// <summary>Runs the statement with the values @p0, @p1… bound.</summary>
        internal int ExecuteSql(string sql, params object[] args)
        {
            using (SQLiteConnection conn = Open())
            using (SQLiteCommand cmd = Command(conn, sql, args))
                return cmd.ExecuteNonQuery();
        }

        public DataTable Query_Table(string sql)
        {
            return Query_Table(sql, new object[0]);
        }

        /// <summary>The rows of the query with the values @p0, @p1… bound.</summary>
        internal DataTable Query_Table(string sql, params object[] args)
        {
            DataTable table = new DataTable();
            using (SQLiteConnection conn = Open())
            using (SQLiteCommand cmd = Command(conn, sql, args))
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
                adapter.Fill(table);
            return table;
        }

        /// <summary>True when the query returns a row.</summary>
        public bool Exists(string sql)
        {
            return Query_Table(sql).Rows.Count > 0;
        }

        /// <summary>
        /// The first column of the first row, or null. Whole numbers that fit come back as int,
        /// as Access gives them.
        /// </summary>
        public object GetSingle(string sql)
        {
            object value;
            using (SQLiteConnection conn = Open())
            using (SQLiteCommand cmd = Command(conn, sql, new object[0]))
                value = cmd.ExecuteScalar();
            if (value == null || value is DBNull)
                return null;
            if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue)
                return (int)(long)value;
            return value;
        }

        /// <summary>Turns a project's packed database into the working database file at target.</summary>
        public void SaveAsACCDB(string source, string target)
        {
            File.Copy(LocalPath(source), LocalPath(target), true);
        }
    }
}
