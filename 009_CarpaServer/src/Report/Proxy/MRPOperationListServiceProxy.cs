using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's MRPOperationList page.
    /// </summary>
    public class MRPOperationListServiceProxy : PageServiceProxy
    {
        public MRPOperationListServiceProxy()
            : base("CarpaServer/CarpaServer.Report.MRPOperationListService.ajax")
        {
        }

        public void DeleteMrp(int vchcode, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("DeleteMrp", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }), onSuccess);
        }

        public bool IsExistMrp(int vchcode)
        {
            return base.Invoke<bool>("IsExistMrp", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }
    }
}
