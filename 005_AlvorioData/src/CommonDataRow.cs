/*
 * Represents one row of a database table addressed by a single key field, and writes caller edits
 * back with parameterized insert, update and delete statements. Construction builds a connection
 * string and provider alias, then ReLoadFields fills m_AllFields with the table's columns and,
 * when the key has a value, that row's values. Writes through the indexer or R_KeyField go through
 * UpdateValue into m_EditedFields, and Insert and Update walk that set twice: once for SQL text
 * and once for parameters. SQL text varies by ProviderType. On Oracle, fields flagged with
 * SetClobField are left out of the main statement and written afterwards by SetOracleClobValue.
 */
using Alvorio.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OracleClient;
using System.Runtime.CompilerServices;
using System.Text;

namespace Alvorio.Data
{
    [Serializable]
    public class CommonDataRow
    {
        /// <summary>
        /// Every column of the table, keyed case-insensitively by column name, holding the last
        /// loaded or assigned value. Each ReLoadFields call replaces it with new DataField objects,
        /// so ClobField flags set by SetClobField before a reload are not copied over.
        /// </summary>
        private Dictionary<string, DataField> m_AllFields;

        /// <summary>
        /// Only the fields assigned through UpdateValue, each held as its own DataField copy
        /// separate from the m_AllFields entry. Nothing in this class clears it, so after a
        /// successful save a later Insert or Update sends every earlier edit again.
        /// </summary>
        private Dictionary<string, DataField> m_EditedFields;

        /// <summary>
        /// Also passed as-is to OracleConnection by SetOracleClobValue, so on Oracle it must be in
        /// a format that class accepts.
        /// </summary>
        private string m_ConnectionString;

        /// <summary>
        /// Passed with the connection string to DatabaseFactory.CreateDatabase wherever a method
        /// builds its own Database.
        /// </summary>
        private string m_ProviderAlias;

        private ProviderType m_DBProiderType;

        /// <summary>
        /// The key column. A null FieldValue makes ReLoadFields load only the column list. After an
        /// auto-increment Insert it holds the generated id.
        /// </summary>
        private DataField m_KeyField;

        private string m_TableName;

        /// <summary>
        /// True only when the last reload found a matching row and copied its values.
        /// </summary>
        private bool m_HasFilled;

        /// <summary>
        /// When set, Insert, Update and Delete run their main statement inside it. ReLoadFields and
        /// the Oracle CLOB update do not use it.
        /// </summary>
        private IDbTransaction m_trans;

        /// <summary>
        /// Database passed to the constructor, or created on first use by Insert and then reused.
        /// Delete, Update, CheckValueIsExists and WriteLog each create their own Database instead.
        /// </summary>
        private Database DB;

        /// <summary>
        /// Connection used only by Insert, which opens it when it is closed and closes it only in
        /// that case, so a connection the caller opened stays open.
        /// </summary>
        private DbConnection conn;

        /// <summary>
        /// Returns the live dictionary. Values changed through it skip m_EditedFields, so Insert
        /// and Update do not send them.
        /// </summary>
        public Dictionary<string, DataField> R_AllFields => m_AllFields;

        public string ConnectionString
        {
            get
            {
                return m_ConnectionString;
            }
            set
            {
                m_ConnectionString = value;
            }
        }

        public ProviderType DBProviderType
        {
            get
            {
                return m_DBProiderType;
            }
            set
            {
                m_DBProiderType = value;
            }
        }

        public DataField R_KeyField
        {
            get
            {
                return m_KeyField;
            }
            set
            {
                // The new key field replaces the old one first, so UpdateValue records the value
                // under the new key's name. Nothing is recorded if that column is not in
                // m_AllFields.
                m_KeyField = value;
                UpdateValue(m_KeyField.FieldName, value.FieldValue);
            }
        }

        public string R_TableName
        {
            get
            {
                return m_TableName;
            }
            set
            {
                m_TableName = value;
            }
        }

        public bool R_HasFilled => m_HasFilled;

        public IDbTransaction Trans
        {
            get
            {
                return m_trans;
            }
            set
            {
                m_trans = value;
            }
        }

        /// <summary>
        /// Reads the key column from m_KeyField when its value is non-null, for example after an
        /// auto-increment Insert; otherwise it reads m_AllFields. Unknown names return null. The
        /// key-name test is an exact, case-sensitive match, unlike the dictionary lookup.
        /// </summary>
        public object this[string FieldName]
        {
            get
            {
                if (FieldName == m_KeyField.FieldName && m_KeyField.FieldValue != null)
                {
                    return m_KeyField.FieldValue;
                }
                if (m_AllFields.ContainsKey(FieldName))
                {
                    return m_AllFields[FieldName].FieldValue;
                }
                return null;
            }
            set
            {
                // Records the edit first, then mirrors it into m_KeyField when the name exactly
                // matches the key, so the key parameter in later statements uses the new value.
                UpdateValue(FieldName, value);
                if (FieldName == m_KeyField.FieldName)
                {
                    m_KeyField.FieldValue = value;
                }
            }
        }

