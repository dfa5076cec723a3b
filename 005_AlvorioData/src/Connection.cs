/*
 * Builds connection strings, provider names, Enterprise Library Database objects and ADO.NET
 * connections from a file path, a password and a ProviderType. GetConnectionString hands off to
 * the Access and SQLite builders. GetDataBase and GetDbConnection both start from its result, so a
 * provider it does not map reaches them with an empty string. The literal pieces of each string
 * are fetched by number from StringResources.ResourceLookup. GetConnection_Access stands apart
 * from this path: it uses its own resource prefix and returns an already opened connection.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Text;

namespace Alvorio.Data
{
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using System.Data.OracleClient;
    using System.Data.SQLite;

    public class Connection
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetConnectionString(string filePath, string passWord = "", ProviderType providerType = ProviderType.Sqlite)
        {
            // Only Access2007 and Sqlite are mapped here. Any other provider, SqlClient and
            // OracleClient included, leaves this empty string as the result.
            string strConn = "";
            switch (providerType)
            {
                case ProviderType.Access2007:
                    strConn = GetConnectionString_Access2007(filePath, passWord);
                    break;
                case ProviderType.Sqlite:
                    strConn = GetConnectionString_Sqlite(filePath, passWord);
                    break;
            }
            return strConn;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetDBProviderFactory(ProviderType _ProviderType)
        {
            // Each of the four handled providers maps to its own resource string. Any other value
            // returns this empty string.
            string result = "";
            switch (_ProviderType)
            {
                case ProviderType.SqlClient:
                    result = StringResources.ResourceLookup.GetString(3570);
                    break;
                case ProviderType.OracleClient:
                    result = StringResources.ResourceLookup.GetString(3616);
                    break;
                case ProviderType.Access2007:
                    result = StringResources.ResourceLookup.GetString(3668);
                    break;
                case ProviderType.Sqlite:
                    result = StringResources.ResourceLookup.GetString(3706);
                    break;
            }
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Database GetDataBase(string _FilePath, string _PassWord, ProviderType _ProviderType = ProviderType.Sqlite)
        {
            // Both arguments are computed from the same ProviderType, so the connection string and
            // the provider name always agree on the provider.
            return DatabaseFactory.CreateDatabase(GetConnectionString(_FilePath, _PassWord, _ProviderType), GetDBProviderFactory(_ProviderType));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IDbConnection GetDbConnection(string _FilePath, string _PassWord, ProviderType _ProviderType = ProviderType.Sqlite)
        {
            // Stays null for a ProviderType outside the four cases below. The connection is
            // constructed but not opened, so the caller opens and disposes it.
            IDbConnection result = null;
            string connectionString = GetConnectionString(_FilePath, _PassWord, _ProviderType);
            switch (_ProviderType)
            {
                case ProviderType.SqlClient:
                    result = new SqlConnection(connectionString);
                    break;
                case ProviderType.OracleClient:
                    result = new OracleConnection(connectionString);
                    break;
                case ProviderType.Access2007:
                    result = new OleDbConnection(connectionString);
                    break;
                case ProviderType.Sqlite:
                    result = new SQLiteConnection(connectionString);
                    break;
            }
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static OleDbConnection GetConnection_Access(string path)
        {
            // The string is two resource pieces followed directly by the path, with no password.
            // The caller owns the returned open connection and must close or dispose it.
            OleDbConnection oleDbConnection = new OleDbConnection(StringResources.ResourceLookup.GetString(3746) + StringResources.ResourceLookup.GetString(3816) + path);
            try
            {
                // A newly constructed connection is Closed, so this check always leads to Open
                // here.
                if (oleDbConnection.State == ConnectionState.Closed)
                {
                    oleDbConnection.Open();
                }
            }
            catch (Exception ex)
            {
                // Open failures surface as a plain Exception carrying only the original message.
                throw new Exception(ex.Message);
            }
            return oleDbConnection;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetConnectionString_Access2007(string filePath, string passWord = "")
        {
            // The password sits between resource pieces even when it is empty, so the Access
            // string always contains the password segment.
            return StringResources.ResourceLookup.GetString(3844) + filePath + StringResources.ResourceLookup.GetString(3940) + passWord + StringResources.ResourceLookup.GetString(4002);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetConnectionString_Sqlite(string filePath, string passWord = "")
        {
            string ret = StringResources.ResourceLookup.GetString(4008) + filePath + StringResources.ResourceLookup.GetString(4036);
            // The password segment is added only for a non-null, non-empty password. With the
            // default "" the result is just the prefix, the path and the suffix.
            if (!string.IsNullOrEmpty(passWord))
            {
                ret = ret + StringResources.ResourceLookup.GetString(4062) + passWord + StringResources.ResourceLookup.GetString(4084);
            }
            return ret;
        }
    }
}
