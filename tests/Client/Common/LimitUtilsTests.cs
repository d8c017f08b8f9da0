using Carpa.Collections;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using Xunit;

namespace Tests.Client.Common
{
    /// <summary>
    /// The pages ask LimitUtils whether the operator may view, input, post or print under a right
    /// number; the operator's rights string (4 flags a right) comes from the client cache.
    /// </summary>
    public class LimitUtilsTests
    {
        static void LogIn(string userID, string rights)
        {
            var user = new HashObject();
            user["userID"] = userID;
            new UserInfo().SetData(user);
            new LimitUtils().SetData(rights);
        }

        [Fact]
        public void AnOperatorHasTheKindsHisRightsStringGrants()
        {
            // right 0: "0000", right 1: view and print, right 2: view, input and post
            LogIn("00002", "000010011110");
            Assert.True(LimitUtils.Limit(1, OperatorLimit.Query, 0));
            Assert.True(LimitUtils.Limit(1, OperatorLimit.打印, 0));
            Assert.False(LimitUtils.Limit(1, OperatorLimit.Modify, 0));
            Assert.True(LimitUtils.Limit(2, OperatorLimit.Add));
            Assert.True(LimitUtils.Limit(2, OperatorLimit.过账));
            Assert.False(LimitUtils.Limit(0, OperatorLimit.View));
            // a kind that names none of the four flags finds none
            Assert.False(LimitUtils.Limit(1, OperatorLimit.OtherLimit1, 0));
            // a right past the end of the string is not granted
            Assert.False(LimitUtils.Limit(9, OperatorLimit.View));
            string message;
            Assert.False(LimitUtils.GetLimitMessage(2, OperatorLimit.Print, out message));
            Assert.Equal("您没有该功能的打印权限！", message);
            Assert.Equal("other", LimitUtils.LimitNew(2, OperatorLimit.Print, 0));
            Assert.Equal(message, LimitUtils.LimitNew(2, OperatorLimit.Print, 1));
            Assert.Equal("user", LimitUtils.LimitNew(2, OperatorLimit.Post, 1));
        }

        [Fact]
        public void TheAdministratorHasEveryRight()
        {
            LogIn(LimitUtils.AdminUserID, "");
            Assert.True(LimitUtils.Limit(5, OperatorLimit.Delete, 1));
            Assert.Equal("admin", LimitUtils.LimitNew(5, OperatorLimit.Print, 1));
            Assert.Equal("1111", LimitUtils.GetLimitStr(5, "", LimitUtils.AdminUserID));
        }

        [Fact]
        public void TheRightsPageWritesOneRightsBlockAndLeavesTheOthers()
        {
            string rights = LimitUtils.SetLimitStr(1, "1010", "1111");
            Assert.Equal("11111010", rights);
            // a right beyond the end pads the rights between with zeros
            rights = LimitUtils.SetLimitStr(3, "0001", rights);
            Assert.Equal("1111101000000001", rights);
            Assert.Equal("0000", LimitUtils.GetLimitStr(2, rights, "00002"));
            Assert.True(LimitUtils.GetLimit(3, (int)OperatorLimit.Print, rights));
        }
    }
}
