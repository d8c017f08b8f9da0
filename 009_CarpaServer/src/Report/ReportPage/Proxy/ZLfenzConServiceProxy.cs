using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's ZLfenzCon page.
    /// </summary>
    public class ZLfenzConServiceProxy : PageServiceProxy
    {
        public ZLfenzConServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.ZLfenzConService.ajax")
        {
        }

        public void GetAccountYearCfg(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetAccountYearCfg", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public void GetAccountYearCfgReturnvalue(Carpa.Collections.IHashObject obj)
        {
            base.Invoke("GetAccountYearCfgReturnvalue", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }));
        }

        public void IsClass(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("IsClass", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }
    }
}
