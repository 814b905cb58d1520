// Replacement for the Finisar.SQLite ADO.NET provider, which can't be had here. It holds only the
// members that QMFunctions calls and hands each call on to Microsoft.Data.Sqlite.
using Microsoft.Data.Sqlite;
using System.Data;
using System.Data.Common;

namespace Finisar.SQLite
{
    public class SQLiteConnection : SqliteConnection
    {
        /// <summary>
        /// Takes "Data Source=file; Version=3;": the file is opened relative to the working
        /// directory at each Open, with no pooled handle kept from an earlier one.
        /// </summary>
        public SQLiteConnection(string connectionString)
            : base(new SqliteConnectionStringBuilder
            {
                DataSource = (string)new DbConnectionStringBuilder { ConnectionString = connectionString }["Data Source"],
                Pooling = false
            }.ToString())
        {
        }
    }

    public class SQLiteCommand : SqliteCommand
    {
        public SQLiteCommand(string sql) : base(sql)
        {
            Parameters = new SQLiteParameterCollection(base.Parameters);
        }

        public new SQLiteParameterCollection Parameters { get; }

        public new SQLiteDataReader ExecuteReader()
        {
            return new SQLiteDataReader(base.ExecuteReader());
        }
    }

    public class SQLiteParameterCollection
    {
        private readonly SqliteParameterCollection parameters;

        internal SQLiteParameterCollection(SqliteParameterCollection parameters)
        {
            this.parameters = parameters;
        }

        public void Add(string name, object value)
        {
            parameters.AddWithValue(name, value ?? System.DBNull.Value);
        }
    }

    public class SQLiteDataReader
    {
        private readonly SqliteDataReader reader;

        internal SQLiteDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public bool Read()
        {
            return reader.Read();
        }

        public object this[string name]
        {
            get { return reader[name]; }
        }

        public void Close()
        {
            reader.Dispose();
        }
    }

    public class SQLiteDataAdapter
    {
        public SQLiteCommand SelectCommand { get; set; }

        /// <summary>
        /// Appends the rows that SelectCommand returns to table.
        /// </summary>
        public void Fill(DataTable table)
        {
            using (SqliteDataReader reader = ((SqliteCommand)SelectCommand).ExecuteReader())
            {
                table.Load(reader);
            }
        }
    }
}
