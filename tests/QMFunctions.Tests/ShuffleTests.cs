/*
 * Checks that StringMixer only reorders characters, comparing sorted copies so any order passes,
 * and that empty input stays empty.
 */
using System.Linq;
using Xunit;

namespace QMFunctions.Tests
{
    public class ShuffleTests
    {
        [Fact]
        public void StringMixerKeepsEveryCharacterAsOftenAsGiven()
        {
            string given = "Jerusalem 3:16";

            string mixed = Shuffle.StringMixer(given);

            Assert.Equal(given.OrderBy(c => c), mixed.OrderBy(c => c));
            Assert.Equal("", Shuffle.StringMixer(""));
        }
    }
}
