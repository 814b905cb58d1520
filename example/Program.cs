/*
 * Runs one console quiz game. An argument of reset clears the scoreboard and stops. Otherwise the
 * player answers three drawn questions, and each right choice adds one to the score. Each round
 * draws a question, shows it, then marks it answered, and a did-you-know text follows the rounds.
 * The Players object carries the name and score until SavePlayer stores them. GetPLayerDetails
 * then loads the ranking places for display.
 */
using System;

namespace QMFunctions.Example
{
    /// <summary>
    /// Plays one round of three questions the way a quiz front end would, reading the name and
    /// the answers from standard input; "reset" clears the scoreboard instead. Run it from the
    /// repo root once the README's db commands have made db/QuestionsDB.db and db/PlayersDB.db.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            Players player = new Players();
            if (args.Length > 0 && args[0] == "reset")
            {
                player.ResetScoreBoard();
                Console.WriteLine("The scoreboard is cleared.");
                return;
            }

            Questions questions = new Questions();
            // Makes every question drawable again before the first round; the tests show that
            // draws skip answered questions and throw once none remain.
            questions.ResetQuestions();
            Console.Write("Your name: ");
            player.PlayerName = Console.ReadLine();
            for (int round = 0; round < 3; round++)
            {
                questions.GetQuestionAndAnswer();
                Console.WriteLine();
                Console.WriteLine(questions.Question);
                for (int i = 0; i < 4; i++)
                {
                    Console.WriteLine("{0}. {1}", i + 1, questions.Answers[i]);
                }
                Console.WriteLine("Hint: {0}", Shuffle.StringMixer(questions.CorrectAnswer));
                Console.Write("Your answer (1-4): ");
                int choice;
                // A non-number or a number outside 1 to 4, say 5, counts as wrong, and the range
                // check runs before indexing. The chosen text is compared with CorrectAnswer
                // because the answers come back shuffled.
                if (int.TryParse(Console.ReadLine(), out choice) && choice >= 1 && choice <= 4 && questions.Answers[choice - 1] == questions.CorrectAnswer)
                {
                    player.PlayerScore++;
                    Console.WriteLine("Right!");
                }
                else
                {
                    Console.WriteLine("Wrong.");
                }
                Console.WriteLine("The answer is {0} ({1}).", questions.CorrectAnswer, questions.SupportingVerse);
                questions.IsAlreadyAnswered();
            }

            questions.GetDidYouKnow_Text();
            Console.WriteLine();
            Console.WriteLine(questions.GetDidYouKnowText);

            player.DatePlayed = DateTime.Today.ToString("yyyy-MM-dd");
            player.SavePlayer();
            player.GetPLayerDetails();
            // Empty ranking places stay null and are skipped below.
            foreach (string top in new[] { player.TopOne, player.TopTwo, player.TopThree, player.TopFour, player.TopFive, player.TopSix, player.TopSeven, player.TopEight, player.TopNine, player.TopTen })
            {
                if (top != null)
                {
                    Console.WriteLine();
                    Console.WriteLine(top);
                }
            }
        }
    }
}
