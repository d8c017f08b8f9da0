using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's GetAndReturnProfitsManger page.
    /// </summary>
    public class GetAndReturnProfitsMangerServiceProxy : PageServiceProxy
    {
        public GetAndReturnProfitsMangerServiceProxy()
            : base("CarpaServer/CarpaServer.Other.GetAndReturnProfitsMangerService.ajax")
        {
        }

        public void DeleteProfits(Carpa.Collections.IHashObject info)
        {
            base.Invoke("DeleteProfits", new Carpa.Collections.HashObject(new string[] { "info" }, new object[] { info }));
        }

        public int IsProfitsCanDo(string vchcode)
        {
            return base.Invoke<int>("IsProfitsCanDo", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        public bool IsProfitsDeleted(string vchcode)
        {
            return base.Invoke<bool>("IsProfitsDeleted", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        public void SetGetAndReturnProfits(Carpa.Collections.IHashObject info, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("SetGetAndReturnProfits", new Carpa.Collections.HashObject(new string[] { "info" }, new object[] { info }), onSuccess);
        }
    }
}
