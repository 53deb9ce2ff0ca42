// Stand-in for SQL Server, which can't be had here: hands the SQL, unchanged, to SQLite through Mono.Data.Sqlite.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
    public class SqlConnection
    {
        internal SqliteConnection Connection;
        string catalog;

        public SqlConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            catalog = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, (string)builder["Initial Catalog"]);
            Connection = new SqliteConnection("Data Source=" + catalog + ".db");
        }

        /// <summary>
        /// Unlike SqlClient, which connects to a server, this opens a local file named after
        /// Initial Catalog; when that file doesn't exist yet, it first runs the matching .sql
        /// script against it.
        /// </summary>
        public void Open()
        {
            bool isNew = !File.Exists(catalog + ".db");
            Connection.Open();
            if (isNew)
            {
                new SqliteCommand(File.ReadAllText(catalog + ".sql"), Connection).ExecuteNonQuery();
            }
        }
    }

    public class SqlCommand
    {
        SqliteCommand command;

        public SqlCommand(string commandText, SqlConnection connection)
        {
            command = new SqliteCommand(commandText, connection.Connection);
        }

        public SqliteParameterCollection Parameters
        {
            get { return command.Parameters; }
        }

        public SqlDataReader ExecuteReader()
        {
            return new SqlDataReader(command.ExecuteReader());
        }

        public int ExecuteNonQuery()
        {
            return command.ExecuteNonQuery();
        }
    }

    public class SqlDataReader
    {
        internal SqliteDataReader Reader;

        public SqlDataReader(SqliteDataReader reader)
        {
            Reader = reader;
        }

        public object this[string name]
        {
            get { return Reader[name]; }
        }

        public bool Read()
        {
            return Reader.Read();
        }

        public void Close()
        {
            Reader.Close();
        }
    }

    public static class SqliteExtensions
    {
        public static SqliteParameter Add(this SqliteParameterCollection parameters, string name, SqlDbType type)
        {
            return parameters.Add(name, new SqlParameter(name, type).DbType);
        }

        public static void Load(this DataTable table, SqlDataReader reader)
        {
            table.Load(reader.Reader);
        }
    }
}
