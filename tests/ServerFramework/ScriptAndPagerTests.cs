using System;
using System.Text;
using System.Web.SessionState;
using Galbenia.Web.Ajax;
using Galbenia.Web.Configuration;
using Galbenia.Web.Script;
using Galbenia.Web.Script.Internal;
using Xunit;

namespace Tests.ServerFramework
{
    /// <summary>
    /// Rows 0 .. count-1 of a list kept in memory.
    /// </summary>
    public class NumberPager : PagerDataSource, IPagerDataSourceGetQueryParams
    {
        public override int GetItemCount()
        {
            return 5;
        }

        public override object GetItemList(int first, int count)
        {
            HashObjectList rows = new HashObjectList();
            for (int i = first; i < Math.Min(5, first + count); i++)
            {
                rows.Add(new HashObject(new[] { "n" }, i));
            }
            return rows;
        }

        public object GetQueryParams()
        {
            return null;
        }
    }

    public class NumberPageService : PageService
    {
        public override void Initialize()
        {
            Context["numbers"] = new NumberPager();
        }
    }

    public class ScriptAndPagerTests
    {
        [Fact]
        public void AScriptRunsCoreTagsAndExpressions()
        {
            string html = ScriptRunner.RunText("test.gaml",
                "<p xmlns:c=\"Galbenia.Core\"><c:Set Var=\"n\" Value=\"${2 + 3}\"/>" +
                "<c:ForEach Items=\"a,b\" Var=\"i\"><b>${i}${n}</b></c:ForEach>" +
                "<c:If Test=\"${n &gt; 4 &amp;&amp; empty missing}\">big</c:If><c:If Test=\"${n == 3}\">three</c:If></p>");

            Assert.Equal("<p><b>a5</b><b>b5</b>big</p>", html.Replace("\r", "").Replace("\n", "").Replace("\t", ""));
        }

        [Fact]
        public void UnknownTagsAndBadExpressionsSayWhereTheyStand()
        {
            ScriptException unknown = Assert.Throws<ScriptException>(() =>
                ScriptRunner.RunText("bad.gaml", "<p xmlns:c=\"Galbenia.Core\">\n<c:Nope/></p>"));
            ScriptException bad = Assert.ThrowsAny<ScriptException>(() =>
                ScriptRunner.RunText("bad.gaml", "<p xmlns:c=\"Galbenia.Core\"><c:If Test=\"${1 +}\">x</c:If></p>"));

            Assert.Contains("Nope", unknown.Message);
            Assert.Contains("行 2", unknown.Message);
            Assert.Contains("1 +", bad.Message);
        }

        [Fact]
        public void APushedToolButtonHandsItsStateToItsScript()
        {
            // The page's folder maps to the framework's assembly, as AssemblyRegistration maps it under ASP.NET.
            GalbeniaWebSection.ApplicationSettings.PathMap["_Sys"] = "Galbenia.Web";
            ScriptContext context = new ScriptContext();
            context.HttpContext = new FakeRequest("/_Sys/tools.gspx", "", "GET", null, null).CreateContext(new SessionStateItemCollection());
            Parser parser = new Parser();
            parser.Context = context;
            StringBuilder html = new StringBuilder();
            parser.ParseText("<Page xmlns=\"Galbenia.UI\"><ToolBar><ToolButton Name=\"bold\" IconSrc=\"bold.gif\" Pushed=\"true\"/></ToolBar></Page>")
                .Compile().Run(context, new HtmlTextWriter(html, false));

            Assert.Contains("$create(Sys.UI.Controls.ToolButton, {\"pushed\":true}", html.ToString());
        }

        [Fact]
        public void AFormLoadRegistersItsPagerAndTheClientPagesThroughIt()
        {
            SessionStateItemCollection session = new SessionStateItemCollection();
            JavaScriptSerializer serializer = JavaScriptSerializer.CreateInstance();

            FakeRequest load = FakeRequest.PostAjax("/Tests/Tests.ServerFramework.NumberPageService.ajax", "_GetServerContextData",
                "{\"formId\":\"F1\",\"clientInfo\":{\"numbers\":{\"PageSize\":2,\"ShowAll\":false}}}", session);
            IHashObject numbers = serializer.Deserialize<HashObject>(load.ResponseText).GetValue<IHashObject>("numbers");

            Assert.Equal(5, numbers.GetValue<int>("ItemCount"));
            Assert.Equal(2, numbers.GetValue<HashObjectList>("FirstPageData").Count);
            string pagerId = numbers.GetValue<string>("PagerId");
            Assert.Equal("$F1$numbers", pagerId);

            FakeRequest page = FakeRequest.PostAjax("/Galbenia.Web/Galbenia.Web.Script.DataService.ajax", "GetPagerData",
                "{\"pagerId\":\"" + pagerId.Replace("$", "\\u0024") + "\",\"queryParams\":null,\"orders\":null,\"filter\":null,\"first\":4,\"count\":2}", session);
            IHashObject data = serializer.Deserialize<HashObject>(page.ResponseText);

            Assert.Equal(5, data.GetValue<int>("itemCount"));
            Assert.Equal(4, data.GetValue<HashObjectList>("itemList")[0].GetValue<int>("n"));
        }

        [Fact]
        public void APagerMissingFromTheSessionIsAnError()
        {
            FakeRequest page = FakeRequest.PostAjax("/Galbenia.Web/Galbenia.Web.Script.DataService.ajax", "GetPagerData",
                "{\"pagerId\":\"$F9$gone\",\"queryParams\":null,\"orders\":null,\"filter\":null,\"first\":0,\"count\":2}", new SessionStateItemCollection());

            Assert.Equal(500, page.Status);
        }
    }
}
