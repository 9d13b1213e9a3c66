// Stand-in for the Access/Jet engine: Mono's System.Data.OleDb is not implemented and no Jet runs here.
// These types replace the OleDb members the site calls (a source type wins over System.Data's) and hand
// on to Mono.Data.Sqlite over the file that the connection string's "data source=" names.
// Access's "select top N ..." is translated to SQLite's "select ... limit N"; "?" parameters bind in order.
using System.Data;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        internal readonly SqliteConnection Sqlite;

        public OleDbConnection(string connectionString)
        {
            Match source = Regex.Match(connectionString, "data source=([^;]*)", RegexOptions.IgnoreCase);
            Sqlite = new SqliteConnection("Data Source=" + source.Groups[1].Value);
        }

        public ConnectionState State { get { return Sqlite.State; } }
        public void Open() { Sqlite.Open(); }
        public void Close() { Sqlite.Close(); }
        public void Dispose() { Sqlite.Dispose(); }
    }

    public class OleDbCommand : IDisposable
    {
        internal readonly SqliteCommand Sqlite;

        public OleDbCommand(string sql, OleDbConnection connection)
        {
            Match top = Regex.Match(sql, @"^\s*select\s+top\s+(\d+)\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (top.Success)
            {
                sql = "select " + top.Groups[2].Value + " limit " + top.Groups[1].Value;
            }
            Sqlite = new SqliteCommand(sql, connection.Sqlite);
            Parameters = new OleDbParameterCollection(Sqlite);
        }

        public OleDbParameterCollection Parameters { get; private set; }
        public IDataReader ExecuteReader() { return Sqlite.ExecuteReader(); }
        public object ExecuteScalar() { return Sqlite.ExecuteScalar(); }
        public int ExecuteNonQuery() { return Sqlite.ExecuteNonQuery(); }
        public void Dispose() { Sqlite.Dispose(); }
    }

    public class OleDbParameterCollection
    {
        private readonly SqliteCommand command;

        internal OleDbParameterCollection(SqliteCommand command)
        {
            this.command = command;
        }

        // OleDb binds "?" by position, whatever the name: so does an unnamed SQLite parameter.
        public void AddWithValue(string parameterName, object value)
        {
            SqliteParameter parameter = new SqliteParameter();
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }
    }

    public class OleDbDataAdapter
    {
        internal readonly SqliteDataAdapter Sqlite;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            Sqlite = new SqliteDataAdapter(selectCommand.Sqlite);
        }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection connection)
            : this(new OleDbCommand(selectCommandText, connection))
        {
        }

        public int Fill(DataTable dataTable) { return Sqlite.Fill(dataTable); }
        public int Fill(DataSet dataSet, string srcTable) { return Sqlite.Fill(dataSet, srcTable); }
        public int Update(DataSet dataSet, string srcTable) { return Sqlite.Update(dataSet, srcTable); }
    }

    public class OleDbCommandBuilder
    {
        public OleDbCommandBuilder(OleDbDataAdapter adapter)
        {
            new SqliteCommandBuilder(adapter.Sqlite);
        }
    }
}
