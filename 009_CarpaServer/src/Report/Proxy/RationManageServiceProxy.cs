using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's RationManage page.
    /// </summary>
    public class RationManageServiceProxy : PageServiceProxy
    {
        public RationManageServiceProxy()
            : base("CarpaServer/CarpaServer.Report.RationManageService.ajax")
        {
        }

        public System.Collections.IList GetRationAudit(int vchtype)
        {
            return base.Invoke<System.Collections.IList>("GetRationAudit", new Carpa.Collections.HashObject(new string[] { "vchtype" }, new object[] { vchtype }));
        }

        public void CreateDly(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("CreateDly", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }

        public void SaveRationCheck(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("SaveRationCheck", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }
    }
}
