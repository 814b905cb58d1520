using Microsoft.Data.Sqlite;
using System;
using System.IO;
using Xunit;

namespace QMFunctions.Tests
{
    /// <summary>
    /// Runs each test in a new working directory whose db/ is made from the scripts in db/.
    /// DBConnector resolves its paths against the working directory, so these tests share one
    /// collection and never run in parallel.
    /// </summary>
    [Collection("Database")]
    public abstract class DatabaseTest : IDisposable
    {
        private readonly string startDirectory = Directory.GetCurrentDirectory();
        private readonly string directory = Directory.CreateTempSubdirectory().FullName;

        protected DatabaseTest()
        {
            Directory.CreateDirectory(Path.Combine(directory, "db"));
            Directory.SetCurrentDirectory(directory);
            foreach (string database in new[] { "QuestionsDB", "PlayersDB" })
            {
                Run(database, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "db", database + ".sql")));
            }
        }

        /// <summary>
        /// Runs sql on db/database.db with values bound to @p0, @p1, ...; returns the first row,
        /// or null when there is none.
        /// </summary>
        protected static object[] Run(string database, string sql, params object[] values)
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=db/" + database + ".db; Pooling=False"))
            {
                connection.Open();
                SqliteCommand command = new SqliteCommand(sql, connection);
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    if (!reader.Read())
                    {
                        return null;
                    }
                    object[] row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    return row;
                }
            }
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(startDirectory);
            Directory.Delete(directory, true);
        }
    }
}
