/*
 * Stores and reads player results in a PlayerScoreCard table through the shared player connection.
 * Each method opens that static connection, runs its command and closes it again, so the
 * connection is expected to be closed when a method starts. SavePlayer works out the next PlayerID
 * with GenerateUserID, which opens and closes the connection itself, and then inserts the player.
 * GetPLayerDetails loads every row by descending score and formats up to ten leaderboard strings.
 * ResetScoreBoard deletes every row, so the next saved player gets ID 1 again.
 */
using Finisar.SQLite;
using System;
using System.Data;
namespace QMFunctions
{
    public class Players
    {
        /// <summary>
        /// Replaced with a new command in each method and not shared between calls.
        /// </summary>
        private SQLiteCommand cmd;
        private SQLiteDataReader reader;
        /// <summary>
        /// Public and reused by GetPLayerDetails; PlayerDataTable keeps the rows from the last load
        /// until the next call clears it.
        /// </summary>
        public SQLiteDataAdapter DataAdapter = new SQLiteDataAdapter();
        public DataTable PlayerDataTable = new DataTable();
        public Random randomNumbers = new Random();

        public int PlayerID { get; set; }
        public string PlayerName { get; set; }
        public int PlayerScore { get; set; }
        public int QuestionCount { get; set; }
        public string DatePlayed { get; set; }

        public void GenerateUserID()
        {
            DBConnector.PlayerDBConnection.Open();
            cmd = new SQLiteCommand("SELECT PlayerID FROM PlayerScoreCard ORDER BY PlayerID ASC");
            cmd.Connection = DBConnector.PlayerDBConnection;
            reader = cmd.ExecuteReader();
            int latestID = 0;
            while (reader.Read())
            {
                // Overwritten on each row; because rows come in ascending order, the final value
                // is the largest ID plus one, e.g. IDs 1, 2, 5 give 6.
                latestID = int.Parse(reader["PlayerID"].ToString());
                latestID++;
            }
            // Zero means no row was read, so the first player gets ID 1.
            if (latestID==0)
            {
                PlayerID = 1;
            }
            else
            {
                PlayerID = latestID;
            }
            reader.Close();
            DBConnector.PlayerDBConnection.Close();
        }
        public void SavePlayer()
        {
            // Runs before Open below because it opens and closes the same shared connection
            // itself.
            GenerateUserID();           
            DBConnector.PlayerDBConnection.Open();
            // Parameters carry the values, so quotes in PlayerName are not treated as SQL;
            // QuestionCount is not stored.
            cmd = new SQLiteCommand("INSERT INTO PlayerScoreCard (PlayerID, PlayerName, PlayerScore, DatePlayed) VALUES (@id, @name, @score, @date)");
            cmd.Connection = DBConnector.PlayerDBConnection;
            cmd.Parameters.Add("@id", PlayerID);
            cmd.Parameters.Add("@name", PlayerName);
            cmd.Parameters.Add("@score", PlayerScore);
            cmd.Parameters.Add("@date", DatePlayed);
            cmd.ExecuteNonQuery();
            DBConnector.PlayerDBConnection.Close();

        }
        /// <summary>
        /// Each holds a rank label, name and score on separate lines, e.g. "Top One \nAnn\nScore:
        /// 40"; ranks beyond the number of rows stay null.
        /// </summary>
        public string TopOne, TopTwo, TopThree, TopFour, TopFive, TopSix, TopSeven, TopEight, TopNine, TopTen;
        public void GetPLayerDetails()
        {
            // Without the Clear, each call would append another copy of every row to the table.
            PlayerDataTable.Clear();
            DBConnector.PlayerDBConnection.Open();
            cmd = new SQLiteCommand("SELECT * FROM PlayerScoreCard ORDER BY PlayerScore DESC");
            cmd.Connection = DBConnector.PlayerDBConnection;
            DataAdapter.SelectCommand = cmd;
            // Sorted by score descending, so Rows[0] is the highest score.
            DataAdapter.Fill(PlayerDataTable);
            // With fewer than ten players, the first missing row throws and the catch ends the
            // block: earlier fields are set, later ones stay null.
            TopOne = TopTwo = TopThree = TopFour = TopFive = TopSix = TopSeven = TopEight = TopNine = TopTen = null;
            try
            {
                TopOne = string.Format("Top One \n{0}\nScore: {1}", PlayerDataTable.Rows[0]["PlayerName"].ToString(), PlayerDataTable.Rows[0]["PlayerScore"].ToString());
                TopTwo = string.Format("Top Two \n{0}\nScore: {1}", PlayerDataTable.Rows[1]["PlayerName"].ToString(), PlayerDataTable.Rows[1]["PlayerScore"].ToString());
                TopThree = string.Format("Top Three \n{0}\nScore: {1}", PlayerDataTable.Rows[2]["PlayerName"].ToString(), PlayerDataTable.Rows[2]["PlayerScore"].ToString());
                TopFour = string.Format("Top Four \n{0}\nScore: {1}", PlayerDataTable.Rows[3]["PlayerName"].ToString(), PlayerDataTable.Rows[3]["PlayerScore"].ToString());
                TopFive = string.Format("Top Five \n{0}\nScore: {1}", PlayerDataTable.Rows[4]["PlayerName"].ToString(), PlayerDataTable.Rows[4]["PlayerScore"].ToString());
                TopSix = string.Format("Top Six \n{0}\nScore: {1}", PlayerDataTable.Rows[5]["PlayerName"].ToString(), PlayerDataTable.Rows[5]["PlayerScore"].ToString());
                TopSeven = string.Format("Top Seven \n{0}\nScore: {1}", PlayerDataTable.Rows[6]["PlayerName"].ToString(), PlayerDataTable.Rows[6]["PlayerScore"].ToString());
                TopEight = string.Format("Top Eight \n{0}\nScore: {1}", PlayerDataTable.Rows[7]["PlayerName"].ToString(), PlayerDataTable.Rows[7]["PlayerScore"].ToString());
                TopNine = string.Format("Top Nine \n{0}\nScore: {1}", PlayerDataTable.Rows[8]["PlayerName"].ToString(), PlayerDataTable.Rows[8]["PlayerScore"].ToString());
                TopTen = string.Format("Top Ten \n{0}\nScore: {1}", PlayerDataTable.Rows[9]["PlayerName"].ToString(), PlayerDataTable.Rows[9]["PlayerScore"].ToString());
            }
            catch (Exception) { }
            // The catch swallows only the row-access exceptions, so this Close is still reached
            // when there are fewer than ten players.
            DBConnector.PlayerDBConnection.Close();
        }
        public void ResetScoreBoard()
        {
            DBConnector.PlayerDBConnection.Open();
            // No WHERE clause: every player row is removed.
            cmd = new SQLiteCommand("DELETE FROM PlayerScoreCard");
            cmd.Connection = DBConnector.PlayerDBConnection;
            cmd.ExecuteNonQuery();
            DBConnector.PlayerDBConnection.Close();
        }
    }
}