        /// <summary>
        /// Order matters here. The connection string, provider alias and provider type must be set
        /// before ReLoadFields queries the table. m_EditedFields is created afterwards, so a new
        /// row starts with no edits. The db and conn arguments are kept for Insert and also used
        /// for the first load.
        /// </summary>
        public CommonDataRow(string strTableName, DataField dfKeyField, string filePath, string passWord, ProviderType providerType, Database db = null, DbConnection conn = null)
        {
            DB = db;
            this.conn = conn;
            m_TableName = strTableName;
            m_KeyField = dfKeyField;
            m_ConnectionString = Connection.GetConnectionString(filePath, passWord, providerType);
            m_ProviderAlias = Connection.GetDBProviderFactory(providerType);
            DBProviderType = providerType;
            m_HasFilled = false;
            ReLoadFields(db, conn);
            m_EditedFields = new Dictionary<string, DataField>(StringComparer.CurrentCultureIgnoreCase);
        }

        public CommonDataRow(string strTableName, string KeyFieldName, bool blnIntKeyField, string filePath, string passWord, ProviderType providerType, Database db = null, DbConnection conn = null)
            : this(strTableName, new DataField(KeyFieldName, blnIntKeyField ? typeof(int) : typeof(string), blnIntKeyField), filePath, passWord, providerType, db, conn)
        {
        }

        /// <summary>
        /// Supplying an int key value makes the constructor load that row's values.
        /// </summary>
        public CommonDataRow(string strTableName, string KeyFieldName, int KeyFieldValue, string filePath, string passWord, ProviderType providerType, Database db = null, DbConnection conn = null)
            : this(strTableName, new DataField(KeyFieldName, typeof(int), (object)KeyFieldValue), filePath, passWord, providerType, db, conn)
        {
        }

        /// <summary>
        /// Supplying a string key value makes the constructor load that row's values. A null string
        /// still leaves the key unset.
        /// </summary>
        public CommonDataRow(string strTableName, string KeyFieldName, string KeyFieldValue, string filePath, string passWord, ProviderType providerType, Database db = null, DbConnection conn = null)
            : this(strTableName, new DataField(KeyFieldName, typeof(string), (object)KeyFieldValue), filePath, passWord, providerType, db, conn)
        {
        }

        /// <summary>
        /// Marks a column as CLOB. The key column and unknown names are ignored. The flag only
        /// matters when the provider factory is Oracle's, through isClobNullOracle and
        /// SetOracleClobValue. It is lost on the next reload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetClobField(string FieldName, bool blnClob)
        {
            if (m_AllFields.ContainsKey(FieldName) && FieldName != m_KeyField.FieldName)
            {
                m_AllFields[FieldName].ClobField = blnClob;
            }
        }

        /// <summary>
        /// Reloads the columns and, when the key has a value, the row, using a new Database and
        /// connection rather than the stored ones. Pending edits in m_EditedFields are kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Init()
        {
            ReLoadFields(null, null);
        }

