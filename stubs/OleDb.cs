// Stand-in for System.Data.OleDb against SQL Server: Mono's OleDb classes are not implemented.
// These global-namespace classes of the same names are found before the `using System.Data.OleDb;`
// ones, and hand every call on to PostgreSQL through Npgsql. Only the members the site calls.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Npgsql;

public class OleDbConnection : IDisposable
{
    internal readonly NpgsqlConnection Inner;

    public OleDbConnection(string connectionString)
    {
        Inner = new NpgsqlConnection(connectionString);
    }

    public void Open() { Inner.Open(); }
    public void Dispose() { Inner.Dispose(); }
}

public class OleDbParameterCollection
{
    internal readonly List<object> Values = new List<object>();

    // OLE DB binds by position: the name is not used.
    public void AddWithValue(string name, object value)
    {
        // A null value is stored as DBNull.Value and reaches the database as NULL, unlike
        // System.Data.OleDb, which treats a parameter whose Value is null as not supplied and
        // fails the command.
        Values.Add(value ?? DBNull.Value);
    }
}

public class OleDbCommand : IDisposable
{
    private readonly string sql;
    private readonly OleDbConnection connection;
    public readonly OleDbParameterCollection Parameters = new OleDbParameterCollection();

    public OleDbCommand(string sql, OleDbConnection connection)
    {
        this.sql = sql;
        this.connection = connection;
    }

    // `?` placeholders become @p0, @p1... in order, and [name] becomes a quoted name; quoted text is left alone.
    internal NpgsqlCommand ToNpgsql()
    {
        StringBuilder sb = new StringBuilder();
        bool inQuote = false;
        int n = 0;
        for (int i = 0; i < sql.Length; i++)
        {
            char c = sql[i];
            if (c == '\'') inQuote = !inQuote;
            if (!inQuote && c == '?')
            {
                sb.Append("@p" + n++);
            }
            else if (!inQuote && c == '[' && sql.IndexOf(']', i) > i)
            {
                int end = sql.IndexOf(']', i);
                sb.Append('"').Append(sql.Substring(i + 1, end - i - 1).ToLower()).Append('"');
                i = end;
            }
            else
            {
                sb.Append(c);
            }
        }
        NpgsqlCommand cmd = new NpgsqlCommand(sb.ToString(), connection.Inner);
        for (int i = 0; i < Parameters.Values.Count; i++)
        {
            cmd.Parameters.AddWithValue("p" + i, Parameters.Values[i]);
        }
        return cmd;
    }

    public OleDbDataReader ExecuteReader()
    {
        return new OleDbDataReader(ToNpgsql().ExecuteReader());
    }

    public OleDbDataReader ExecuteReader(CommandBehavior behavior)
    {
        return new OleDbDataReader(ToNpgsql().ExecuteReader(behavior));
    }

    public int ExecuteNonQuery()
    {
        return ToNpgsql().ExecuteNonQuery();
    }

    /// <summary>
    /// Disposing does nothing in this stub, unlike System.Data.OleDb, where disposing a command
    /// releases its resources.
    /// </summary>
    public void Dispose() { }
}

public class OleDbDataReader : IDisposable
{
    private readonly NpgsqlDataReader inner;

    internal OleDbDataReader(NpgsqlDataReader inner)
    {
        this.inner = inner;
    }

    public bool Read() { return inner.Read(); }
    public bool HasRows { get { return inner.HasRows; } }
    public int FieldCount { get { return inner.FieldCount; } }
    public object this[string name] { get { return inner[name]; } }
    public object this[int i] { get { return inner[i]; } }
    public string GetName(int i) { return inner.GetName(i); }
    public int GetValues(object[] values) { return inner.GetValues(values); }
    public void Close() { inner.Close(); }
    public void Dispose() { inner.Dispose(); }
}

public class OleDbDataAdapter
{
    private readonly OleDbCommand command;

    public OleDbDataAdapter(OleDbCommand command)
    {
        this.command = command;
    }

    public int Fill(DataSet dataSet, string srcTable)
    {
        return new NpgsqlDataAdapter(command.ToNpgsql()).Fill(dataSet, srcTable);
    }
}
