using CarpaServer;
using CarpaServer.Common;
using Xunit;

namespace Tests.ServerApp
{
    /// <summary>
    /// The operator's rights string (UserInfo.lim) holds four flags for each right, view, input, post and print,
    /// as the client's LimitUtils and the rights page (UserLimitAction) write it.
    /// </summary>
    public class LimitTests
    {
        static string Flags(OperatorLimit limit, string flags)
        {
            return new string('0', (int)limit * 4) + flags;
        }

        [Fact]
        public void APostRightReadsItsPostFlagAndAnotherRightItsViewFlag()
        {
            Assert.True(Limit.CheckLimit(OperatorLimit.LIMIT_PASS, Flags(OperatorLimit.LIMIT_PASS, "0010")));
            Assert.False(Limit.CheckLimit(OperatorLimit.LIMIT_PASS, Flags(OperatorLimit.LIMIT_PASS, "1101")));
            Assert.True(Limit.CheckLimit(OperatorLimit.LIMIT_CHECKCOSTPRICE, Flags(OperatorLimit.LIMIT_CHECKCOSTPRICE, "1000")));
            Assert.False(Limit.CheckLimit(OperatorLimit.LIMIT_PASS, null));
        }
    }
}