        /// <summary>
        /// Builds one insert from the edited fields plus, in some cases, the key. It runs on the
        /// stored connection, reads back an auto-increment key where the provider supports it, then
        /// writes Oracle CLOBs separately. WriteLog throws on failure, so errors reach the caller
        /// as exceptions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool Insert()
        {
            bool result = true;
            StringBuilder stringBuilder = new StringBuilder();
            StringBuilder stringBuilder2 = new StringBuilder();
            // The Database and connection created here are cached in the fields and reused by
            // later Insert calls.
            if (DB == null)
            {
                DB = DatabaseFactory.CreateDatabase(m_ConnectionString, m_ProviderAlias);
            }
            if (conn == null)
            {
                conn = DB.CreateConnection();
            }
            string text = "insert  into " + m_TableName + " (";
            // First pass builds the column list and the matching placeholder list. It skips names
            // missing from m_AllFields and Oracle CLOB fields; the parameter pass below must use
            // the same filter.
            foreach (KeyValuePair<string, DataField> item in m_EditedFields)
            {
                if (m_AllFields.ContainsKey(item.Key) && !isClobNullOracle(DB, item.Value))
                {
                    string text2 = item.Value.FieldName;
                    // Access gets brackets around the column names date, name and user, while the
                    // placeholder keeps the raw name. For example, field "Name" becomes column
                    // "[name]" with placeholder "@Name".
                    if (DBProviderType == ProviderType.Access2007)
                    {
                        if (text2.ToLower() == "date")
                        {
                            text2 = "[date]";
                        }
                        if (text2.ToLower() == "name")
                        {
                            text2 = "[name]";
                        }
                        if (text2.ToLower() == "user")
                        {
                            text2 = "[user]";
                        }
                    }
                    stringBuilder.Append(text2 + ",");
                    stringBuilder2.Append("@" + item.Value.FieldName + ",");
                }
            }
            // The key is added when it was not edited and is either not auto-increment or the
            // factory is SQL Server's. No comma is appended, so it must come last. For example,
            // edited Name and Age with key Id give "Name,Age,Id" and "@Name,@Age,@Id".
            if (!m_EditedFields.ContainsKey(m_KeyField.FieldName))
            {
                if (!m_KeyField.AutoIncrement || DB.DbProviderFactory.ToString() == "System.Data.SqlClient.SqlClientFactory")
                {
                    stringBuilder.Append(m_KeyField.FieldName);
                    stringBuilder2.Append("@" + m_KeyField.FieldName);
                }
            }
            // trimEnd removes the trailing comma left when the key was not appended. For example,
            // "Name,Age," becomes "Name,Age".
            text = text + trimEnd(stringBuilder.ToString(), ",") + ") values (" + trimEnd(stringBuilder2.ToString(), ",") + ");";
            switch (DBProviderType)
            {
                case ProviderType.SqlClient:
                    if (m_KeyField.AutoIncrement)
                    {
                        // The same batch copies @@IDENTITY into the key placeholder. That
                        // placeholder is bound below as an Int32 output parameter and read back
                        // after execution.
                        text = text + "select @" + m_KeyField.FieldName + "=@@IDENTITY; ";
                    }
                    break;
                case ProviderType.OracleClient:
                    if (m_KeyField.AutoIncrement)
                    {
                        // On Oracle with an auto-increment key, the command text becomes a trigger
                        // definition. The trigger name uses the upper-cased table name, and the
                        // sequence name uses S_ plus the table name as given. The body holds the
                        // sequence select followed by the insert and closes with "end;".
                        string value = "create or replace trigger TG_" + m_TableName.ToUpper() + "_INSERT\n";
                        value = value + "before insert on " + m_TableName.ToUpper() + "  referencing old as Old new as New for each row\n";
                        value += "begin\n";
                        value = value + "select S_" + m_TableName + ".nextval into :new." + m_KeyField.FieldName + " from dual;\n";
                        text = value + text + "end;";
                    }
                    break;
            }
            string text3 = "";
            switch (DBProviderType)
            {
                case ProviderType.OracleClient:
                    // Every '@' in the whole text becomes ':', Oracle's placeholder prefix.
                    text3 = text.Replace('@', ':');
                    break;
                case ProviderType.SqlClient:
                    text3 = text;
                    break;
                case ProviderType.Access2007:
                    text3 = text;
                    break;
                case ProviderType.Sqlite:
                    text3 = text;
                    break;
            }
            // The command comes from the stored connection, while parameters and execution go
            // through DB.
            DbCommand dbCommand = conn.CreateCommand();
            dbCommand.CommandText = text3;
            bool flag = false;
            foreach (KeyValuePair<string, DataField> item2 in m_EditedFields)
            {
                if (m_AllFields.ContainsKey(item2.Key) && !isClobNullOracle(DB, item2.Value))
                {
                    DbType dbType = DataTypeConverter.GetDbType(item2.Value.FieldType);
                    switch (DBProviderType)
                    {
                        case ProviderType.OracleClient:
                            // This changes the edited copy in place: on Oracle, null and empty
                            // strings become DBNull; on other providers, only null does. The
                            // m_AllFields entry keeps its original value, so the indexer still
                            // returns null or "".
                            if (item2.Value.FieldValue == null || Convert.ToString(item2.Value.FieldValue) == "")
                            {
                                item2.Value.FieldValue = DBNull.Value;
                            }
                            break;
                        default:
                            if (item2.Value.FieldValue == null)
                            {
                                item2.Value.FieldValue = DBNull.Value;
                            }
                            break;
                    }
                    DB.AddInParameter(dbCommand, item2.Value.FieldName, dbType, item2.Value.FieldValue);
                }
            }
            // A key parameter is added only when the key was appended as a column and is not
            // auto-increment. For an auto-increment key on SQL Server, the output parameter added
            // below binds the key placeholder instead.
            if (!m_EditedFields.ContainsKey(m_KeyField.FieldName) && !m_KeyField.AutoIncrement)
            {
                if (DB.DbProviderFactory.ToString() == "System.Data.SqlClient.SqlClientFactory")
                {
                    // On the SQL Server factory, an empty-string key also becomes DBNull;
                    // elsewhere, only null does.
                    if (m_KeyField.FieldValue == null || Convert.ToString(m_KeyField.FieldValue) == "")
                    {
                        m_KeyField.FieldValue = DBNull.Value;
                    }
                }
                else if (m_KeyField.FieldValue == null)
                {
                    m_KeyField.FieldValue = DBNull.Value;
                }
                DB.AddInParameter(dbCommand, m_KeyField.FieldName, DataTypeConverter.GetDbType(m_KeyField.FieldType), m_KeyField.FieldValue);
            }
            if (m_KeyField.AutoIncrement && (DBProviderType == ProviderType.SqlClient || DBProviderType == ProviderType.OracleClient))
            {
                // The output parameter starts at 0 and receives the generated key after execution.
                DB.AddOutParameter(dbCommand, m_KeyField.FieldName, DbType.Int32, 0);
            }
            try
            {
                // flag records whether this method opened the connection, so the finally block
                // closes only a connection it opened itself.
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                    flag = true;
                }
                if (m_trans != null)
                {
                    DB.ExecuteNonQuery(dbCommand, (DbTransaction)m_trans);
                }
                else
                {
                    DB.ExecuteNonQuery(dbCommand);
                }
                // The generated key is stored in both m_KeyField and m_AllFields, so the indexer
                // and later Update or Delete calls see it. Convert.ToInt32 accepts the provider's
                // numeric type.
                if (m_KeyField.AutoIncrement && (DBProviderType == ProviderType.SqlClient || DBProviderType == ProviderType.OracleClient))
                {
                    m_KeyField.FieldValue = Convert.ToInt32(DB.GetParameterValue(dbCommand, m_KeyField.FieldName));
                    m_AllFields[m_KeyField.FieldName].FieldValue = m_KeyField.FieldValue;
                }
                if (m_KeyField.AutoIncrement && DBProviderType == ProviderType.Access2007)
                {
                    // Access reads the new id with a separate SELECT @@IDENTITY. The cast requires
                    // the scalar to be a boxed Int32.
                    DbCommand sqlStringCommand = DB.GetSqlStringCommand("SELECT @@IDENTITY");
                    int num = (int)DB.ExecuteScalar(sqlStringCommand);
                    m_KeyField.FieldValue = num;
                    m_AllFields[m_KeyField.FieldName].FieldValue = m_KeyField.FieldValue;
                }
            }
            catch (Exception ex)
            {
                // WriteLog always throws, so the exception propagates after the finally block has
                // closed a connection opened here.
                result = false;
                WriteLog(text3, dbCommand.Parameters, ex);
            }
            finally
            {
                if (flag)
                {
                    conn.Close();
                }
            }
            // Reached only after success. The CLOB update uses its own connection outside m_trans
            // and matches the row by the key value now held in m_KeyField.
            if (DB.DbProviderFactory.ToString() == "System.Data.OracleClient.OracleClientFactory")
            {
                SetOracleClobValue();
            }
            return result;
        }

