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

        /// <summary>Whether bills were already made from the count of that warehouse and tag.</summary>
        public bool BillSaved(string ktypeid, string updatetag)
        {
            return base.Invoke<bool>("BillSaved", new Carpa.Collections.HashObject(new string[] { "ktypeid", "updatetag" }, new object[] { ktypeid, updatetag }));
        }

        /// <summary>The sheet's rows, read at once.</summary>
        public System.Collections.IList GetDataSource(Carpa.Collections.IHashObject pageParams)
        {
            return base.Invoke<System.Collections.IList>("GetDataSource", new Carpa.Collections.HashObject(new string[] { "pageParams" }, new object[] { pageParams }));
        }

        /// <summary>The stock rows of the selected products, each with target's fields.</summary>
        public void GetPtypeListMulti(Carpa.Collections.IHashObjectList selectPtype, Carpa.Collections.IHashObject target, string pdmode, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetPtypeListMulti", new Carpa.Collections.HashObject(new string[] { "selectPtype", "target", "pdmode" }, new object[] { selectPtype, target, pdmode }), onSuccess);
        }

        /// <summary>Merges the split counts of the sheet when the split count ends.</summary>
        public void PartCheckMerge(Carpa.Collections.IHashObject pageParams, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("PartCheckMerge", new Carpa.Collections.HashObject(new string[] { "pageParams" }, new object[] { pageParams }), onSuccess);
        }

        /// <summary>The stock batches of one product with packing detail.</summary>
        public System.Collections.IList QueryOnePgGoodsStocks(Carpa.Collections.IHashObject inData)
        {
            return base.Invoke<System.Collections.IList>("QueryOnePgGoodsStocks", new Carpa.Collections.HashObject(new string[] { "inData" }, new object[] { inData }));
        }

        /// <summary>The book stock of the sheet's products again, as at its end date.</summary>
        public void RefurbishGoods(Carpa.Collections.IHashObject pageParams, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("RefurbishGoods", new Carpa.Collections.HashObject(new string[] { "pageParams" }, new object[] { pageParams }), onSuccess);
        }

        /// <summary>The serial numbers in stock of one row's product and batch.</summary>
        public System.Collections.IList SetSnDetailData(Carpa.Collections.IHashObject inData)
        {
            return base.Invoke<System.Collections.IList>("SetSnDetailData", new Carpa.Collections.HashObject(new string[] { "inData" }, new object[] { inData }));
        }

        /// <summary>Makes the gain and loss bills of the count; "@dlycnt" is how many.</summary>
        public void StockToDly(Carpa.Collections.IHashObject pageParams, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("StockToDly", new Carpa.Collections.HashObject(new string[] { "pageParams" }, new object[] { pageParams }), onSuccess);
        }

        /// <summary>Numbers the bills just made; the result maps each vchcode to its vchtype.</summary>
        public void UpdateBillNumber(string macAddress, string pdmode, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("UpdateBillNumber", new Carpa.Collections.HashObject(new string[] { "macAddress", "pdmode" }, new object[] { macAddress, pdmode }), onSuccess);
        }

        /// <summary>Marks the count's history (allover when the split count ended).</summary>
        public void UpdateCheckHistory(Carpa.Collections.IHashObject pageParams, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("UpdateCheckHistory", new Carpa.Collections.HashObject(new string[] { "pageParams" }, new object[] { pageParams }), onSuccess);
        }
    }
}
