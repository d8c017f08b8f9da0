using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Bill.Proxy
{
    /// <summary>
    /// The page service of the goods bill pages' form action (GoodsBasePageAction.Service).
    /// </summary>
    public class GoodsBasePageServiceProxy : PageServiceProxy
    {
        public GoodsBasePageServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.GoodsBasePageService.ajax")
        {
        }

        // The calls of the goods bill pages, written from their callers.

        /// <summary>Whether an order may be modified (0: it may; cmode, oldvchcode, newvchcode, vchtype).</summary>
        public int CanModiOrderBill(IHashObject data)
        {
            return Invoke<int>("CanModiOrderBill", new HashObject(new string[] { "data" }, new object[] { data }));
        }

        /// <summary>Whether a saved bill may be modified (0 or 1: it may).</summary>
        public int CanModifyBill(int vchtype, int vchcode)
        {
            return Invoke<int>("CanModifyBill", new HashObject(new string[] { "vchtype", "vchcode" }, new object[] { vchtype, vchcode }));
        }

        /// <summary>The account lines of the bill's rows (dlyname: the table the rows stand in).</summary>
        public void GetAccountDetail(string dlyname, int vchcode, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke("GetAccountDetail", new HashObject(new string[] { "dlyname", "vchcode" }, new object[] { dlyname, vchcode }), onSuccess);
        }

        /// <summary>Whether the custom header field may be edited after the bill is posted.</summary>
        public bool GetAllowEditAfterPost(string fieldname)
        {
            return Invoke<bool>("GetAllowEditAfterPost", new HashObject(new string[] { "fieldname" }, new object[] { fieldname }));
        }

        /// <summary>The custom base-info kinds that custom header fields may pick from.</summary>
        public IList GetBaseTypeList()
        {
            return Invoke<IList>("GetBaseTypeList", new HashObject());
        }

        /// <summary>The product's virtual stock in the warehouse ("@sumqty").</summary>
        public void GetDisGoos(string ktypeid, string ptypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke("GetDisGoos", new HashObject(new string[] { "ktypeid", "ptypeid" }, new object[] { ktypeid, ptypeid }), onSuccess);
        }

        /// <summary>The bill type's custom display header fields.</summary>
        public IList GetDisplayCustomList(int vchtype)
        {
            return Invoke<IList>("GetDisplayCustomList", new HashObject(new string[] { "vchtype" }, new object[] { vchtype }));
        }

        /// <summary>The bill type's custom header fields.</summary>
        public IList GetHeaderCustomList(int vchtype)
        {
            return Invoke<IList>("GetHeaderCustomList", new HashObject(new string[] { "vchtype" }, new object[] { vchtype }));
        }

        /// <summary>The bill type's advanced audit settings.</summary>
        public IHashObject GetHightAuditData(int vchtype)
        {
            return Invoke<IHashObject>("GetHightAuditData", new HashObject(new string[] { "vchtype" }, new object[] { vchtype }));
        }

        /// <summary>The invoice type the bill was last invoiced with (-1: none).</summary>
        public int GetLastInvoiceType(string vchcode)
        {
            return Invoke<int>("GetLastInvoiceType", new HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        /// <summary>The full-amount promotions that the bill's lines reach (billdate, datalist, ...).</summary>
        public IList GetOnePromoFullMulti(IHashObject data)
        {
            return Invoke<IList>("GetOnePromoFullMulti", new HashObject(new string[] { "data" }, new object[] { data }));
        }

        /// <summary>The name of the price kind.</summary>
        public string GetPrtypeName(string prtypeid)
        {
            return Invoke<string>("GetPrtypeName", new HashObject(new string[] { "prtypeid" }, new object[] { prtypeid }));
        }

        /// <summary>The price kind of the warehouse's ration (empty: none).</summary>
        public string GetRationPRType(string ktypeid)
        {
            return Invoke<string>("GetRationPRType", new HashObject(new string[] { "ktypeid" }, new object[] { ktypeid }));
        }

        /// <summary>The settings of the custom header field ("must": it must be filled in).</summary>
        public IHashObject GetVSFHeaderMust(string fieldname)
        {
            return Invoke<IHashObject>("GetVSFHeaderMust", new HashObject(new string[] { "fieldname" }, new object[] { fieldname }));
        }

        /// <summary>Saves the custom header fields changed on a posted bill (CustomHeaderModifyData).</summary>
        public void SaveVsf(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SaveVsf", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        /// <summary>The production templates (filter: empty for all).</summary>
        public void LoadPRGridData(string filter, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke("LoadPRGridData", new HashObject(new string[] { "filter" }, new object[] { filter }), onSuccess);
        }
    }
}
