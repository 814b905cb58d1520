/*
 * Tests the scoreboard against a fresh PlayersDB each time; Save builds a player with the given
 * name, score and date and stores it.
 */
using Xunit;

namespace QMFunctions.Tests
{
    public class PlayersTests : DatabaseTest
    {
        private static Players Save(string name, int score)
        {
            Players player = new Players { PlayerName = name, PlayerScore = score, DatePlayed = "2026-12-14" };
            player.SavePlayer();
            return player;
        }

        [Fact]
        public void SavePlayerStoresTheRowUnderTheNextIDAfterTheHighest()
        {
            Assert.Equal(1, Save("Ann", 3).PlayerID);
            // Integer columns come back as long, hence 1L and 3L.
            Assert.Equal(new object[] { 1L, "Ann", 3L, "2026-12-14" }, Run("PlayersDB", "SELECT * FROM PlayerScoreCard"));

            foreach (int id in new[] { 5, 2 })
            {
                Run("PlayersDB", "INSERT INTO PlayerScoreCard VALUES (@p0, @p1, @p2, @p3)", id, "Bo", 1, "2026-12-14");
            }

            // With IDs 1, 5 and 2 stored, the next ID is one past the highest, 6, not one past the
            // row count, 4.
            Assert.Equal(6, Save("Cy", 2).PlayerID);
        }

        [Fact]
        public void GetPlayerDetailsRanksByScoreAndLeavesEmptyPlacesNull()
        {
            Save("Ann", 4);
            Save("Bo", 10);
            Save("Cy", 7);
            Players players = new Players();

            players.GetPLayerDetails();

            // Places go by score, highest first, whatever the save order: 10, then 7, then 4.
            Assert.Equal("Top One \nBo\nScore: 10", players.TopOne);
            Assert.Equal("Top Two \nCy\nScore: 7", players.TopTwo);
            Assert.Equal("Top Three \nAnn\nScore: 4", players.TopThree);
            Assert.Null(players.TopFour);
            Assert.Null(players.TopTen);

            // After a reset only the new row ranks, so second place is null again.
            players.ResetScoreBoard();
            Save("Di", 1);
            players.GetPLayerDetails();

            Assert.Equal("Top One \nDi\nScore: 1", players.TopOne);
            Assert.Null(players.TopTwo);
        }

        [Fact]
        public void ResetScoreBoardEmptiesTheTableAndRestartsIDs()
        {
            Save("Ann", 4);
            Save("Bo", 10);

            new Players().ResetScoreBoard();

            Assert.Null(Run("PlayersDB", "SELECT * FROM PlayerScoreCard"));
            // The emptied table restarts IDs at 1.
            Assert.Equal(1, Save("Cy", 7).PlayerID);
        }
    }
}
