using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SQLite;
using System.IO;
using System.Text.RegularExpressions;
using BrivoFen.Bizlogic.Utils.File;

namespace BrivoFen.Bizlogic.Component
{
    /// <summary>
    /// SQL on the program's databases (SQLite files): DBHelper(0) the system database
    /// (Data/System.db, made from the shipped Data/System.sql on first use), DBHelper() the open
    /// project's database, DBHelper(path) the database file at path or, for a BrivoFen.exe path,
    /// that installation's system database. The Access function isnull(value, replacement) that
    /// the given SQL uses is SQLite's ifnull (isnull is a keyword of SQLite's: see Dialect).
    /// </summary>
    public partial class DBHelper
    {
        private static readonly object createLock = new object();
        private readonly string dbFile;

        /// <summary>SQL Server's object_id(name) over the sysobjects that Dialect fills: an object's id is its name.</summary>
        [SQLiteFunction(Name = "object_id", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class ObjectIdFunction : SQLiteFunction
        {
            public override object Invoke(object[] args)
            {
                return args[0];
            }
        }

        /// <summary>SQL Server's OBJECTPROPERTY(id, property): the objects Dialect lists are all user tables.</summary>
        [SQLiteFunction(Name = "OBJECTPROPERTY", Arguments = 2, FuncType = FunctionType.Scalar)]
        private class ObjectPropertyFunction : SQLiteFunction
        {
            public override object Invoke(object[] args)
            {
                return Convert.ToString(args[1]) == "IsUserTable" ? 1 : 0;
            }
        }

        static DBHelper()
        {
            SQLiteFunction.RegisterFunction(typeof(ObjectIdFunction));
            SQLiteFunction.RegisterFunction(typeof(ObjectPropertyFunction));
        }

        /// <summary>The open project's database.</summary>
        public DBHelper()
        {
            dbFile = GlobalCache.Instance.CurBiaoDuan.WorkDBFilePath;
        }

        /// <summary>
        /// The system database; DBHelper(1) the reference project database (Data/Reference.db,
        /// made from the project schema Data/Project.sql), the structure frmUpdateDB brings older
        /// projects up to.
        /// </summary>
        public DBHelper(int system)
        {
            dbFile = system == 1 ? ReferenceDatabase() : SystemDatabase(FileOpi.GetCurrentDir());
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

        private static string ReferenceDatabase()
        {
            string sql = Path.Combine(FileOpi.GetCurrentDir(), "Data", "Project.sql");
            string db = Path.Combine(FileOpi.GetCurrentDir(), "Data", "Reference.db");
            lock (createLock)
            {
                if (File.Exists(db) && File.GetLastWriteTimeUtc(db) < File.GetLastWriteTimeUtc(sql))
                    File.Delete(db);
                if (!File.Exists(db))
                    SqlScript.CreateDatabase(sql, db);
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
            SQLiteCommand cmd = new SQLiteCommand(Dialect(conn, sql), conn);
            for (int i = 0; i < args.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, args[i]);
            // A parameter the given SQL names but nobody supplies (frmNewZB's @biaoDuanAreaCode,
            // the area of a bid section not made yet) is NULL, which matches no row.
            foreach (Match name in Regex.Matches(cmd.CommandText, @"@\w+"))
                if (!cmd.Parameters.Contains(name.Value))
                    cmd.Parameters.AddWithValue(name.Value, DBNull.Value);
            return cmd;
        }

        /// <summary>
        /// The Access and SQL Server forms the given SQL uses, in SQLite's: isnull(a, b) is ifnull,
        /// "select top n" takes a "limit n", N'…' literals are plain ones, and for a statement on
        /// information_schema.tables or sysobjects those list the database's tables.
        /// </summary>
        private static string Dialect(SQLiteConnection conn, string sql)
        {
            Match top = Regex.Match(sql, @"^\s*select\s+top\s+(\d+)\s", RegexOptions.IgnoreCase);
            if (top.Success)
                sql = "select " + sql.Substring(top.Length) + " limit " + top.Groups[1].Value;
            sql = Regex.Replace(sql, @"(?<![\w'])N'", "'");
            sql = Regex.Replace(sql, @"\bisnull\s*\(", "ifnull(", RegexOptions.IgnoreCase);
            if (Regex.IsMatch(sql, @"information_schema\.|sysobjects", RegexOptions.IgnoreCase))
            {
                using (SQLiteCommand cmd = new SQLiteCommand("attach ':memory:' as information_schema;"
                    + " create table information_schema.tables as select name as TABLE_NAME, 'BASE TABLE' as TABLE_TYPE from main.sqlite_master where type='table' and name not like 'sqlite%';"
                    + " create table information_schema.sysobjects as select TABLE_NAME as Id, TABLE_NAME as name from information_schema.tables;", conn))
                    cmd.ExecuteNonQuery();
            }
            return sql;
        }

        /// <summary>Runs the statement; the number of rows it changed.</summary>
        public int ExecuteSql(string sql)
        {
            return ExecuteSql(sql, new object[0]);
        }

        /// <summary>Runs the statement with the values @p0, @p1… bound.</summary>
        public int ExecuteSql(string sql, params object[] args)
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
        public DataTable Query_Table(string sql, params object[] args)
        {
            if (IsWorkbook)
                return QueryWorkbook(sql);
            DataTable table = new DataTable();
            using (SQLiteConnection conn = Open())
            using (SQLiteCommand cmd = Command(conn, sql, args))
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
                adapter.Fill(table);
            return table;
        }

        /// <summary>
        /// True when the query returns a row whose first value is neither NULL nor 0: "select
        /// count(*) …" is true for a count above 0, "select 1 …" or "select * …" for any row.
        /// </summary>
        public bool Exists(string sql)
        {
            DataTable table = Query_Table(sql);
            if (table.Rows.Count == 0 || table.Columns.Count == 0 || table.Rows[0][0] is DBNull)
                return false;
            object first = table.Rows[0][0];
            return !(first is long || first is int || first is double) || Convert.ToDouble(first) != 0;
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

        /// <summary>Runs the statements in one transaction: all of them or none.</summary>
        public void ExecuteSqlTran(string[] sqls)
        {
            using (SQLiteConnection conn = Open())
            using (SQLiteTransaction tran = conn.BeginTransaction())
            {
                foreach (string sql in sqls)
                    using (SQLiteCommand cmd = Command(conn, sql, new object[0]))
                    {
                        cmd.Transaction = tran;
                        cmd.ExecuteNonQuery();
                    }
                tran.Commit();
            }
        }

        /// <summary>The database's tables as OleDb lists them: TABLE_NAME, TYPE ("TABLE").</summary>
        public DataTable GetTables()
        {
            return Query_Table("select name as TABLE_NAME, 'TABLE' as TYPE from sqlite_master where type='table' and name not like 'sqlite%'");
        }

        /// <summary>
        /// The table's columns as OleDb lists them: COLUMN_NAME, DATA_TYPE (the OleDbType of the
        /// declared type; text, which has no length here, is long text), COLUMN_SIZE, NUMERIC_SCALE.
        /// </summary>
        public DataTable GetColumns(string tableName)
        {
            DataTable columns = new DataTable();
            columns.Columns.Add("COLUMN_NAME");
            columns.Columns.Add("DATA_TYPE", typeof(int));
            columns.Columns.Add("COLUMN_SIZE", typeof(long));
            columns.Columns.Add("NUMERIC_SCALE", typeof(int));
            foreach (DataRow column in Query_Table("select name, type from pragma_table_info(@p0)", tableName).Rows)
            {
                string type = column["type"].ToString().ToUpperInvariant();
                Match size = Regex.Match(type, @"\((\d+)\s*(?:,\s*(\d+))?\)");
                columns.Rows.Add(column["name"], (int)OleDbTypeOf(type), size.Success ? long.Parse(size.Groups[1].Value) : 0L,
                    size.Groups[2].Success ? int.Parse(size.Groups[2].Value) : 0);
            }
            return columns;
        }

        private static OleDbType OleDbTypeOf(string type)
        {
            if (type.Contains("INT"))
                return OleDbType.Integer;
            if (type.Contains("REAL") || type.Contains("FLOA") || type.Contains("DOUB"))
                return OleDbType.Double;
            if (type.Contains("DEC") || type.Contains("NUMERIC"))
                return OleDbType.Numeric;
            if (type.Contains("DATE") || type.Contains("TIME"))
                return OleDbType.Date;
            if (type.Contains("BOOL") || type.Contains("BIT"))
                return OleDbType.Boolean;
            if (type.Contains("BLOB"))
                return OleDbType.LongVarBinary;
            return OleDbType.LongVarWChar;
        }

        /// <summary>Turns a project's packed database into the working database file at target.</summary>
        public void SaveAsACCDB(string source, string target)
        {
            File.Copy(LocalPath(source), LocalPath(target), true);
        }
    }
}
