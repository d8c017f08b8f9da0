using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's FrmWarnConfig page.
    /// </summary>
    public class FrmWarnConfigServiceProxy : PageServiceProxy
    {
        public FrmWarnConfigServiceProxy()
            : base("CarpaServer/CarpaServer.Report.FrmWarnConfigService.ajax")
        {
        }

        public void BountBuild(Carpa.Collections.IHashObject pageParams, string configNo, System.Collections.IList parid)
        {
            base.Invoke("BountBuild", new Carpa.Collections.HashObject(new string[] { "pageParams", "configNo", "parid" }, new object[] { pageParams, configNo, parid }));
        }

        public object CheckKtype(Carpa.Collections.IHashObject pageParams)
        {
            return base.Invoke<object>("CheckKtype", new Carpa.Collections.HashObject(new string[] { "pageParams" }, new object[] { pageParams }));
        }

        public void InsertWarn(Carpa.Collections.IHashObject pageparams, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("InsertWarn", new Carpa.Collections.HashObject(new string[] { "pageparams" }, new object[] { pageparams }), onSuccess);
        }

        public Carpa.Collections.IHashObject ModifyData(Carpa.Collections.IHashObject pageParams, string configNo, System.Collections.IList parid)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("ModifyData", new Carpa.Collections.HashObject(new string[] { "pageParams", "configNo", "parid" }, new object[] { pageParams, configNo, parid }));
        }
    }
}
