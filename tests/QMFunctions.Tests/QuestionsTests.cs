/*
 * Tests question drawing against a fresh QuestionsDB holding five questions. Rows are read
 * directly by the drawn ID and compared with what Questions reports.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Xunit;

namespace QMFunctions.Tests
{
    public class QuestionsTests : DatabaseTest
    {
        [Fact]
        public void GetQuestionAndAnswerReadsTheDrawnRowWithItsAnswersShuffled()
        {
            Questions questions = new Questions();

            questions.GetQuestionAndAnswer();

            object[] row = Run("QuestionsDB", "SELECT Question, CorrectAnswer, SupportingVerse, AnswerOne, AnswerTwo, AnswerThree, AnswerFour FROM Questions WHERE QuestionID = @p0", questions.QuestionID);
            Assert.Equal(row[0], questions.Question);
            Assert.Equal(row[1], questions.CorrectAnswer);
            Assert.Equal(row[2], questions.SupportingVerse);
            // The answers are shuffled, so both sides are sorted before comparing.
            Assert.Equal(row.Skip(3).Cast<string>().OrderBy(a => a), questions.Answers.OrderBy(a => a));
            // QuestionCount is the number of questions still drawable, here all five.
            Assert.Equal(5, questions.QuestionCount);
        }

        [Fact]
        public void AnsweredQuestionsAreNotDrawnAgainUntilNoneRemain()
        {
            Questions questions = new Questions();
            List<int> drawn = new List<int>();

            // Counts down as each question is answered; every draw must be one not yet seen and
            // leave the count equal to what remains.
            for (int remaining = 5; remaining > 0; remaining--)
            {
                questions.GetQuestionAndAnswer();
                Assert.Equal(remaining, questions.QuestionCount);
                Assert.DoesNotContain(questions.QuestionID, drawn);
                drawn.Add(questions.QuestionID);
                questions.IsAlreadyAnswered();
            }

            // With none left the draw fails with IndexOutOfRangeException. The shared connection
            // must still be closed afterwards.
            Assert.Throws<IndexOutOfRangeException>(() => questions.GetRandomQuestionID());
            Assert.Equal(ConnectionState.Closed, DBConnector.QuestionsDBConnection.State);
        }

        [Fact]
        public void ResetQuestionsMakesEveryQuestionAvailableAgain()
        {
            Questions questions = new Questions();
            questions.GetQuestionAndAnswer();
            questions.IsAlreadyAnswered();
            questions.GetQuestionAndAnswer();
            questions.IsAlreadyAnswered();

            questions.ResetQuestions();

            // One draw after the reset shows the count back at five.
            questions.GetRandomQuestionID();
            Assert.Equal(5, questions.QuestionCount);
        }

        [Fact]
        public void GetDidYouKnowTextIsTheEncouragementOfTheDrawnID()
        {
            Questions questions = new Questions();

            questions.GetDidYouKnow_Text();

            // The text must be the Encouragement stored under the drawn TextID.
            Assert.Equal(Run("QuestionsDB", "SELECT Encouragement FROM DidYouKnow WHERE TextID = @p0", questions.GetDidYouKnowID)[0], questions.GetDidYouKnowText);
        }
    }
}
