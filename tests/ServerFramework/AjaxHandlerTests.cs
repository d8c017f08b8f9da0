using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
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

        [WebMethod]
        public string Rename([Galbenia.Web.Validation.Validators.NotEmpty] string name)
        {
            return name.ToUpperInvariant();
        }

        [WebMethod(NeedLogin = false)]
        public string Ping()
        {
            return "pong";
        }

        [WebMethod]
        public string Upload(IDictionary<string, object> form)
        {
            return ((HttpPostedFile)form["photo"]).FileName + " " + form["note"];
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
            SessionStateItemCollection session = new SessionStateItemCollection();
            if (loggedIn) session["userID"] = "00001";
            return FakeRequest.PostAjax(ServicePath, method, json, session);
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

        [Fact]
        public void AParameterValidatorRefusesAnEmptyValue()
        {
            Assert.Equal("ANN", JavaScriptSerializer.CreateInstance().Deserialize<string>(Call("Rename", "{\"name\":\"ann\"}", true).ResponseText));
            Assert.Contains("参数“name”验证失败", ErrorMessage(Call("Rename", "{\"name\":\"\"}", true)));
        }

        [Fact]
        public void AnUploadWithTwoFilesUnderOneFieldNameReachesTheWebMethod()
        {
            string body = String.Join("\r\n",
                "--B", "Content-Disposition: form-data; name=\"_dataField\"", "", "{\"note\":\"shop\"}",
                "--B", "Content-Disposition: form-data; name=\"photo\"; filename=\"a.png\"", "Content-Type: image/png", "", "A",
                "--B", "Content-Disposition: form-data; name=\"photo\"; filename=\"b.png\"", "Content-Type: image/png", "", "B",
                "--B--", "");
            SessionStateItemCollection session = new SessionStateItemCollection();
            session["userID"] = "00001";

            FakeRequest request = FakeRequest.PostAjax(ServicePath, "Upload", body, session, "multipart/form-data; boundary=B");

            Assert.Equal("a.png shop", JavaScriptSerializer.CreateInstance().Deserialize<string>(request.ResponseText));
        }

        private static string ErrorMessage(FakeRequest request)
        {
            IHashObject error = JavaScriptSerializer.CreateInstance().Deserialize<HashObject>(request.ResponseText);
            return error.GetValue<string>("Message");
        }
    }
}