        /// <summary>
        /// Deletes rows whose key column equals the current key value, using a new Database each
        /// call rather than the stored DB or conn. The object's fields and m_HasFilled are left
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool Delete()
        {
            bool result = true;
            Database database = DatabaseFactory.CreateDatabase(m_ConnectionString, m_ProviderAlias);
            // For example, table T with key Id gives "delete from T where Id=@Id", rewritten to
            // ":Id" on Oracle.
            string commandText = "delete from " + m_TableName + " where " + m_KeyField.FieldName + "=@" + m_KeyField.FieldName;
            switch (DBProviderType)
            {
                case ProviderType.OracleClient:
                    commandText = commandText.Replace("@", ":");
                    break;
            }
            DbCommand sqlStringCommand = database.GetSqlStringCommand(commandText);
            database.AddInParameter(sqlStringCommand, m_KeyField.FieldName, DataTypeConverter.GetDbType(m_KeyField.FieldType), m_KeyField.FieldValue);
            try
            {
                if (m_trans != null)
                {
                    database.ExecuteNonQuery(sqlStringCommand, (DbTransaction)m_trans);
                }
                else
                {
                    database.ExecuteNonQuery(sqlStringCommand);
                }
            }
            catch (Exception ex)
            {
                result = false;
                WriteLog(commandText, sqlStringCommand.Parameters, ex);
            }
            return result;
        }

