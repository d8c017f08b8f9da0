using System.Collections.Generic;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Xunit;

namespace Tests.ServerFramework
{
    [NeedLogin]
    public class OrderTestService : PageService
    {
        [WebMethod]
        public decimal Total(HashObject order, int count)
        {
            return order.GetValue<decimal>("price") * count;
        }

        [WebMethod(NeedLogin = false)]
        public string Ping()
        {
            return "pong";
        }

        public string NotAWebMethod()
        {
            return "hidden";
        }
    }

    public class AjaxHandlerTests
    {
        private const string ServicePath = "/Tests/Tests.ServerFramework.OrderTestService.ajax";

        static AjaxHandlerTests()
        {
            Page.RegisterLoginPage("~/Login.gaml", "userID");
        }

        private static FakeRequest Call(string method, string json, bool loggedIn)
        {
            FakeRequest request = new FakeRequest(ServicePath, "/" + method, "POST", "application/json; charset=utf-8", json);
            HttpContext context = request.CreateContext(loggedIn ? new Dictionary<string, object> { { "userID", "00001" } } : new Dictionary<string, object>());
            HttpContext.Current = context;
            try
            {
                IHttpHandler handler = new AjaxHandlerFactory().GetHandler(context, "POST", ServicePath + "/" + method, null);
                handler.ProcessRequest(context);
                context.Response.Flush();
            }
            finally
            {
                HttpContext.Current = null;
            }
            return request;
        }

        [Fact]
        public void CallsTheWebMethodWithTheNamedParametersOfTheJsonBody()
        {
            FakeRequest request = Call("Total", "{\"count\":4,\"order\":{\"price\":2.5}}", true);

            Assert.Equal(10m, JavaScriptSerializer.CreateInstance().Deserialize<decimal>(request.ResponseText));
        }

        [Fact]
        public void NeedLoginRefusesASessionWithoutTheLoginVariable()
        {
            FakeRequest refused = Call("Total", "{\"count\":1,\"order\":{\"price\":1}}", false);
            FakeRequest open = Call("Ping", "{}", false);

            Assert.Equal(500, refused.Status);
            Assert.Equal("true", refused.ResponseHeaders["jsonerror"]);
            Assert.Contains("会话已失效", ErrorMessage(refused));
            Assert.Equal("pong", JavaScriptSerializer.CreateInstance().Deserialize<string>(open.ResponseText));
        }

        [Fact]
        public void UnknownMethodsMissingParametersAndBadJsonAnswerWithTheErrorObject()
        {
            Assert.Contains("NotAWebMethod", ErrorMessage(Call("NotAWebMethod", "{}", true)));
            Assert.Contains("missing value for parameter: 'count'", ErrorMessage(Call("Total", "{\"order\":{}}", true)));
            Assert.Equal(500, Call("Total", "{\"count\":", true).Status);
        }

        private static string ErrorMessage(FakeRequest request)
        {
            IHashObject error = JavaScriptSerializer.CreateInstance().Deserialize<HashObject>(request.ResponseText);
            return error.GetValue<string>("Message");
        }
    }
}
