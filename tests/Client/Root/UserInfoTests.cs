using System;
using Carpa.Collections;
using CarpaClient;
using Xunit;

namespace Tests.Client.Root
{
    /// <summary>
    /// New bills and query conditions default to the login date: the day the operator's data came
    /// to the client, as text the pages parse.
    /// </summary>
    public class UserInfoTests
    {
        [Fact]
        public void TheLoginDateIsTheDayTheOperatorSignedIn()
        {
            var user = new HashObject();
            user["userID"] = "00007";
            new UserInfo().SetData(user);

            Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), UserInfo.LoginDate);
            Assert.Equal(DateTime.Today, DateTime.Parse(UserInfo.LoginDate));
        }
    }
}
