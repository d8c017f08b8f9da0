using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's MRPSetParams page.
    /// </summary>
    public class MRPSetParamsServiceProxy : PageServiceProxy
    {
        public MRPSetParamsServiceProxy()
            : base("CarpaServer/CarpaServer.Other.MRPSetParamsService.ajax")
        {
        }

        public void UpdateMrpParams(System.Collections.IList list, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("UpdateMrpParams", new Carpa.Collections.HashObject(new string[] { "list" }, new object[] { list }), onSuccess);
        }
    }
}