        /// <summary>
        /// Updates the edited non-key fields of the row matched by the key. It returns false
        /// without touching the database when no edited field qualifies, for example when nothing
        /// was edited, only the key was edited, or every edit is an Oracle CLOB.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool Update()
        {
            bool result = true;
            StringBuilder stringBuilder = new StringBuilder();
            StringBuilder stringBuilder2 = new StringBuilder();
            Database database = DatabaseFactory.CreateDatabase(m_ConnectionString, m_ProviderAlias);
            stringBuilder.Append("update " + m_TableName + " set ");
            bool flag = false;
            foreach (KeyValuePair<string, DataField> editedField in m_EditedFields)
            {
                // The key is excluded from the SET list because it identifies the row in the WHERE
                // clause. For example, edited Name and Age with key Id give "update T set
                // Name=@Name,Age=@Age where Id=@Id".
                if (m_AllFields.ContainsKey(editedField.Key) && !(editedField.Key == m_KeyField.FieldName) && !isClobNullOracle(database, editedField.Value))
                {
                    string text = editedField.Value.FieldName;
                    if (DBProviderType == ProviderType.Access2007)
                    {
                        if (text.ToLower() == "date")
                        {
                            text = "[date]";
                        }
                        if (text.ToLower() == "name")
                        {
                            text = "[name]";
                        }
                        if (text.ToLower() == "user")
                        {
                            text = "[user]";
                        }
                    }
                    stringBuilder.Append(text + "=@" + editedField.Value.FieldName + ",");
                    flag = true;
                }
            }
            if (!flag)
            {
                return false;
            }
            stringBuilder = new StringBuilder(trimEnd(stringBuilder.ToString(), ","));
            stringBuilder.Append(" where " + m_KeyField.FieldName + "=@" + m_KeyField.FieldName);
            string text2 = stringBuilder.ToString();
            switch (DBProviderType)
            {
                case ProviderType.OracleClient:
                    text2 = text2.Replace("@", ":");
                    break;
            }
            DbCommand sqlStringCommand = database.GetSqlStringCommand(text2);
            // Must use the same filter as the text pass so that each placeholder gets exactly one
            // parameter. Unlike Insert, null values are not replaced with DBNull here.
            foreach (KeyValuePair<string, DataField> editedField2 in m_EditedFields)
            {
                if (m_AllFields.ContainsKey(editedField2.Key) && !(editedField2.Key == m_KeyField.FieldName) && !isClobNullOracle(database, editedField2.Value))
                {
                    database.AddInParameter(sqlStringCommand, editedField2.Value.FieldName, DataTypeConverter.GetDbType(editedField2.Value.FieldType), editedField2.Value.FieldValue);
                }
            }
            // The key parameter is added last, with the current key value and the key field's own
            // type.
            database.AddInParameter(sqlStringCommand, m_KeyField.FieldName, DataTypeConverter.GetDbType(m_KeyField.FieldType), m_KeyField.FieldValue);
            try
            {
                if (m_trans != null)
                {
                    database.ExecuteNonQuery(sqlStringCommand, (DbTransaction)m_trans);
                }
                else
                {
                    database.ExecuteNonQuery(sqlStringCommand);
                }
            }
            catch (Exception ex)
            {
                result = false;
                WriteLog(text2, sqlStringCommand.Parameters, ex);
            }
            // Reached only after success, because WriteLog throws on failure.
            if (database.DbProviderFactory.ToString() == "System.Data.OracleClient.OracleClientFactory")
            {
                SetOracleClobValue();
            }
            return result;
        }

        /// <summary>
        /// Same as Update(), except the WHERE clause is the caller's Condition appended as-is, and
        /// the key column may appear in the SET list. No key parameter is added, so Condition can
        /// only refer to placeholders of edited fields, or to literals.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool Update(string Condition)
        {
            bool result = true;
            StringBuilder stringBuilder = new StringBuilder();
            StringBuilder stringBuilder2 = new StringBuilder();
            Database database = DatabaseFactory.CreateDatabase(m_ConnectionString, m_ProviderAlias);
            stringBuilder.Append("update " + m_TableName + " set ");
            bool flag = false;
            foreach (KeyValuePair<string, DataField> editedField in m_EditedFields)
            {
                if (m_AllFields.ContainsKey(editedField.Key) && !isClobNullOracle(database, editedField.Value))
                {
                    string text = editedField.Value.FieldName;
                    if (DBProviderType == ProviderType.Access2007)
                    {
                        if (text.ToLower() == "date")
                        {
                            text = "[date]";
                        }
                        if (text.ToLower() == "name")
                        {
                            text = "[name]";
                        }
                        if (text.ToLower() == "user")
                        {
                            text = "[user]";
                        }
                    }
                    stringBuilder.Append(text + "=@" + editedField.Value.FieldName + ",");
                    flag = true;
                }
            }
            if (!flag)
            {
                return false;
            }
            stringBuilder = new StringBuilder(trimEnd(stringBuilder.ToString(), ","));
            stringBuilder.Append(" where " + Condition);
            string text2 = stringBuilder.ToString();
            switch (DBProviderType)
            {
                case ProviderType.OracleClient:
                    // The '@'-to-':' rewrite also applies to any '@' inside Condition.
                    text2 = text2.Replace("@", ":");
                    break;
            }
            DbCommand sqlStringCommand = database.GetSqlStringCommand(text2);
            foreach (KeyValuePair<string, DataField> editedField2 in m_EditedFields)
            {
                if (m_AllFields.ContainsKey(editedField2.Key) && !isClobNullOracle(database, editedField2.Value))
                {
                    database.AddInParameter(sqlStringCommand, editedField2.Value.FieldName, DataTypeConverter.GetDbType(editedField2.Value.FieldType), editedField2.Value.FieldValue);
                }
            }
            try
            {
                if (m_trans != null)
                {
                    database.ExecuteNonQuery(sqlStringCommand, (DbTransaction)m_trans);
                }
                else
                {
                    database.ExecuteNonQuery(sqlStringCommand);
                }
            }
            catch (Exception ex)
            {
                result = false;
                WriteLog(text2, sqlStringCommand.Parameters, ex);
            }
            if (database.DbProviderFactory.ToString() == "System.Data.OracleClient.OracleClientFactory")
            {
                // The follow-up CLOB update still matches on m_KeyField, not on Condition.
                SetOracleClobValue();
            }
            return result;
        }

