/*
 * Holds the two shared SQLite connections, to the questions and players databases, used by the
 * other classes.
 */
using Finisar.SQLite;

namespace QMFunctions
{
    class DBConnector
    {
        public static SQLiteConnection QuestionsDBConnection = new SQLiteConnection(@"Data Source=db/QuestionsDB.db; Version=3;");
        public static SQLiteConnection PlayerDBConnection = new SQLiteConnection(@"Data Source=db/PlayersDB.db; Version=3;");
    }
}
