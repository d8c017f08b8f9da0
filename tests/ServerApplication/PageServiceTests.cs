using System;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Tests.ServerFramework;
using Xunit;

namespace Tests.ServerApplication
{
    /// <summary>
    /// The web application in an application domain of its own, configured by the web
    /// application's own Web.config (../web/Web.config): Global.Application_Start runs once, then
    /// requests go through the framework's .ajax handler.
    /// </summary>
    public sealed class WebApplication : MarshalByRefObject
    {
        private static WebApplication instance;

        public static WebApplication Instance
        {
            get
            {
                if (instance == null)
                {
                    AppDomainSetup setup = new AppDomainSetup();
                    string folder = System.IO.Path.GetDirectoryName(new Uri(typeof(WebApplication).Assembly.CodeBase).LocalPath);
                    setup.ApplicationBase = folder;
                    setup.ConfigurationFile = System.IO.Path.Combine(folder, "web", "Web.config");
                    AppDomain domain = AppDomain.CreateDomain("CarpaServer", null, setup);
                    WebApplication application = (WebApplication)domain.CreateInstanceAndUnwrap(typeof(WebApplication).Assembly.FullName, typeof(WebApplication).FullName);
                    application.Start();
                    instance = application;
                }
                return instance;
            }
        }

        private void Start()
        {
            global::CarpaServer.Global application = new global::CarpaServer.Global();
            typeof(global::CarpaServer.Global)
                .GetMethod("Application_Start", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(application, new object[] { application, EventArgs.Empty });
        }

        /// <summary>
        /// POSTs json to servicePath/method as the client's proxy does; returns the status and the body.
        /// </summary>
        public string[] Post(string servicePath, string method, string json, string userID, string connectionString = null)
        {
            SessionStateItemCollection session = new SessionStateItemCollection();
            if (userID != null) session["userID"] = userID;
            if (connectionString != null) session["connectionString"] = connectionString;
            FakeRequest request = FakeRequest.PostAjax(servicePath, method, json, session);
            return new string[] { request.Status.ToString(), request.ResponseText };
        }

        /// <summary>
        /// GETs path?query through the framework's script page handler, as a browser opens a page
        /// (in the session of userID, where one is given); returns the status and the body.
        /// </summary>
        public string[] GetPage(string path, string query, string userID = null)
        {
            FakeRequest request = new FakeRequest(path, String.Empty, "GET", null, null) { Query = query };
            SessionStateItemCollection session = new SessionStateItemCollection();
            if (userID != null) session["userID"] = userID;
            HttpContext context = request.CreateContext(session);
            HttpContext.Current = context;
            try
            {
                ((IHttpHandler)new ScriptHandler()).ProcessRequest(context);
                context.Response.Flush();
            }
            finally
            {
                HttpContext.Current = null;
            }
            return new string[] { request.Status.ToString(), request.ResponseText };
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    public class StartServiceTests
    {
        private const string ServicePath = "/CarpaServer/CarpaServer.Start.V3StartService.ajax";

        private static string[] HasAuthority(string limName, string userID)
        {
            return WebApplication.Instance.Post(ServicePath, "HasAuthority", "{\"limName\":\"" + limName + "\"}", userID);
        }

        private static bool Answer(string[] response)
        {
            Assert.Equal("200", response[0]);
            return JavaScriptSerializer.CreateInstance().Deserialize<bool>(response[1]);
        }

        [Fact]
        public void TheGuideIsAlwaysAllowedAndAnUnknownRightNever()
        {
            Assert.True(Answer(HasAuthority(" Guide ", "00002")));
            Assert.False(Answer(HasAuthority("LIMIT_NO_SUCH_RIGHT", "00002")));
        }

        [Fact]
        public void TheStartServiceNeedsTheLoginThatGlobalRegistered()
        {
            string[] refused = HasAuthority("guide", null);

            Assert.Equal("500", refused[0]);
            Assert.Contains("会话已失效", refused[1]);
        }
    }

    public class BuySuggestExpressionTests
    {
        private static bool IsExpression(string expression)
        {
            string[] response = WebApplication.Instance.Post("/CarpaServer/CarpaServer.Buy.BuySuggestExpressionService.ajax",
                "IsExpression", "{\"expression\":\"" + expression + "\"}", null);
            Assert.Equal("200", response[0]);
            return JavaScriptSerializer.CreateInstance().Deserialize<bool>(response[1]);
        }

        [Fact]
        public void AFormulaIsValidWhenItComputesEvenToInfinity()
        {
            Assert.True(IsExpression("(3+4)*2"));
            Assert.True(IsExpression("1/0"));
            Assert.False(IsExpression("3+"));
        }
    }

    public class PartnerEditTests
    {
        /// <summary>
        /// A partner's save as the edit page's proxy sends it (obj, and list as null) reaches
        /// BtypeEditService.Save and runs on into BtypePageHelper.Save, which ends at the account
        /// database: without a login the session names none.
        /// </summary>
        [Fact]
        public void APartnerSaveReachesTheHelperAndEndsAtTheAccountDatabase()
        {
            string[] response = WebApplication.Instance.Post("/CarpaServer/CarpaServer.Base.BtypeEditService.ajax", "Save",
                "{\"obj\":{\"typeid\":\"0000200001\",\"usercode\":\"K01\",\"fullname\":\"客户一\",\"basetype\":\"gtype\"},\"list\":null}", null);

            Assert.Equal("500", response[0]);
            Assert.Contains("connectionString", response[1]);
        }
    }

    public class AttachmentPageTests
    {
        /// <summary>
        /// The personal mail's attachment address (NewOA/AttachmentDownLoader.gspx?id=&amp;type=down)
        /// reaches BBS_Article's download for a logged-in user, which ends at the account database:
        /// the session here names none. Without a login it goes to the login page instead.
        /// </summary>
        [Fact]
        public void TheMailAttachmentAddressReachesTheArticleDownloadOnlyAfterALogin()
        {
            string[] response = WebApplication.Instance.GetPage("/NewOA/AttachmentDownLoader.gspx", "id=1&type=down", "00002");
            string[] refused = WebApplication.Instance.GetPage("/NewOA/AttachmentDownLoader.gspx", "id=1&type=down");

            Assert.Equal("200", response[0]);
            Assert.Contains("connectionString", response[1]);
            Assert.Equal("302", refused[0]);
            Assert.DoesNotContain("connectionString", refused[1]);
        }
    }

    public class SaleRankingTests
    {
        /// <summary>
        /// The brand sales ranking's form (SaleSystem/UQrySaleListPBAction) opens
        /// UQrySaleListPBService, whose pager's first page runs UQrySaleListPBDataSourceHelper's
        /// procedure (FN_FZDJTJGetAllVchLbk) on the session's account database, here a server that
        /// is not there.
        /// </summary>
        [Fact]
        public void TheRankingFormRunsTheHelpersProcedure()
        {
            string[] response = WebApplication.Instance.Post("/CarpaServer/CarpaServer.SaleSystem.UQrySaleListPBService.ajax", "_GetServerContextData",
                "{\"formId\":\"F1\",\"clientInfo\":{\"UQrySaleListPBDataSource\":{\"PageSize\":10,\"ShowAll\":false,\"ConfigGUID\":\"g\"},\"__GridInfos\":{\"g\":{\"NumberTypeNames\":{\"numberFields\":{}},\"BaseInfoColumns\":[]}},\"__Params\":{\"startdate\":\"2026-12-01\",\"enddate\":\"2026-12-15\"}}}", "00002",
                "Data Source=127.0.0.1,1;Initial Catalog=none;User ID=none;Password=none;Connect Timeout=1");

            Assert.Equal("500", response[0]);
            Assert.Contains("DbHelper.ExecuteProcedure (System.String procedureName, System.Object[] values)", response[1]);
            Assert.Contains("UQrySaleListPBDataSourceHelper.DoQuery", response[1]);
        }
    }

    public class UpLoadPicTests
    {
        /// <summary>
        /// The forum product editor (NewOA/CPCX_LunTanEditAction.doUpImg) opens the upload page with
        /// a ptypeid and no style: the page opens on the plain image save. The client reports its
        /// caches as current, so none is read from the database.
        /// </summary>
        [Fact]
        public void TheUploadPageOpensWithoutAStyle()
        {
            string caches = "\"sysdata\":9,\"sysdata1\":9,\"userconfig\":9,\"userinfo\":9,\"operatorlimit\":9,\"syscon\":9,\"CorrelativeActionConfig\":9";
            string[] response = WebApplication.Instance.Post("/CarpaServer/CarpaServer.Base.UpLoadPicService.ajax", "_GetServerContextData",
                "{\"formId\":\"F1\",\"clientInfo\":{\"__Caches\":{" + caches + "},\"__Params\":{\"ptypeid\":\"1\"}}}", "00002");

            Assert.Equal("200", response[0]);
            Assert.Contains("SaveImg", response[1]);
        }
    }
}
