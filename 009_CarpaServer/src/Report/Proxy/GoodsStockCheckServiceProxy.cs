using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's GoodsStockCheck page.
    /// </summary>
    public class GoodsStockCheckServiceProxy : PageServiceProxy
    {
        public GoodsStockCheckServiceProxy()
            : base("CarpaServer/CarpaServer.Report.GoodsStockCheckService.ajax")
        {
        }

        public bool CheckSnExist(Carpa.Collections.IHashObject pTmp)
        {
            return base.Invoke<bool>("CheckSnExist", new Carpa.Collections.HashObject(new string[] { "pTmp" }, new object[] { pTmp }));
        }

        public void DeleteCheckData(Carpa.Collections.IHashObject pageParams)
        {
            base.Invoke("DeleteCheckData", new Carpa.Collections.HashObject(new string[] { "pageParams" }, new object[] { pageParams }));
        }

        public void GetDataSource(Carpa.Collections.IHashObject pageParams, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetDataSource", new Carpa.Collections.HashObject(new string[] { "pageParams" }, new object[] { pageParams }), onSuccess);
        }

        public Carpa.Collections.IHashObject GetKwtypeQtyTotal(Carpa.Collections.IHashObject request)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("GetKwtypeQtyTotal", new Carpa.Collections.HashObject(new string[] { "request" }, new object[] { request }));
        }

        public System.Collections.IList GetpgCheckedCount(Carpa.Collections.IHashObject dataParams)
        {
            return base.Invoke<System.Collections.IList>("GetpgCheckedCount", new Carpa.Collections.HashObject(new string[] { "dataParams" }, new object[] { dataParams }));
        }

        public void GetPtypeList(Carpa.Collections.IHashObject rowData, string pdmode, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetPtypeList", new Carpa.Collections.HashObject(new string[] { "rowData", "pdmode" }, new object[] { rowData, pdmode }), onSuccess);
        }

        public bool IsCheckMode(Carpa.Collections.IHashObject pageParams)
        {
            return base.Invoke<bool>("IsCheckMode", new Carpa.Collections.HashObject(new string[] { "pageParams" }, new object[] { pageParams }));
        }

        public System.Collections.IList LoadSnDetailData(Carpa.Collections.IHashObject pData)
        {
            return base.Invoke<System.Collections.IList>("LoadSnDetailData", new Carpa.Collections.HashObject(new string[] { "pData" }, new object[] { pData }));
        }

        public bool QueryCheckCount(string updatetag, string ktypeid, string pdmode)
        {
            return base.Invoke<bool>("QueryCheckCount", new Carpa.Collections.HashObject(new string[] { "updatetag", "ktypeid", "pdmode" }, new object[] { updatetag, ktypeid, pdmode }));
        }

        public int SaveCheckData(System.Collections.IList list, Carpa.Collections.IHashObject pageParams)
        {
            return base.Invoke<int>("SaveCheckData", new Carpa.Collections.HashObject(new string[] { "list", "pageParams" }, new object[] { list, pageParams }));
        }
    }
}
