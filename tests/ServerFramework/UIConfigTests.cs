using System.Web.SessionState;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.Script.UI;
using Xunit;

namespace Tests.ServerFramework
{
    public class PlainPageService : PageService
    {
    }

    public class UIConfigTests
    {
        [Fact]
        public void AGridLayoutSavedByAUserComesBackWithTheirNextFormLoad()
        {
            GridConfig.RegisterStoreProvider(GridConfig.CreateDefaultStore("userID"));
            SessionStateItemCollection session = new SessionStateItemCollection();
            session["userID"] = "u-config-test";
            JavaScriptSerializer serializer = JavaScriptSerializer.CreateInstance();

            FakeRequest save = FakeRequest.PostAjax("/Galbenia.Web/Galbenia.Web.Script.DataService.ajax", "SaveGridConfig",
                "{\"gridId\":\"g1\",\"data\":{\"ColumnsVisible\":{\"price\":false}}}", session);
            FakeRequest load = FakeRequest.PostAjax("/Tests/Tests.ServerFramework.PlainPageService.ajax", "_GetServerContextData",
                "{\"formId\":\"F2\",\"clientInfo\":{\"__Grids\":[\"g1\",\"g2\"]}}", session);

            Assert.Equal("null", save.ResponseText);
            IHashObject grids = serializer.Deserialize<HashObject>(load.ResponseText).GetValue<IHashObject>("__Grids");
            Assert.False(grids.GetValue<IHashObject>("g1").GetValue<IHashObject>("ColumnsVisible").GetValue<bool>("price", true));
            Assert.False(grids.ContainsKey("g2"));
        }
    }
}
