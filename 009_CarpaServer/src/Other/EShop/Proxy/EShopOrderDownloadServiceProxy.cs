using Carpa.Net;

namespace CarpaServer.Other.EShop.Proxy
{
    /// <summary>
    /// The page service of the client's EShopOrderDownload page.
    /// </summary>
    public class EShopOrderDownloadServiceProxy : PageServiceProxy
    {
        public EShopOrderDownloadServiceProxy()
            : base("CarpaServer/CarpaServer.Other.EShop.EShopOrderDownloadService.ajax")
        {
        }

        public Carpa.Collections.IHashObject CheckDownLoadOrderData(string startDate, string endDate)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("CheckDownLoadOrderData", new Carpa.Collections.HashObject(new string[] { "startDate", "endDate" }, new object[] { startDate, endDate }));
        }

        public void DownLoadOrderData(System.Collections.IList orderDownLoadeshoporders, System.Collections.IList goodsRetrunBilleshoporders, bool isTrue, string ktypeID, string startdate, string nowdatetime, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            base.Invoke<string>("DownLoadOrderData", new Carpa.Collections.HashObject(new string[] { "orderDownLoadeshoporders", "goodsRetrunBilleshoporders", "isTrue", "ktypeID", "startdate", "nowdatetime" }, new object[] { orderDownLoadeshoporders, goodsRetrunBilleshoporders, isTrue, ktypeID, startdate, nowdatetime }), onSuccess);
        }

        public void DownLoadYUNF(string startDate, string endDate, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            base.Invoke<string>("DownLoadYUNF", new Carpa.Collections.HashObject(new string[] { "startDate", "endDate" }, new object[] { startDate, endDate }), onSuccess);
        }

        public void SetUpdateQty(Carpa.Collections.IHashObject iSetUpdateQty)
        {
            base.Invoke("SetUpdateQty", new Carpa.Collections.HashObject(new string[] { "iSetUpdateQty" }, new object[] { iSetUpdateQty }));
        }

        public void TruncateMultiSelectKtype()
        {
            base.Invoke("TruncateMultiSelectKtype", new Carpa.Collections.HashObject());
        }
    }
}
