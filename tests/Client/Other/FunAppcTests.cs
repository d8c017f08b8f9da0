using CarpaClient.Other;
using Xunit;

namespace Tests.Client.Other
{
    /// <summary>
    /// The next code of a run (XJJInputMoreAction numbers a batch of coupons this way): the digits at
    /// the end of the last five characters count up, keeping their width.
    /// </summary>
    public class FunAppcTests
    {
        [Fact]
        public void NextCodeCountsUpTheDigitsAtTheEndKeepingTheirWidth()
        {
            Assert.Equal("XJ2024A00100", FunAppc.IncUserCode("XJ2024A00099"));
            Assert.Equal("AB010", FunAppc.IncUserCode("AB009"));
        }

        [Fact]
        public void OnlyTheLastFiveCharactersCountAndACarryWidensTheNumber()
        {
            // the digits before the last five stay as they are
            Assert.Equal("12345100000", FunAppc.IncUserCode("1234599999"));
            Assert.Equal("A10", FunAppc.IncUserCode("A9"));
            // no digits at the end: a 1 is appended
            Assert.Equal("ABCDE1", FunAppc.IncUserCode("ABCDE"));
        }
    }
}
