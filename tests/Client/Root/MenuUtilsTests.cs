using CarpaClient.CreateMenu;
using Xunit;

namespace Tests.Client.Root
{
    /// <summary>
    /// How the menus find their pages: a navigation address "limit∮names∫values" names the right
    /// it needs and the parameters of the page (NavigatePage, NavSetting, the search centre); a
    /// menu without a class of its own is found by its caption (the main page's menu bar).
    /// </summary>
    public class MenuUtilsTests
    {
        [Fact]
        public void NavigationAddressGivesItsRightAndPageParameters()
        {
            const string url = "1203∮stypeid,Mode∫00001,A";
            Assert.Equal(1203, MenuUtils.GetLimitID(url));
            var pageParams = MenuUtils.GetPageActionExecuteParam(url).PageParams;
            Assert.Equal(2, pageParams.Count);
            Assert.Equal("00001", pageParams["stypeid"]);
            // names and values are taken in lower case
            Assert.Equal("a", pageParams["mode"]);
        }

        [Fact]
        public void OneParameterAndAddressesWithoutParameters()
        {
            Assert.Equal("v", MenuUtils.GetPageActionExecuteParam("0∮Flag∫V").PageParams["flag"]);
            // an empty address needs no right and opens no page
            Assert.Equal(0, MenuUtils.GetLimitID(""));
            Assert.Null(MenuUtils.GetPageActionExecuteParam(null));
            // names without values are no parameters
            Assert.Null(MenuUtils.GetPageActionExecuteParam("5∮flag"));
        }

        [Fact]
        public void MenuWithoutClassIsFoundByItsCaption()
        {
            Assert.Equal("OutSystem", MenuUtils.GetOtherMenuClassName("退出系统"));
            Assert.Equal("Calculator", MenuUtils.GetOtherMenuClassName("计算器"));
            Assert.Equal(string.Empty, MenuUtils.GetOtherMenuClassName("没有这个菜单"));
        }
    }
}