        /// <summary>
        /// The query text joins SelectFields, the table name and Condition with no parameters, and
        /// "where" is always emitted, so Condition must not be empty. For example, ("Id,Name",
        /// "Age&gt;30") gives "select Id,Name from T where Age&gt;30".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataView Select(string SelectFields, string Condition)
        {
            string commandText = "select " + SelectFields + " from " + m_TableName + " where " + Condition;
            DB dB = new DB(ConnectionString, DBProviderType);
            DataView result = dB.ExecuteDataView(commandText);
            dB.CloseConn();
            return result;
        }

        /// <summary>
        /// Returns true when the query returns at least one row. The parameter is named after
        /// fieldName, with a type inferred from fieldValue's runtime type. The where text must
        /// reference it with the provider's own prefix, because no '@' rewrite happens here. A null
        /// fieldValue fails at GetType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CheckValueIsExists(string tableName, string where, string fieldName, object fieldValue)
        {
            Database database = DatabaseFactory.CreateDatabase(m_ConnectionString, m_ProviderAlias);
            string commandText = string.Format("select {0} from {1} where {2}", fieldName, tableName, where);
            DbCommand sqlStringCommand = database.GetSqlStringCommand(commandText);
            DbType dbType = DataTypeConverter.GetDbType(fieldValue.GetType());
            database.AddInParameter(sqlStringCommand, fieldName, dbType, fieldValue);
            DataView dataView = database.ExecuteDataView(sqlStringCommand);
            return dataView.Count > 0;
        }

        /// <summary>
        /// Writes Oracle CLOB fields in a second update matched by key, using a direct
        /// OracleConnection instead of Enterprise Library. It returns before connecting when no
        /// edited non-key field is flagged as CLOB. Connection failures are wrapped in a new
        /// Exception whose message includes the original text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetOracleClobValue()
        {
            bool flag = false;
            StringBuilder stringBuilder = new StringBuilder();
            StringBuilder stringBuilder2 = new StringBuilder();
            OracleConnection oracleConnection = new OracleConnection(ConnectionString);
            OracleCommand oracleCommand = new OracleCommand();
            oracleCommand.Connection = oracleConnection;
            stringBuilder.Append("update " + m_TableName + " set ");
            foreach (KeyValuePair<string, DataField> editedField in m_EditedFields)
            {
                // Filters edited fields that exist, are not the key and are flagged as CLOB.
                if (m_AllFields.ContainsKey(editedField.Key) && !(editedField.Key == m_KeyField.FieldName) && m_AllFields[editedField.Value.FieldName].ClobField)
                {
                    stringBuilder.Append(editedField.Value.FieldName + "=:" + editedField.Value.FieldName + ",");
                    flag = true;
                }
            }
            stringBuilder = new StringBuilder(trimEnd(stringBuilder.ToString(), ","));
            stringBuilder.Append(" where " + m_KeyField.FieldName + "=:" + m_KeyField.FieldName);
            if (!flag)
            {
                return;
            }
            oracleCommand.CommandText = stringBuilder.ToString();
            foreach (KeyValuePair<string, DataField> editedField2 in m_EditedFields)
            {
                if (m_AllFields.ContainsKey(editedField2.Key) && !(editedField2.Key == m_KeyField.FieldName) && m_AllFields[editedField2.Value.FieldName].ClobField)
                {
                    OracleParameter oracleParameter = new OracleParameter(editedField2.Value.FieldName, OracleType.NClob);
                    // Convert.ToString turns null into "", so both null and empty values are sent
                    // as OracleLob.Null. Size is set only for non-null values, from their byte
                    // count in Encoding.Default.
                    oracleParameter.Value = ((Convert.ToString(editedField2.Value.FieldValue) == "") ? OracleLob.Null : editedField2.Value.FieldValue);
                    if (editedField2.Value.FieldValue != null)
                    {
                        oracleParameter.Size = Encoding.Default.GetByteCount(editedField2.Value.FieldValue.ToString());
                    }
                    oracleCommand.Parameters.Add(oracleParameter);
                }
            }
            // An Int32 key is bound as OracleType.Int32; any other key type is bound as NVarChar.
            if (m_KeyField.FieldType == Type.GetType("System.Int32"))
            {
                oracleCommand.Parameters.Add(new OracleParameter(m_KeyField.FieldName, OracleType.Int32)).Value = m_KeyField.FieldValue;
            }
            else
            {
                oracleCommand.Parameters.Add(new OracleParameter(m_KeyField.FieldName, OracleType.NVarChar)).Value = m_KeyField.FieldValue;
            }
            try
            {
                oracleConnection.Open();
                oracleCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new Exception("网络超时,保存文件失败：" + ex.ToString());
            }
            finally
            {
                oracleConnection.Close();
            }
        }

