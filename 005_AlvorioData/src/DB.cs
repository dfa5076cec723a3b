/*
 * Wraps one open database connection for Access (OleDb), Oracle, SQL Server or SQLite and runs raw
 * SQL text against it, returning a DataView, an int, a string or nothing. A constructor picks the
 * provider, opens the matching connection and stores it in one of four fields. Each public Execute
 * method first rewrites the SQL through CmdSwitch and then dispatches on DBProviderType to a
 * provider-specific internal helper that uses that same field. The connection stays open until
 * CloseConn is called, so the constructor must run before any query, and CloseConn should come
 * last.
 */
using System;
using System.Data;

namespace Alvorio.Data
{
    using System.Data.OleDb;
    using System.Data.OracleClient;
    using System.Data.SQLite;

    /// <summary>
    /// Holds at most one live connection, chosen by DBProviderType; the other three connection
    /// fields stay null.
    /// </summary>
    public class DB
    {
        /// <summary>
        /// Set and opened only when DBProviderType is Access2007; every Access helper and
        /// InsertBatch's Access branch reuse this one connection.
        /// </summary>
        private System.Data.OleDb.OleDbConnection _AccessClient;

        private System.Data.OracleClient.OracleConnection _OracleClient;

        private System.Data.SqlClient.SqlConnection _SQLServerClient;

        private System.Data.SQLite.SQLiteConnection _SQLiteClient;

        /// <summary>
        /// The text passed to whichever connection was opened; GetTableSchema_Oracle also reads it
        /// to build a second, separate Oracle connection.
        /// </summary>
        public string ConnectionString { get; set; }

        /// <summary>
        /// Drives every switch in the class; changing it after construction makes dispatch target a
        /// connection field that may still be null.
        /// </summary>
        public Alvorio.Data.ProviderType DBProviderType { get; set; }

        /// <summary>
        /// Leaves every connection field null and DBProviderType at its default, so queries only
        /// work after the object is set up some other way.
        /// </summary>
        public DB()
        {
        }

