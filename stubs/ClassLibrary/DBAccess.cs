// Stand-in for DBAccess of the maker's class library. The original is a SQL Server client; SQL
// Server can't be had here, so this one hands every call on to MariaDB through MySqlConnector,
// with the session in sql_mode MSSQL (MariaDB then reads the [bracketed] names of the scripts).
// The connection comes from the INI section it is given: Server, Port, Database, UserID, Password.
// Stored procedure parameters are passed on by name, less the leading @.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using MySqlConnector;

namespace TRIAL.WELLATRA.ClassLibrary
{
    public class DBAccess
    {
        private readonly string connectionString;
        private MySqlConnection connection;

        public DBAccess(INIFile iniFile, string section)
        {
            Dictionary<string, string> keys = iniFile.Section(section);
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
            builder.Server = keys["Server"];
            string port;
            if (keys.TryGetValue("Port", out port))
                builder.Port = uint.Parse(port);
            builder.Database = keys["Database"];
            builder.UserID = keys["UserID"];
            builder.Password = keys["Password"];
            builder.CharacterSet = "utf8mb4";
            builder.AllowUserVariables = true;
            connectionString = builder.ConnectionString;
        }

        public void Open()
        {
            connection = new MySqlConnection(connectionString);
            connection.Open();
            using (MySqlCommand command = new MySqlCommand("SET SESSION sql_mode = 'MSSQL'", connection))
                command.ExecuteNonQuery();
        }

        public void Close()
        {
            if (connection != null)
                connection.Dispose();
            connection = null;
        }

        public int ExecuteSQL(string sql, TranType tranType)
        {
            return Run(tranType, command =>
            {
                command.CommandText = sql;
                return command.ExecuteNonQuery();
            });
        }

        public int ExecuteStoredProcedure(string procedureName, SqlParameter[] parameters, TranType tranType)
        {
            return Run(tranType, command =>
            {
                SetProcedure(command, procedureName, parameters);
                return command.ExecuteNonQuery();
            });
        }

        public DataTable ExecuteForDataTable(CommandType commandType, string sql)
        {
            return Run(TranType.NONE, command =>
            {
                command.CommandType = commandType;
                command.CommandText = sql;
                return Fill(command, "Table");
            });
        }

        public DataTable ExecuteForDataTable(string procedureName, SqlParameter[] parameters)
        {
            return Run(TranType.NONE, command =>
            {
                SetProcedure(command, procedureName, parameters);
                return Fill(command, procedureName);
            });
        }

        public DataSet ExecuteForDataSet(CommandType commandType, string sql, string tableName)
        {
            DataSet dataSet = new DataSet();
            dataSet.Tables.Add(ExecuteForDataTable(commandType, sql));
            dataSet.Tables[0].TableName = tableName;
            return dataSet;
        }

        public static string GetSQLString(string folder, string fileName)
        {
            return GetSQLString(folder + "\\" + fileName);
        }

        public static string GetSQLString(string path)
        {
            return File.ReadAllText(path.Replace('\\', Path.DirectorySeparatorChar), Encoding.UTF8);
        }

        private static void SetProcedure(MySqlCommand command, string procedureName, SqlParameter[] parameters)
        {
            command.CommandType = CommandType.StoredProcedure;
            command.CommandText = procedureName;
            foreach (SqlParameter parameter in parameters)
                command.Parameters.AddWithValue(parameter.ParameterName.TrimStart('@'), parameter.Value ?? DBNull.Value);
        }

        private static DataTable Fill(MySqlCommand command, string tableName)
        {
            DataTable table = new DataTable(tableName);
            using (MySqlDataAdapter adapter = new MySqlDataAdapter(command))
                adapter.Fill(table);
            return table;
        }

        private T Run<T>(TranType tranType, Func<MySqlCommand, T> action)
        {
            if (connection == null)
                throw new InvalidOperationException("The connection is not open.");
            bool inTransaction = tranType == TranType.Transaction || tranType == TranType.Required;
            using (MySqlTransaction transaction = inTransaction ? connection.BeginTransaction() : null)
            using (MySqlCommand command = new MySqlCommand { Connection = connection, Transaction = transaction })
            {
                T result = action(command);
                if (transaction != null)
                    transaction.Commit();
                return result;
            }
        }
    }
}
