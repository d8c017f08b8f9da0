using Carpa.Collections;
using CarpaClient;
using Xunit;

namespace Tests.Client.Vip
{
    /// <summary>
    /// The member and report pages hold a franchise operator (AppUtils.IsJmOperator) to the own
    /// branch; the branch comes with the signed-in user's data, as the server's rule reads it.
    /// </summary>
    public class FranchiseOperatorTests
    {
        static void SignIn(string branchid)
        {
            var user = new HashObject();
            user["userID"] = "00012";
            user["branchid"] = branchid;
            user["branchname"] = "分店";
            new UserInfo().SetData(user);
        }

        [Fact]
        public void OperatorOfABranchUnder00004IsAFranchiseOperator()
        {
            SignIn("00004001");
            Assert.True(AppUtils.IsJmOperator);
            Assert.Equal("00004001", AppUtils.branchid);
            Assert.Equal("分店", AppUtils.branchname);
            Assert.Equal("00012", AppUtils.UserID);
        }

        [Fact]
        public void OperatorOfAnyOtherBranchIsNot()
        {
            SignIn("00003001");
            Assert.False(AppUtils.IsJmOperator);
            SignIn("0000");
            Assert.False(AppUtils.IsJmOperator);
        }
    }
}