        /// <summary>
        /// Builds diagnostic text and then always throws, so it never returns to its caller. For
        /// each parameter, it substitutes the value as a quoted literal into a copy of the SQL:
        /// TO_DATE on Oracle for DateTime, and ':' or '@' prefixed names otherwise. It also lists
        /// name=type[size]=value entries. The thrown message carries the original exception, the
        /// unmodified SQL and those lists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteLog(string str, DbParameterCollection col, Exception e)
        {
            StringBuilder stringBuilder = new StringBuilder();
            Database database = DatabaseFactory.CreateDatabase(m_ConnectionString, m_ProviderAlias);
            string text = str;
            for (int i = 0; i < col.Count; i++)
            {
                if (col[i].DbType == DbType.DateTime)
                {
                    if (database.DbProviderFactory.ToString() == "System.Data.OracleClient.OracleClientFactory")
                    {
                        text = text.Replace("@ " + col[i].ParameterName, "TO_DATE('" + col[i].Value?.ToString() + "', 'YYYY-MM-DD HH24:MI:SS')");
                    }
                    else
                    {
                        text = text.Replace(col[i].ParameterName, "'" + col[i].Value?.ToString() + "'");
                    }
                }
                else
                {
                    text = ((!(database.DbProviderFactory.ToString() == "System.Data.OracleClient.OracleClientFactory")) ? text.Replace("@" + col[i].ParameterName, "'" + col[i].Value?.ToString() + "'") : text.Replace(":" + col[i].ParameterName, "'" + col[i].Value?.ToString() + "'"));
                }
                stringBuilder.Append(col[i].ParameterName + "=" + col[i].DbType.ToString() + "[" + col[i].Size.ToString() + "]=" + col[i].Value?.ToString() + " ||| ");
            }
            stringBuilder.Append(text + " |||\n");
            throw new Exception("执行SQL语句:" + e.ToString() + "\n语句:" + str + "\n" + stringBuilder.ToString());
        }

        /// <summary>
        /// Names missing from m_AllFields are silently ignored. The first edit of a field adds a
        /// separate DataField with the column's type; later edits overwrite both copies. For
        /// example, this["Name"]="A" then "B" leaves one edited entry holding "B".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateValue(string FieldName, object FieldValue)
        {
            if (m_AllFields.ContainsKey(FieldName))
            {
                if (m_EditedFields.ContainsKey(FieldName))
                {
                    m_EditedFields[FieldName].FieldValue = FieldValue;
                    m_AllFields[FieldName].FieldValue = FieldValue;
                    return;
                }
                DataField value = new DataField(FieldName, m_AllFields[FieldName].FieldType)
                {
                    FieldValue = FieldValue
                };
                m_EditedFields.Add(FieldName, value);
                m_AllFields[FieldName].FieldValue = FieldValue;
            }
        }

