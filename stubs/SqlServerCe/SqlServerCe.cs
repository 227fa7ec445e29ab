// Stand-in for SQL Server Compact's ADO.NET provider (System.Data.SqlServerCe), written for this
// project from the calls in ShoppingListRepository and Program. It hands the work on to SQLite through
// Mono.Data.Sqlite, and does what SQL Server Compact does that SQLite does not: foreign keys are
// enforced, SELECT @@IDENTITY answers the last inserted row id, and a parameter name given without
// '@' binds '@name'.
using System;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>An open connection to the database file named by "Data Source=...".</summary>
    public sealed class SqlCeConnection : IDisposable
    {
        private readonly SqliteConnection connection;

        public SqlCeConnection(string connectionString)
        {
            connection = new SqliteConnection(connectionString);
        }

        public void Open()
        {
            connection.Open();
            using (var pragma = connection.CreateCommand())
            {
                pragma.CommandText = "PRAGMA foreign_keys = ON";
                pragma.ExecuteNonQuery();
            }
        }

        public SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand(connection.CreateCommand());
        }

        public void Dispose()
        {
            connection.Dispose();
        }
    }

    /// <summary>One SQL statement with its parameters.</summary>
    public sealed class SqlCeCommand : IDisposable
    {
        private readonly SqliteCommand command;

        internal SqlCeCommand(SqliteCommand command)
        {
            this.command = command;
            Parameters = new SqlCeParameterCollection(command.Parameters);
        }

        public string CommandText
        {
            get { return command.CommandText; }
            set
            {
                // SQLite keeps the last inserted row id per connection, as @@IDENTITY does.
                command.CommandText = value.Trim().Equals("SELECT @@IDENTITY", StringComparison.OrdinalIgnoreCase)
                    ? "SELECT last_insert_rowid()"
                    : value;
            }
        }

        public SqlCeParameterCollection Parameters { get; private set; }

        public SqlCeDataReader ExecuteReader()
        {
            return new SqlCeDataReader(command.ExecuteReader());
        }

        public int ExecuteNonQuery()
        {
            return command.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            return command.ExecuteScalar();
        }

        public void Dispose()
        {
            command.Dispose();
        }
    }

    /// <summary>The parameters of a command.</summary>
    public sealed class SqlCeParameterCollection
    {
        private readonly SqliteParameterCollection parameters;

        internal SqlCeParameterCollection(SqliteParameterCollection parameters)
        {
            this.parameters = parameters;
        }

        public void Add(string parameterName, object value)
        {
            parameters.Add(new SqliteParameter(parameterName.StartsWith("@") ? parameterName : "@" + parameterName, value));
        }
    }

    /// <summary>Forward-only rows of a query, read by column name.</summary>
    public sealed class SqlCeDataReader : IDisposable
    {
        private readonly SqliteDataReader reader;

        internal SqlCeDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public object this[string name]
        {
            get { return reader[name]; }
        }

        public bool Read()
        {
            return reader.Read();
        }

        public void Dispose()
        {
            reader.Dispose();
        }
    }
}
