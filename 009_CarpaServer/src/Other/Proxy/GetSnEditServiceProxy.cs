using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's GetSnEdit page.
    /// </summary>
    public class GetSnEditServiceProxy : PageServiceProxy
    {
        public GetSnEditServiceProxy()
            : base("CarpaServer/CarpaServer.Other.GetSnEditService.ajax")
        {
        }

        public int CheckSnCodeRepeart(string goodsorderid, string ptypeid, string ktypeid, string cmode, System.Collections.IList data)
        {
            return base.Invoke<int>("CheckSnCodeRepeart", new Carpa.Collections.HashObject(new string[] { "goodsorderid", "ptypeid", "ktypeid", "cmode", "data" }, new object[] { goodsorderid, ptypeid, ktypeid, cmode, data }));
        }

        public void LoadBrGridCheckEdCountData(Carpa.Collections.IHashObject postArgs, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("LoadBrGridCheckEdCountData", new Carpa.Collections.HashObject(new string[] { "postArgs" }, new object[] { postArgs }), onSuccess);
        }

        public void LoadBrGridCheckInfoData(Carpa.Collections.IHashObject poSetsM, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("LoadBrGridCheckInfoData", new Carpa.Collections.HashObject(new string[] { "poSetsM" }, new object[] { poSetsM }), onSuccess);
        }

        public void LoadBrGridDataCheckCount(Carpa.Collections.IHashObject poSetsM, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("LoadBrGridDataCheckCount", new Carpa.Collections.HashObject(new string[] { "poSetsM" }, new object[] { poSetsM }), onSuccess);
        }

        public void LoadBrGridGoodsData(Carpa.Collections.IHashObject hRQStartData, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("LoadBrGridGoodsData", new Carpa.Collections.HashObject(new string[] { "hRQStartData" }, new object[] { hRQStartData }), onSuccess);
        }

        public System.Collections.IList LoadBrGridOutputData(Carpa.Collections.IHashObject hRQStartData)
        {
            return base.Invoke<System.Collections.IList>("LoadBrGridOutputData", new Carpa.Collections.HashObject(new string[] { "hRQStartData" }, new object[] { hRQStartData }));
        }

        public void LoadBrGridPhysicalData(Carpa.Collections.IHashObject hRQStartData, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("LoadBrGridPhysicalData", new Carpa.Collections.HashObject(new string[] { "hRQStartData" }, new object[] { hRQStartData }), onSuccess);
        }

        public void LoadBrGridPYGoodsData(Carpa.Collections.IHashObject hRQStartData, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("LoadBrGridPYGoodsData", new Carpa.Collections.HashObject(new string[] { "hRQStartData" }, new object[] { hRQStartData }), onSuccess);
        }

        public void LoadBrGridPYIniallot(Carpa.Collections.IHashObject poSetsM, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("LoadBrGridPYIniallot", new Carpa.Collections.HashObject(new string[] { "poSetsM" }, new object[] { poSetsM }), onSuccess);
        }
    }
}