        /// <summary>
        /// Picks the query by whether the key has a value. With a value, it selects by key using
        /// the provider's placeholder and SQL Server's "top 1". Without one, it runs a query used
        /// only for its columns, since values are copied only when the key value is non-null. Only
        /// the first returned row is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReLoadFields(Database db, DbConnection conn)
        {
            if (db == null)
            {
                db = DatabaseFactory.CreateDatabase(m_ConnectionString, m_ProviderAlias);
            }
            if (conn == null)
            {
                conn = db.CreateConnection();
            }
            // Replaced before the query runs, so if the query fails the object is left with an
            // empty field set.
            m_AllFields = new Dictionary<string, DataField>(StringComparer.CurrentCultureIgnoreCase);
            string text = "";
            if (m_KeyField.FieldValue != null)
            {
                switch (DBProviderType)
                {
                    case ProviderType.Access2007:
                        text = "select * from " + m_TableName + " where " + m_KeyField.FieldName + "=@" + m_KeyField.FieldName;
                        break;
                    case ProviderType.OracleClient:
                        text = "select * from " + m_TableName + " where " + m_KeyField.FieldName + "=:" + m_KeyField.FieldName;
                        break;
                    case ProviderType.SqlClient:
                        text = "select top 1 * from " + m_TableName + " where " + m_KeyField.FieldName + "=@" + m_KeyField.FieldName;
                        break;
                    case ProviderType.Sqlite:
                        text = "select * from " + m_TableName + " where " + m_KeyField.FieldName + "=@" + m_KeyField.FieldName;
                        break;
                }
            }
            else
            {
                switch (DBProviderType)
                {
                    case ProviderType.Access2007:
                        text = "select * from " + m_TableName + " limit 1";
                        break;
                    case ProviderType.OracleClient:
                        text = "select * from " + m_TableName + " where 1=1";
                        break;
                    case ProviderType.SqlClient:
                        text = "select top 1 * from " + m_TableName + " where 1=1";
                        break;
                    case ProviderType.Sqlite:
                        text = "select * from " + m_TableName + " limit 1";
                        break;
                }
            }
            bool flag = false;
            try
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                    flag = true;
                }
                DbCommand dbCommand = conn.CreateCommand();
                dbCommand.CommandText = text;
                // The key parameter is added even when the query text has no placeholder, that is,
                // when the key value is null.
                db.AddInParameter(dbCommand, m_KeyField.FieldName, DataTypeConverter.GetDbType(m_KeyField.FieldType), m_KeyField.FieldValue);
                DataTable dataTable = db.ExecuteDataSet(dbCommand).Tables[0];
                foreach (DataColumn column in dataTable.Columns)
                {
                    // Columns are added under their database names, and the case-insensitive
                    // comparer lets callers use any casing.
                    m_AllFields.Add(column.ColumnName, new DataField(column.ColumnName, column.DataType));
                }
                if (dataTable.Rows.Count > 0 && m_KeyField.FieldValue != null)
                {
                    m_HasFilled = true;
                    foreach (DataColumn column2 in dataTable.Columns)
                    {
                        // Boolean columns are stored as their ToString text, for example "True",
                        // not as bool.
                        if (column2.DataType == Type.GetType("System.Boolean"))
                        {
                            m_AllFields[column2.ColumnName].FieldValue = dataTable.Rows[0][column2.ColumnName].ToString();
                        }
                        else
                        {
                            m_AllFields[column2.ColumnName].FieldValue = dataTable.Rows[0][column2.ColumnName];
                        }
                    }
                }
                else
                {
                    m_HasFilled = false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The connection is closed only if this method opened it, matching the rule in
                // Insert.
                if (flag)
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Loads the columns and the first row matching a literal condition, with no parameters.
        /// SQL Server uses "top 1". Other providers use "limit 1" only when Condition is empty, and
        /// otherwise read every matching row before taking the first. Unlike the other overload,
        /// booleans are not converted to text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReLoadFields(string Condition)
        {
            Database database = DatabaseFactory.CreateDatabase(m_ConnectionString, m_ProviderAlias);
            m_AllFields = new Dictionary<string, DataField>(StringComparer.CurrentCultureIgnoreCase);
            string commandText;
            if (DBProviderType == ProviderType.SqlClient)
            {
                if (Condition != "")
                {
                    commandText = "select top 1 * from " + m_TableName + " where " + Condition;
                }
                else
                {
                    commandText = "select top 1 * from " + m_TableName + " where 1=1";
                }
            }
            else if (Condition != "")
            {
                commandText = "select * from " + m_TableName + " where " + Condition;
            }
            else
            {
                commandText = "select * from " + m_TableName + " limit 1";
            }
            DbCommand sqlStringCommand = database.GetSqlStringCommand(commandText);
            DataTable dataTable = database.ExecuteDataSet(sqlStringCommand).Tables[0];
            foreach (DataColumn column in dataTable.Columns)
            {
                m_AllFields.Add(column.ColumnName, new DataField(column.ColumnName, column.DataType));
            }
            if (dataTable.Rows.Count > 0)
            {
                m_HasFilled = true;
                {
                    foreach (DataColumn column2 in dataTable.Columns)
                    {
                        m_AllFields[column2.ColumnName].FieldValue = dataTable.Rows[0][column2.ColumnName];
                    }
                    return;
                }
            }
            m_HasFilled = false;
        }

        /// <summary>
        /// Removes one trailing occurrence of TrimStr. For example, "a,b," with "," gives "a,b",
        /// while "a,b" and "" are returned unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string trimEnd(string str, string TrimStr)
        {
            string result = str;
            if (str.EndsWith(TrimStr))
            {
                result = str.Remove(str.LastIndexOf(TrimStr));
            }
            return result;
        }

        /// <summary>
        /// The field's value is not inspected: the result is true exactly when the factory is
        /// Oracle's and the column is flagged as CLOB. Callers check ContainsKey first, because the
        /// m_AllFields lookup throws for unknown names.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool isClobNullOracle(Database DB, DataField field)
        {
            if (DB.DbProviderFactory.ToString() == "System.Data.OracleClient.OracleClientFactory" && m_AllFields[field.FieldName].ClobField)
            {
                return true;
            }
            return false;
        }
    }
}