        /// <summary>
        /// Builds the connection string from a file path and password via
        /// Connection.GetConnectionString, then opens it at once, so a bad path or password throws
        /// from the constructor. The provider defaults to Sqlite.
        /// </summary>
        public DB(string _FilePath, string _PassWord, Alvorio.Data.ProviderType _ProviderType = Alvorio.Data.ProviderType.Sqlite)
        {
            this.ConnectionString = Connection.GetConnectionString(_FilePath, _PassWord, _ProviderType);
            this.DBProviderType = _ProviderType;
            // Only the field matching the provider is created and opened; a provider value outside
            // the four cases leaves all fields null.
            switch (this.DBProviderType)
            {
                case Alvorio.Data.ProviderType.Access2007:
                    this._AccessClient = new System.Data.OleDb.OleDbConnection(this.ConnectionString);
                    this._AccessClient.Open();
                    return;
                case Alvorio.Data.ProviderType.OracleClient:
                    this._OracleClient = new System.Data.OracleClient.OracleConnection(this.ConnectionString);
                    this._OracleClient.Open();
                    return;
                case Alvorio.Data.ProviderType.SqlClient:
                    this._SQLServerClient = new System.Data.SqlClient.SqlConnection(this.ConnectionString);
                    this._SQLServerClient.Open();
                    return;
                case Alvorio.Data.ProviderType.Sqlite:
                    this._SQLiteClient = new System.Data.SQLite.SQLiteConnection(this.ConnectionString);
                    this._SQLiteClient.Open();
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Same as the path-based constructor, but takes a ready connection string and opens it
        /// straight away.
        /// </summary>
        public DB(string _ConnectionString, Alvorio.Data.ProviderType _ProviderType = Alvorio.Data.ProviderType.Sqlite)
        {
            this.ConnectionString = _ConnectionString;
            this.DBProviderType = _ProviderType;
            switch (this.DBProviderType)
            {
                case Alvorio.Data.ProviderType.Access2007:
                    this._AccessClient = new System.Data.OleDb.OleDbConnection(this.ConnectionString);
                    this._AccessClient.Open();
                    return;
                case Alvorio.Data.ProviderType.OracleClient:
                    this._OracleClient = new System.Data.OracleClient.OracleConnection(this.ConnectionString);
                    this._OracleClient.Open();
                    return;
                case Alvorio.Data.ProviderType.SqlClient:
                    this._SQLServerClient = new System.Data.SqlClient.SqlConnection(this.ConnectionString);
                    this._SQLServerClient.Open();
                    return;
                case Alvorio.Data.ProviderType.Sqlite:
                    this._SQLiteClient = new System.Data.SQLite.SQLiteConnection(this.ConnectionString);
                    this._SQLiteClient.Open();
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Closes whichever connection the provider selects. Any exception is swallowed, including
        /// the one from calling Close on a null field after the parameterless constructor, so this
        /// call does not report failures.
        /// </summary>
        public void CloseConn()
        {
            try
            {
                switch (this.DBProviderType)
                {
                    case Alvorio.Data.ProviderType.Access2007:
                        this._AccessClient.Close();
                        break;
                    case Alvorio.Data.ProviderType.OracleClient:
                        this._OracleClient.Close();
                        break;
                    case Alvorio.Data.ProviderType.SqlClient:
                        this._SQLServerClient.Close();
                        break;
                    case Alvorio.Data.ProviderType.Sqlite:
                        this._SQLiteClient.Close();
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs a statement on the Access connection and returns the affected-row count. An
        /// OleDbException is rethrown as a plain Exception that carries only its message, so
        /// callers cannot catch the OleDb type.
        /// </summary>
        internal int AccessExecuteNonQuery(string strSql)
        {
            int num;
            using (System.Data.OleDb.OleDbCommand oleDbCommand = new System.Data.OleDb.OleDbCommand(strSql, this._AccessClient))
            {
                try
                {
                    num = oleDbCommand.ExecuteNonQuery();
                }
                catch (System.Data.OleDb.OleDbException oleDbException)
                {
                    throw new Exception(oleDbException.Message);
                }
            }
            return num;
        }

        /// <summary>
        /// Fills a new DataTable from the Oracle connection and returns its default view; errors
        /// propagate unchanged.
        /// </summary>
        internal System.Data.DataView OracleExecuteDataView(string strSql)
        {
            System.Data.OracleClient.OracleDataAdapter oracleDataAdapter = new System.Data.OracleClient.OracleDataAdapter(strSql, this._OracleClient);
            System.Data.DataTable dataTable = new System.Data.DataTable("?be");
            oracleDataAdapter.Fill(dataTable);
            return dataTable.DefaultView;
        }

        /// <summary>
        /// Fills a DataSet under the table name "DataTable1" and returns the view of its first
        /// table; OleDb errors become plain Exceptions holding only the message.
        /// </summary>
        internal System.Data.DataView AccessExecuteDataView(string strSql)
        {
            System.Data.DataSet dataSet = new System.Data.DataSet();
            try
            {
                System.Data.OleDb.OleDbDataAdapter oleDbDataAdapter = new System.Data.OleDb.OleDbDataAdapter(strSql, this._AccessClient);
                oleDbDataAdapter.Fill(dataSet, "DataTable1");
            }
            catch (System.Data.OleDb.OleDbException oleDbException)
            {
                throw new Exception(oleDbException.Message);
            }
            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Returns the first column of the first row as an int. A DBNull result becomes 0, and so
        /// does an empty result, because ExecuteScalar then returns null and Convert.ToInt32(null)
        /// is 0; a non-numeric value throws from Convert.
        /// </summary>
        internal int AccessExecuteToInt(string strSql)
        {
            int num;
            try
            {
                object obj = new System.Data.OleDb.OleDbCommand(strSql, this._AccessClient).ExecuteScalar();
                num = obj == DBNull.Value ? 0 : Convert.ToInt32(obj);
            }
            catch (System.Data.OleDb.OleDbException oleDbException)
            {
                throw new Exception(oleDbException.Message);
            }
            return num;
        }


        /// <summary>
        /// Same scalar-to-int rule as the Access version (DBNull or no rows give 0), but Oracle
        /// errors are not wrapped.
        /// </summary>
        internal int OracleExecuteToInt(string strSql)
        {
            object obj = new System.Data.OracleClient.OracleCommand(strSql, this._OracleClient).ExecuteScalar();
            return obj == DBNull.Value ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Convert.ToString turns both a null (no rows) and a DBNull scalar into an empty string.
        /// </summary>
        internal string OracleExecuteToString(string strSql)
        {
            return Convert.ToString(new System.Data.OracleClient.OracleCommand(strSql, this._OracleClient).ExecuteScalar());
        }

        /// <summary>
        /// Scalar as string, with empty string for no rows or DBNull; OleDb errors are rethrown as
        /// plain Exceptions.
        /// </summary>
        internal string AccessExecuteToString(string strSql)
        {
            string result;
            try
            {
                result = Convert.ToString(new System.Data.OleDb.OleDbCommand(strSql, this._AccessClient).ExecuteScalar());
            }
            catch (System.Data.OleDb.OleDbException oleDbException)
            {
                throw new Exception(oleDbException.Message);
            }
            return result;
        }

        /// <summary>
        /// Runs a statement on the Oracle connection, enlisting it in the given transaction only
        /// when one is passed; with null it runs on its own. A passed transaction has to belong to
        /// this same connection.
        /// </summary>
        internal void OracleExecuteInTransaction(string strSql, System.Data.OracleClient.OracleTransaction transaction)
        {
            System.Data.OracleClient.OracleCommand oracleCommand = new System.Data.OracleClient.OracleCommand();
            oracleCommand.Connection = this._OracleClient;
            oracleCommand.CommandText = strSql;
            if (transaction != null)
            {
                oracleCommand.Transaction = transaction;
            }
            oracleCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// SQL Server counterpart of OracleExecuteInTransaction: null means no transaction,
        /// otherwise the transaction must come from _SQLServerClient.
        /// </summary>
        internal void SqlExecuteInTransaction(string strSql, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlCommand sqlCommand = new System.Data.SqlClient.SqlCommand();
            sqlCommand.Connection = this._SQLServerClient;
            sqlCommand.CommandText = strSql;
            if (transaction != null)
            {
                sqlCommand.Transaction = transaction;
            }
            sqlCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Sets a 600-second command timeout before filling, so long SQL Server reads are allowed
        /// ten minutes instead of the provider default.
        /// </summary>
        internal System.Data.DataView SqlExecuteDataView(string strSql)
        {
            System.Data.SqlClient.SqlDataAdapter sqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter(strSql, this._SQLServerClient);
            sqlDataAdapter.SelectCommand.CommandTimeout = 600;
            System.Data.DataTable dataTable = new System.Data.DataTable();
            sqlDataAdapter.Fill(dataTable);
            return dataTable.DefaultView;
        }

        /// <summary>
        /// First column of the first row as an int; DBNull or an empty result yields 0.
        /// </summary>
        internal int SqlExecuteToInt(string strSql)
        {
            object obj = new System.Data.SqlClient.SqlCommand(strSql, this._SQLServerClient).ExecuteScalar();
            return obj == DBNull.Value ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Scalar as string; null or DBNull gives an empty string.
        /// </summary>
        internal string SqlExecuteToString(string strSql)
        {
            return Convert.ToString(new System.Data.SqlClient.SqlCommand(strSql, this._SQLServerClient).ExecuteScalar());
        }

        /// <summary>
        /// SQLite counterpart of the transaction helpers: the statement joins the transaction only
        /// when it is non-null.
        /// </summary>
        internal void SQLiteExecuteInTransaction(string strSql, System.Data.SQLite.SQLiteTransaction transaction)
        {
            System.Data.SQLite.SQLiteCommand sQLiteCommand = new System.Data.SQLite.SQLiteCommand();
            sQLiteCommand.Connection = this._SQLiteClient;
            sQLiteCommand.CommandText = strSql;
            if (transaction != null)
            {
                sQLiteCommand.Transaction = transaction;
            }
            sQLiteCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Uses the same 600-second timeout as the SQL Server reader before filling a fresh
        /// DataTable.
        /// </summary>
        internal System.Data.DataView SQLiteExecuteDataView(string strSql)
        {
            System.Data.SQLite.SQLiteDataAdapter sQLiteDataAdapter = new System.Data.SQLite.SQLiteDataAdapter(strSql, this._SQLiteClient);
            sQLiteDataAdapter.SelectCommand.CommandTimeout = 600;
            System.Data.DataTable dataTable = new System.Data.DataTable();
            sQLiteDataAdapter.Fill(dataTable);
            return dataTable.DefaultView;
        }

        /// <summary>
        /// SQLite scalar as int, with 0 for DBNull or no rows.
        /// </summary>
        internal int SQLiteExecuteToInt(string strSql)
        {
            object obj = new System.Data.SQLite.SQLiteCommand(strSql, this._SQLiteClient).ExecuteScalar();
            return obj == DBNull.Value ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// SQLite scalar as string, with an empty string for null or DBNull.
        /// </summary>
        internal string SQLiteExecuteToString(string strSql)
        {
            return Convert.ToString(new System.Data.SQLite.SQLiteCommand(strSql, this._SQLiteClient).ExecuteScalar());
        }

        /// <summary>
        /// Rewrites the SQL for the provider's dialect, then routes it to that provider's reader;
        /// an unknown provider returns null without running anything.
        /// </summary>
        public System.Data.DataView ExecuteDataView(string strSql)
        {
            strSql = this.CmdSwitch(strSql);
            switch (this.DBProviderType)
            {
                case Alvorio.Data.ProviderType.Access2007:
                    return this.AccessExecuteDataView(strSql);
                case Alvorio.Data.ProviderType.OracleClient:
                    return this.OracleExecuteDataView(strSql);
                case Alvorio.Data.ProviderType.SqlClient:
                    return this.SqlExecuteDataView(strSql);
                case Alvorio.Data.ProviderType.Sqlite:
                    return this.SQLiteExecuteDataView(strSql);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Same rewrite-then-dispatch pattern; an unknown provider returns 0, which callers cannot
        /// tell apart from a DBNull or empty result.
        /// </summary>
        public int ExecuteToInt(string strSql)
        {
            strSql = this.CmdSwitch(strSql);
            switch (this.DBProviderType)
            {
                case Alvorio.Data.ProviderType.Access2007:
                    return this.AccessExecuteToInt(strSql);
                case Alvorio.Data.ProviderType.OracleClient:
                    return this.OracleExecuteToInt(strSql);
                case Alvorio.Data.ProviderType.SqlClient:
                    return this.SqlExecuteToInt(strSql);
                case Alvorio.Data.ProviderType.Sqlite:
                    return this.SQLiteExecuteToInt(strSql);
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Rewrite-then-dispatch for scalar text; an unknown provider returns null, whereas the
        /// known providers return an empty string for a missing value.
        /// </summary>
        public string ExecuteToString(string strSql)
        {
            strSql = this.CmdSwitch(strSql);
            switch (this.DBProviderType)
            {
                case Alvorio.Data.ProviderType.Access2007:
                    return this.AccessExecuteToString(strSql);
                case Alvorio.Data.ProviderType.OracleClient:
                    return this.OracleExecuteToString(strSql);
                case Alvorio.Data.ProviderType.SqlClient:
                    return this.SqlExecuteToString(strSql);
                case Alvorio.Data.ProviderType.Sqlite:
                    return this.SQLiteExecuteToString(strSql);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Runs a statement with no result. Only the Access path goes through a helper, and so only
        /// Access errors are re-wrapped; the other providers build a command inline and let their
        /// own exceptions through.
        /// </summary>
        public void ExecuteNonQuery(string strSql)
        {
            strSql = this.CmdSwitch(strSql);
            switch (this.DBProviderType)
            {
                case Alvorio.Data.ProviderType.Access2007:
                    this.AccessExecuteNonQuery(strSql);
                    return;
                case Alvorio.Data.ProviderType.OracleClient:
                    new System.Data.OracleClient.OracleCommand(strSql, this._OracleClient).ExecuteNonQuery();
                    return;
                case Alvorio.Data.ProviderType.SqlClient:
                    new System.Data.SqlClient.SqlCommand(strSql, this._SQLServerClient).ExecuteNonQuery();
                    return;
                case Alvorio.Data.ProviderType.Sqlite:
                    new System.Data.SQLite.SQLiteCommand(strSql, this._SQLiteClient).ExecuteNonQuery();
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// The "where 1&lt;&gt;1" filter matches no rows, so the fill returns only column metadata.
        /// It always uses the SQL Server connection and skips CmdSwitch.
        /// </summary>
        public System.Data.DataView GetTableSchema_SQL(string strTableName)
        {
            string cmdText = "select * from " + strTableName + " where 1<>1";
            return this.SqlExecuteDataView(cmdText);
        }

        public System.Data.DataView GetTableSchema_Sybase(string strTableName)
        {
            return null;
        }

        /// <summary>
        /// The restriction array follows the OleDb Columns order (catalog, schema, table, column);
        /// only the table slot is set, so all columns of that table come back.
        /// </summary>
        public System.Data.DataView GetTableSchema_Access(string strTableName)
        {
            System.Data.DataTable oleDbSchemaTable = this._AccessClient.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Columns, new object[]
			{
				null,
				null,
				strTableName,
				null
			});
            return oleDbSchemaTable.DefaultView;
        }

        /// <summary>
        /// Builds the all_tab_columns query from whichever filters are non-empty. For example, an
        /// empty login and table "EMP" give "select * from all_tab_columns where table_name
        /// =:table_name ". Both values are bound as parameters instead of being spliced into the
        /// text.
        /// </summary>
        public System.Data.DataView GetTableSchema_Oracle(string strLoginID, string strTableName)
        {
            string text = "select * from all_tab_columns";
            // A null login is not equal to "", so it still adds the owner filter, and the "?? ''"
            // below then binds an empty string.
            if (strLoginID != "")
            {
                text = text + " where owner=:owner";
            }
            if (strTableName != "")
            {
                text = text + (strLoginID != "" ? " and" : " where") + " table_name =:table_name ";
            }
            // Uses a separate Oracle connection built from ConnectionString rather than
            // _OracleClient. The adapter's Fill opens and closes it itself, because it is passed
            // in closed.
            System.Data.OracleClient.OracleConnection selectConnection = new System.Data.OracleClient.OracleConnection(this.ConnectionString);
            System.Data.OracleClient.OracleDataAdapter oracleDataAdapter = new System.Data.OracleClient.OracleDataAdapter(text, selectConnection);
            if (strLoginID != "")
            {
                oracleDataAdapter.SelectCommand.Parameters.AddWithValue("owner", strLoginID ?? "");
            }
            if (strTableName != "")
            {
                oracleDataAdapter.SelectCommand.Parameters.AddWithValue("table_name", strTableName ?? "");
            }
            System.Data.DataTable dataTable = new System.Data.DataTable("TableName");
            oracleDataAdapter.Fill(dataTable);
            return dataTable.DefaultView;
        }

        public System.Data.DataView ListAllTables_SQL(string strConnctionString)
        {
            return this.SqlExecuteDataView("select * from sql_tables");
        }

        /// <summary>
        /// Lists every column of the visible tables, left-joined to their column comments, and
        /// leaves out columns named VERSION_MARK_. The strConnectionString argument does not affect
        /// the query, which runs on _OracleClient.
        /// </summary>
        public System.Data.DataView ListAllTables_Oracle(string strConnectionString, string OWNER)
        {
            string text = "select a.*,b.comments from ";
            // OWNER goes into the FROM clause as text, so it must first pass IsOracleIdentifier.
            // For example, "HR" produces "HR.all_tab_columns a", while "HR;x" throws
            // ArgumentException.
            if (OWNER != "")
            {
                if (!IsOracleIdentifier(OWNER))
                {
                    throw new ArgumentException("Invalid owner name.", "OWNER");
                }
                text = text + "  " + OWNER + ".all_tab_columns a ";
            }
            else
            {
                text += "  all_tab_columns a ";
            }
            text += "  left join   ";
            text += "  all_col_comments b on upper(a.owner)= upper(b.owner) and a.table_name=b.table_name and a.column_name= b.column_name  ";
            // The owner comparison is case-insensitive and uses a bound :owner parameter, added to
            // the adapter below under the same condition.
            if (OWNER != "")
            {
                text = text + "  and upper(a.owner)=upper(:owner) ";
            }
            text += "  where a.column_name !='VERSION_MARK_'  ";
            System.Data.OracleClient.OracleDataAdapter oracleDataAdapter = new System.Data.OracleClient.OracleDataAdapter(text, this._OracleClient);
            if (OWNER != "")
            {
                oracleDataAdapter.SelectCommand.Parameters.AddWithValue("owner", OWNER);
            }
            System.Data.DataTable dataTable = new System.Data.DataTable("?be");
            oracleDataAdapter.Fill(dataTable);
            return dataTable.DefaultView;
        }

        /// <summary>
        /// Accepts a leading ASCII letter followed by letters, digits, '_', '$' or '#'. For
        /// example, "HR_2" matches, while "1HR", "A.B" and null do not.
        /// </summary>
        private static bool IsOracleIdentifier(string name)
        {
            return name != null && System.Text.RegularExpressions.Regex.IsMatch(name, "^[A-Za-z][A-Za-z0-9_$#]*$");
        }

        /// <summary>
        /// Limits a query through Oracle's rownum. A topRows of 0 returns strSql unchanged; 10
        /// gives "select * from (q ) where rownum between 0 and 10". A negative count yields a
        /// filter that matches no rows.
        /// </summary>
        public string Generate_Top_Select_Oracle(string strSql, int topRows)
        {
            string result;
            if (topRows == 0)
            {
                result = strSql;
            }
            else
            {
                result = "select * from (" + strSql + " ) where rownum between 0 and " + topRows.ToString();
            }
            return result;
        }

        public void InsertBatch(string TableName, System.Data.DataTable datatable)
        {
            string text = "insert into " + TableName + "(";
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            System.Text.StringBuilder stringBuilder2 = new System.Text.StringBuilder();
            foreach (System.Data.DataColumn dataColumn in datatable.Columns)
            {
                string text2 = dataColumn.ColumnName;
                if (!(text2.ToLower() == "editdate"))
                {
                    if (text2.ToLower() == "version")
                    {
                        text2 = "Versions";
                    }
                    if (text2.ToLower() == "group")
                    {
                        text2 = "Groups";
                    }
                    if (text2.ToLower() == "user")
                    {
                        text2 = "Users";
                    }
                    stringBuilder.Append(text2 + ",");
                    // The placeholder keeps the original column name, while the target column may
                    // have been renamed above. Parameters are added later in this same column
                    // order, skipping editdate the same way.
                    stringBuilder2.Append("@" + dataColumn.ColumnName + ",");
                }
            }
            // TrimEnd removes the trailing comma from each list. A table whose only column is
            // editdate yields empty lists, giving "insert into T() values ()".
            text = text + stringBuilder.ToString().TrimEnd(new char[]
			{
				','
			}) + ") values (" + stringBuilder2.ToString().TrimEnd(new char[]
			{
				','
			}) + ")";
            string cmdText = "";
            cmdText = text;
            // Access runs one command per row without a transaction, so rows inserted before a
            // failure stay in the table. OleDb binds parameters by position, so the order in which
            // they are added must match the placeholder order.
            if (this.DBProviderType == Alvorio.Data.ProviderType.Access2007)
            {
                foreach (System.Data.DataRow dataRow in datatable.Rows)
                {
                    System.Data.OleDb.OleDbCommand oleDbCommand = new System.Data.OleDb.OleDbCommand(cmdText, this._AccessClient);
                    oleDbCommand.CommandText = cmdText;
                    foreach (System.Data.DataColumn dataColumn2 in datatable.Columns)
                    {
                        if (!(dataColumn2.ColumnName.ToLower() == "editdate"))
                        {
                            oleDbCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter(dataColumn2.ColumnName, dataRow[dataColumn2]));
                        }
                    }
                    oleDbCommand.ExecuteNonQuery();
                }
            }
            else if (this.DBProviderType != Alvorio.Data.ProviderType.OracleClient)
            {
                if (this.DBProviderType != Alvorio.Data.ProviderType.SqlClient)
                {
                    if (this.DBProviderType == Alvorio.Data.ProviderType.Sqlite)
                    {
                        // SQLite runs all rows inside one transaction committed after the loop. An
                        // exception before Commit leaves the using block, whose disposal rolls
                        // back the uncommitted transaction.
                        using (System.Data.SQLite.SQLiteTransaction sQLiteTransaction = this._SQLiteClient.BeginTransaction())
                        {
                            System.Data.SQLite.SQLiteCommand sQLiteCommand = new System.Data.SQLite.SQLiteCommand();
                            sQLiteCommand.Connection = this._SQLiteClient;
                            sQLiteCommand.CommandText = cmdText;
                            sQLiteCommand.Transaction = sQLiteTransaction;
                            foreach (System.Data.DataRow dataRow2 in datatable.Rows)
                            {
                                foreach (System.Data.DataColumn dataColumn3 in datatable.Columns)
                                {
                                    if (!(dataColumn3.ColumnName.ToLower() == "editdate"))
                                    {
                                        sQLiteCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter(dataColumn3.ColumnName, dataRow2[dataColumn3]));
                                    }
                                }
                                sQLiteCommand.ExecuteNonQuery();
                            }
                            sQLiteTransaction.Commit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example,
        /// "O'Brien" becomes "O''Brien". A null argument throws.
        /// </summary>
        public string SQL_Encode(string strParam)
        {
            return strParam.Replace("'", "''");
        }

        /// <summary>
        /// Rewrites SQL Server-style convert calls into the target dialect using case-sensitive
        /// text replacement, so "CONVERT(int" or "GETDATE()" are left untouched. SQL Server and
        /// Oracle text passes through unchanged.
        /// </summary>
        public string CmdSwitch(string strsql)
        {
            switch (this.DBProviderType)
            {
                case Alvorio.Data.ProviderType.Access2007:
                    // For Access, varchar becomes char and getdate() becomes NOW(); the int, cint
                    // and float conversions are mapped to long and single in the next lines.
                    strsql = strsql.Replace("convert(varchar", "convert(char").Replace("getdate()", "NOW()");
                    strsql = strsql.Replace("convert(int", "convert(long").Replace("convert(cint", "convert(long");
                    strsql = strsql.Replace("convert(float", "convert(single");
                    break;
                case Alvorio.Data.ProviderType.Sqlite:
                    // Turns date-style varchar converts into substr. "convert(varchar(20), d,
                    // 120)" becomes "substr(d,1,10)" and "convert(varchar(7),d)" becomes
                    // "substr(d,1,7)", while length 8 also maps to 10. The argument may not
                    // contain commas or parentheses, so a nested expression is not rewritten. This
                    // runs before the plain replacements below.
                    strsql = System.Text.RegularExpressions.Regex.Replace(strsql, @"convert\(varchar\((20|7|8)\),\s*([^,()]+?)\s*(,\s*\d+\s*)?\)", m => "substr(" + m.Groups[2].Value + ",1," + (m.Groups[1].Value == "7" ? "7" : "10") + ")");
                    // Remaining int and cint converts become integer, and float or money converts
                    // become REAL, as names SQLite's type affinity accepts.
                    strsql = strsql.Replace("convert(int", "convert(integer").Replace("convert(cint", "convert(integer");
                    strsql = strsql.Replace("convert(float", "convert(REAL").Replace("convert(money", "convert(REAL");
                    break;
            }
            return strsql;
        }
    }
}
