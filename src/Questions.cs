/*
 * Draws quiz questions without repeats by tracking a MarkAsAnswered flag on each row, 0 for
 * unanswered and 1 for answered. GetQuestionAndAnswer first calls GetRandomQuestionID to pick an
 * unanswered ID, then loads that row and places its four answers into Answers at random positions.
 * IsAlreadyAnswered flags the current QuestionID so later draws skip it, and ResetQuestions clears
 * every flag. GetDidYouKnow_Text picks a random entry from a separate DidYouKnow table. Every
 * method opens and closes the shared questions connection within the call.
 */
using Finisar.SQLite;
using System;
using System.Data;

namespace QMFunctions
{
    public class Questions
    {
        private SQLiteCommand cmd;
        private SQLiteDataReader reader;
        private Random randomQuestions = new Random();
        private SQLiteDataAdapter DataAdapter = new SQLiteDataAdapter();
        public DataTable DTable = new DataTable();
        /// <summary>
        /// Flag values written to and compared with the MarkAsAnswered column.
        /// </summary>
        private int markAsAnswered = 1;
        private int unAnswered = 0;

        public int QuestionID { get; set; }
        public string Question { get; set; }
        /// <summary>
        /// Filled in a random order; the index of the correct option is not stored, only the
        /// CorrectAnswer column's text.
        /// </summary>
        public string[] Answers = new string[4];
        public string CorrectAnswer { get; set; }
        public string SupportingVerse { get; set; }
        public int QuestionCount { get; set; }
        public string GetDidYouKnowText { get; set; }
        public int GetDidYouKnowID { get; set; }


        /// <summary>
        /// Picks uniformly among unanswered questions and stores how many remain in QuestionCount.
        /// At least one must remain: with zero rows, Rows[0] throws, and the connection is closed.
        /// </summary>
        public void GetRandomQuestionID()
        {
            DBConnector.QuestionsDBConnection.Open();
            try
            {
                DTable.Clear();
                cmd = new SQLiteCommand("SELECT QuestionID FROM Questions WHERE MarkAsAnswered = @unAnswered");
                cmd.Connection = DBConnector.QuestionsDBConnection;
                cmd.Parameters.Add("@unAnswered", unAnswered);
                DataAdapter.SelectCommand = cmd;
                DataAdapter.Fill(DTable);
                // The count includes the question about to be chosen, so 1 means this is the last
                // unanswered one.
                QuestionCount = DTable.Rows.Count;
                int randomIndex = randomQuestions.Next(DTable.Rows.Count);
                QuestionID = int.Parse(DTable.Rows[randomIndex]["QuestionID"].ToString());
            }
            finally
            {
                DBConnector.QuestionsDBConnection.Close();
            }
        }
        public void GetQuestionAndAnswer()
        {
            // Runs before Open below because it opens and closes the same shared connection
            // itself.
            GetRandomQuestionID();
            Random ansOption = new Random();
            int x = ansOption.Next(4);
            int y = ansOption.Next(4);
            int z = ansOption.Next(4);
            int w = ansOption.Next(4);
            DBConnector.QuestionsDBConnection.Open();
            // If no row matches, Question, Answers and the other fields keep their values from the
            // previous call.
            cmd = new SQLiteCommand("SELECT * FROM Questions WHERE QuestionID = @qID AND MarkAsAnswered = @unanswered");
            cmd.Connection = DBConnector.QuestionsDBConnection;
            cmd.Parameters.Add("@qID", QuestionID);
            cmd.Parameters.Add("@unanswered", unAnswered);
            reader = cmd.ExecuteReader();
            while(reader.Read())
            {
                Question = reader["Question"].ToString();
                // Redraws all four until they are pairwise distinct, so they form an order of 0 to
                // 3 and each answer lands in its own slot, e.g. x=2, y=0, z=3, w=1 puts AnswerOne
                // in Answers[2]. Each of the 24 orders is equally likely.
                while (!(x != y && x != z && x != w && y != x && y != z && y != w && z != x && z != y && z != w && w != x && w != y) || w == z)
                {
                    x = ansOption.Next(4);
                    y = ansOption.Next(4);
                    z = ansOption.Next(4);
                    w = ansOption.Next(4);
                }
                Answers[x] = reader["AnswerOne"].ToString();
                Answers[y] = reader["AnswerTwo"].ToString();
                Answers[z] = reader["AnswerThree"].ToString();
                Answers[w] = reader["AnswerFour"].ToString();
                CorrectAnswer = reader["CorrectAnswer"].ToString();
                SupportingVerse = reader["SupportingVerse"].ToString();
            }
            reader.Close();
            DBConnector.QuestionsDBConnection.Close();
        }

        public void IsAlreadyAnswered()
        {
            DBConnector.QuestionsDBConnection.Open();
            // Only the current QuestionID is flagged; if this is not called after a question is
            // shown, the same question can be drawn again.
            cmd = new SQLiteCommand("UPDATE Questions SET MarkAsAnswered = @answered WHERE QuestionID = @id");
            cmd.Connection = DBConnector.QuestionsDBConnection;
            cmd.Parameters.Add("@answered", markAsAnswered);
            cmd.Parameters.Add("@id", QuestionID);
            cmd.ExecuteNonQuery();
            DBConnector.QuestionsDBConnection.Close();
        }
        public void ResetQuestions()
        {
            DBConnector.QuestionsDBConnection.Open();
            // No WHERE clause, so every question becomes unanswered again.
            cmd = new SQLiteCommand("UPDATE Questions SET MarkAsAnswered = @answered");
            cmd.Connection = DBConnector.QuestionsDBConnection;
            cmd.Parameters.Add("@answered", unAnswered);
            cmd.Parameters.Add("@id", QuestionID);
            cmd.ExecuteNonQuery();
            DBConnector.QuestionsDBConnection.Close();
        }
        public void GetDidYouKnow_Text()
        {
            DBConnector.QuestionsDBConnection.Open();
            SQLiteDataAdapter adapt = new SQLiteDataAdapter();
            DataTable dTable = new DataTable();
            Random randnums = new Random();
            // Two queries share one open connection: this one lists every TextID, and the second
            // fetches the text for one picked at random. With no rows, Rows[0] throws.
            cmd = new SQLiteCommand("SELECT TextID FROM DidYouKnow");
            cmd.Connection = DBConnector.QuestionsDBConnection;
            adapt.SelectCommand = cmd;
            adapt.Fill(dTable);
            int randomIndex = randnums.Next(dTable.Rows.Count);
            GetDidYouKnowID = int.Parse(dTable.Rows[randomIndex]["TextID"].ToString());
            cmd = new SQLiteCommand("SELECT Encouragement FROM DidYouKnow WHERE TextID = @id");
            cmd.Connection = DBConnector.QuestionsDBConnection;
            cmd.Parameters.Add("@id",GetDidYouKnowID);
            // ExecuteScalar returns the Encouragement value from the first matching row.
            GetDidYouKnowText = cmd.ExecuteScalar().ToString();

            DBConnector.QuestionsDBConnection.Close();
        }
    }
}
