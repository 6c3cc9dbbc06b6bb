// Stand-in for Enterprise Library Data's Database (the real library is not served here).
// Hands every command to the ADO.NET provider of the connection string (MySqlConnector for MariaDB)
// and turns the SQL Server forms of the project's SQL into MariaDB's (see SqlDialect).
using System;
using System.Data;
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    /// <summary>
    /// A database reached through an ADO.NET provider.
    /// </summary>
    public class Database
    {
        private readonly string connectionString;
        private readonly DbProviderFactory objFactory;

        /// <summary>Creates the database of a connection string and its provider.</summary>
        public Database(string connectionString, DbProviderFactory objFactory)
        {
            this.connectionString = connectionString;
            this.objFactory = objFactory;
        }

        #region Commands and parameters
        /// <summary>A new, closed connection.</summary>
        public DbConnection CreateConnection()
        {
            DbConnection objConnection = objFactory.CreateConnection();
            objConnection.ConnectionString = connectionString;
            return objConnection;
        }

        /// <summary>A command for SQL text.</summary>
        public DbCommand GetSqlStringCommand(string query)
        {
            return CreateCommand(CommandType.Text, SqlDialect.Translate(query));
        }

        /// <summary>A command for a stored procedure.</summary>
        public DbCommand GetStoredProcCommand(string storedProcedureName)
        {
            return CreateCommand(CommandType.StoredProcedure, storedProcedureName);
        }

        /// <summary>Adds an input parameter (name without "@"; null goes as DBNull).</summary>
        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            AddParameter(command, name, dbType, ParameterDirection.Input, 0, value ?? DBNull.Value);
        }

        /// <summary>Adds an output parameter.</summary>
        public void AddOutParameter(DbCommand command, string name, DbType dbType, int size)
        {
            AddParameter(command, name, dbType, ParameterDirection.Output, size, DBNull.Value);
        }

        /// <summary>The value of a parameter after the command ran.</summary>
        public object GetParameterValue(DbCommand command, string name)
        {
            DbParameter objParameter = command.Parameters["@" + name];
            return objParameter.DbType == DbType.Int32 ? SqlDialect.ToInt32(objParameter.Value) : objParameter.Value;
        }
        #endregion

        #region Execution
        /// <summary>Runs a command on its own connection.</summary>
        public int ExecuteNonQuery(DbCommand command)
        {
            using (DbConnection objConnection = Open(command))
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>Runs a command inside a transaction.</summary>
        public int ExecuteNonQuery(DbCommand command, DbTransaction transaction)
        {
            command.Connection = transaction.Connection;
            command.Transaction = transaction;
            return command.ExecuteNonQuery();
        }

        /// <summary>Runs SQL text or a procedure.</summary>
        public int ExecuteNonQuery(CommandType commandType, string commandText)
        {
            return ExecuteNonQuery(CreateTranslatedCommand(commandType, commandText));
        }

        /// <summary>Runs SQL text or a procedure inside a transaction.</summary>
        public int ExecuteNonQuery(DbTransaction transaction, CommandType commandType, string commandText)
        {
            return ExecuteNonQuery(CreateTranslatedCommand(commandType, commandText), transaction);
        }

        /// <summary>A reader that keeps its connection until it is closed.</summary>
        public IDataReader ExecuteReader(DbCommand command)
        {
            DbConnection objConnection = Open(command);
            try
            {
                return command.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                objConnection.Close();
                throw;
            }
        }

        /// <summary>A reader over SQL text or a procedure.</summary>
        public IDataReader ExecuteReader(CommandType commandType, string commandText)
        {
            return ExecuteReader(CreateTranslatedCommand(commandType, commandText));
        }

        /// <summary>The result sets of a command; the first table is named "Table".</summary>
        public DataSet ExecuteDataSet(DbCommand command)
        {
            DataSet objDataSet = new DataSet();
            Fill(command, objDataSet, "Table");
            return objDataSet;
        }

        /// <summary>The first column of the first row (SQL Server's Int32 for integer results).</summary>
        public object ExecuteScalar(CommandType commandType, string commandText)
        {
            DbCommand command = CreateTranslatedCommand(commandType, commandText);
            using (DbConnection objConnection = Open(command))
            {
                return SqlDialect.ToInt32(command.ExecuteScalar());
            }
        }

        /// <summary>Fills the table tableNames[0] of a DataSet.</summary>
        public void LoadDataSet(CommandType commandType, string commandText, DataSet dataSet, string[] tableNames)
        {
            Fill(CreateTranslatedCommand(commandType, commandText), dataSet, tableNames[0]);
        }
        #endregion

        #region Helpers
        private DbCommand CreateCommand(CommandType commandType, string commandText)
        {
            DbCommand command = objFactory.CreateCommand();
            command.CommandType = commandType;
            command.CommandText = commandText;
            return command;
        }

        private DbCommand CreateTranslatedCommand(CommandType commandType, string commandText)
        {
            return CreateCommand(commandType, commandType == CommandType.Text ? SqlDialect.Translate(commandText) : commandText);
        }

        private void AddParameter(DbCommand command, string name, DbType dbType, ParameterDirection direction, int size, object value)
        {
            DbParameter objParameter = command.CreateParameter();
            objParameter.ParameterName = "@" + name;
            objParameter.DbType = dbType;
            objParameter.Direction = direction;
            if (size > 0)
                objParameter.Size = size;
            objParameter.Value = value;
            command.Parameters.Add(objParameter);
        }

        private DbConnection Open(DbCommand command)
        {
            DbConnection objConnection = CreateConnection();
            objConnection.Open();
            command.Connection = objConnection;
            return objConnection;
        }

        private void Fill(DbCommand command, DataSet dataSet, string tableName)
        {
            using (DbConnection objConnection = Open(command))
            {
                DbDataAdapter objAdapter = objFactory.CreateDataAdapter();
                objAdapter.SelectCommand = command;
                objAdapter.Fill(dataSet, tableName);
            }
        }
        #endregion
    }
}
