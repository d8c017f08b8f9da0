using CarpaServer.Common;
using Xunit;

namespace Tests.ServerApp.NewOA
{
    /// <summary>
    /// The OA pages read an operator's catalog rights from OA_Right's right string, one character a
    /// right in the order BBS_ArticleRightListService writes them (read, write, view rights, delete, ...).
    /// </summary>
    public class OaRightTests
    {
        [Fact]
        public void EachRightIsTheCharacterAtItsPosition()
        {
            LoginUserInfo user = LoginUserInfo.GetInstance();
            string rights = "10100001";

            Assert.True(user.OA_IsRightCatalog(OperatorLimit.BBS_RIGHT_READ, rights));
            Assert.False(user.OA_IsRightCatalog(OperatorLimit.BBS_RIGHT_WRITE, rights));
            Assert.True(user.OA_IsRightCatalog(OperatorLimit.BBS_RIGHT_VIEWEMULATE, rights));
            Assert.False(user.OA_IsRightCatalog(OperatorLimit.BBS_RIGHT_READ, ""));
        }

        [Fact]
        public void ACatalogListedWithoutARightRowIsOpenOnTheDesktopOnly()
        {
            LoginUserInfo user = LoginUserInfo.GetInstance();

            Assert.True(user.OA_IsRight(OperatorLimit.BBS_RIGHT_READ, "NULL"));
            Assert.False(user.OA_IsRightCatalog(OperatorLimit.BBS_RIGHT_READ, "NULL"));
            Assert.False(user.OA_IsRight(OperatorLimit.BBS_RIGHT_WRITE, "10000000"));
        }
    }
}
