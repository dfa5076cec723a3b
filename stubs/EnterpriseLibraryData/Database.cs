// Stand-in for Enterprise Library Data (Microsoft.Practices.EnterpriseLibrary.Data), outside code that
// is not served here. Only the members that the suite calls, doing the real work over
// System.Data.Common's DbProviderFactories (System.Data.SQLite is found by its invariant name).
using System;
using System.Data;
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public static class DatabaseFactory
    {
        public static Database CreateDatabase(string connectionString, string providerName)
        {
            return new Database(connectionString, GetFactory(providerName));
        }

        private static DbProviderFactory GetFactory(string providerName)
        {
            if (string.IsNullOrEmpty(providerName))
            {
                throw new ArgumentException("No database provider name was given.", nameof(providerName));
            }
            if (providerName == "System.Data.SQLite")
            {
                return System.Data.SQLite.SQLiteFactory.Instance;
            }
            return DbProviderFactories.GetFactory(providerName);
        }
    }

    public class Database
    {
        private readonly string connectionString;

        public Database(string connectionString, DbProviderFactory dbProviderFactory)
        {
            this.connectionString = connectionString;
            DbProviderFactory = dbProviderFactory;
        }

        public DbProviderFactory DbProviderFactory { get; }

        public DbConnection CreateConnection()
        {
            DbConnection connection = DbProviderFactory.CreateConnection();
            connection.ConnectionString = connectionString;
            return connection;
        }

        public DbCommand GetSqlStringCommand(string query)
        {
            DbCommand command = DbProviderFactory.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = query;
            return command;
        }

        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            AddParameter(command, name, dbType, ParameterDirection.Input, value);
        }

        public void AddOutParameter(DbCommand command, string name, DbType dbType, int size)
        {
            DbParameter parameter = AddParameter(command, name, dbType, ParameterDirection.Output, DBNull.Value);
            parameter.Size = size;
        }

        public object GetParameterValue(DbCommand command, string name)
        {
            return command.Parameters["@" + name].Value;
        }

        public int ExecuteNonQuery(DbCommand command)
        {
            return Run(command, null, c => c.ExecuteNonQuery());
        }

        public int ExecuteNonQuery(DbCommand command, DbTransaction transaction)
        {
            return Run(command, transaction, c => c.ExecuteNonQuery());
        }

        public object ExecuteScalar(DbCommand command)
        {
            return Run(command, null, c => c.ExecuteScalar());
        }

        public DataSet ExecuteDataSet(DbCommand command)
        {
            return Run(command, null, c =>
            {
                DbDataAdapter adapter = DbProviderFactory.CreateDataAdapter();
                adapter.SelectCommand = c;
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                return dataSet;
            });
        }

        public DataView ExecuteDataView(DbCommand command)
        {
            return ExecuteDataSet(command).Tables[0].DefaultView;
        }

        private DbParameter AddParameter(DbCommand command, string name, DbType dbType, ParameterDirection direction, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = "@" + name;
            parameter.DbType = dbType;
            parameter.Direction = direction;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
            return parameter;
        }

        // A command that already has a connection (given by the caller or by a transaction) runs on
        // it as it is; otherwise a connection is opened for this one command and closed after it.
        private T Run<T>(DbCommand command, DbTransaction transaction, Func<DbCommand, T> execute)
        {
            if (transaction != null)
            {
                command.Connection = transaction.Connection;
                command.Transaction = transaction;
            }
            if (command.Connection != null)
            {
                bool opened = command.Connection.State != ConnectionState.Open;
                if (opened)
                {
                    command.Connection.Open();
                }
                try
                {
                    return execute(command);
                }
                finally
                {
                    if (opened)
                    {
                        command.Connection.Close();
                    }
                }
            }
            using (DbConnection connection = CreateConnection())
            {
                connection.Open();
                command.Connection = connection;
                try
                {
                    return execute(command);
                }
                finally
                {
                    command.Connection = null;
                }
            }
        }
    }
}
