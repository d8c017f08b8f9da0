using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Bill.Proxy
{
    /// <summary>
    /// The page service of the client's goods bill pages (GoodsPage, GoodsBill and the bill
    /// checks): the methods the bill's save checks and pages call.
    /// </summary>
    public class BillWebServiceProxy : PageServiceProxy
    {
        public BillWebServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.BillWebService.ajax")
        {
        }

        /// <summary>The WeChat merchant id bound to the account atypeId; empty when none is bound.</summary>
        public string GetAtypeWxMchID(string atypeId)
        {
            return Invoke<string>("GetAtypeWxMchID", new HashObject(new string[] { "atypeId" }, new object[] { atypeId }));
        }

        /// <summary>Whether the bill number of the bill (vchcode, vchtype, billnumber, nwork, ...) is already taken.</summary>
        public bool IsExistVchNumber(IHashObject data)
        {
            return Invoke<bool>("IsExistVchNumber", new HashObject(new string[] { "data" }, new object[] { data }));
        }

        /// <summary>A new bill number for the bill type, in place of one that is taken.</summary>
        public void CreateNewBillNumber(int vchtype, string billnumber, string macaddress, WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke("CreateNewBillNumber", new HashObject(new string[] { "vchtype", "billnumber", "macaddress" }, new object[] { vchtype, billnumber, macaddress }), onSuccess);
        }

        /// <summary>The partner's limit ("@dlimit") and balance ("@dar") of receivables (chartype "R") or payables ("P").</summary>
        public void GetArLimit(string btypeid, decimal vchcode, string chartype, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke("GetArLimit", new HashObject(new string[] { "btypeid", "vchcode", "chartype" }, new object[] { btypeid, vchcode, chartype }), onSuccess);
        }

        /// <summary>The highest total a bill may have (zero or less: no ceiling).</summary>
        public void GetTopTotal(WebServiceSucceedEventHandler<decimal> onSuccess)
        {
            Invoke("GetTopTotal", new HashObject(), onSuccess);
        }

        /// <summary>The latest date a bill may not be dated before, for physical stock bills or the others.</summary>
        public void GetBillLastDate(bool physicalstock, WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke("GetBillLastDate", new HashObject(new string[] { "physicalstock" }, new object[] { physicalstock }), onSuccess);
        }

        /// <summary>Why the bill's rows may not be saved (empty: they may).</summary>
        public void CheckDlyExist(int vchcode, int vchtype, WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke("CheckDlyExist", new HashObject(new string[] { "vchcode", "vchtype" }, new object[] { vchcode, vchtype }), onSuccess);
        }

        /// <summary>The exchange total the partner may reach for the bill type on the bill's date.</summary>
        public decimal GetBtypeCanHHTotal(string btypeid, int vchtype, string billdate)
        {
            return Invoke<decimal>("GetBtypeCanHHTotal", new HashObject(new string[] { "btypeid", "vchtype", "billdate" }, new object[] { btypeid, vchtype, billdate }));
        }

        /// <summary>Whether the stock bill kind (lxtype) still exists, and the kinds to pick from (flag 1: in, -1: out).</summary>
        public void IsExistLxType(string typeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke("IsExistLxType", new HashObject(new string[] { "typeid" }, new object[] { typeid }), onSuccess);
        }

        public IList LoadLxTypeCbb(int flag)
        {
            return Invoke<IList>("LoadLxTypeCbb", new HashObject(new string[] { "flag" }, new object[] { flag }));
        }

        /// <summary>Whether the draft has been audited already (then it may not be saved again).</summary>
        public void CheckAuditCanSaveDraft(int vchtype, int vchcode, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke("CheckAuditCanSaveDraft", new HashObject(new string[] { "vchtype", "vchcode" }, new object[] { vchtype, vchcode }), onSuccess);
        }

        /// <summary>A member card's spending limit ("@dlimittotal") and spent sum ("@dsumtotal") for the bill's total.</summary>
        public void CheckHighLimit(IHashObject parameter, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke("CheckHighLimit", new HashObject(new string[] { "parameter" }, new object[] { parameter }), onSuccess);
        }

        /// <summary>The bill type's advanced audit settings ("hightaudit", "inputn", ...).</summary>
        public void GetHightAuditData(int vchtype, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke("GetHightAuditData", new HashObject(new string[] { "vchtype" }, new object[] { vchtype }), onSuccess);
        }

        public IHashObject GetHightAuditData(int vchtype)
        {
            return Invoke<IHashObject>("GetHightAuditData", new HashObject(new string[] { "vchtype" }, new object[] { vchtype }));
        }

        /// <summary>The bill type's audit levels and their rules.</summary>
        public IList GetHightAuditList(int vchtype)
        {
            return Invoke<IList>("GetHightAuditList", new HashObject(new string[] { "vchtype" }, new object[] { vchtype }));
        }

        /// <summary>The audit cost prices of the rows (pricetype: which price is checked).</summary>
        public IList HightAuditCostPrice(IList list, string pricetype)
        {
            return Invoke<IList>("HightAuditCostPrice", new HashObject(new string[] { "list", "pricetype" }, new object[] { list, pricetype }));
        }

        /// <summary>The partner that gathers for the partner.</summary>
        public string GetGatherBtypeid(string btypeid)
        {
            return Invoke<string>("GetGatherBtypeid", new HashObject(new string[] { "btypeid" }, new object[] { btypeid }));
        }

        /// <summary>The partner's own codes of the rows' products.</summary>
        public void GetBtypePuserCode(IHashObject data, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke("GetBtypePuserCode", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public void LoadBillByVchcode(Carpa.Collections.IHashObject queryobj, Carpa.Collections.IHashObject dlyobj, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("LoadBillByVchcode", new Carpa.Collections.HashObject(new string[] { "queryobj", "dlyobj" }, new object[] { queryobj, dlyobj }), onSuccess);
        }

        /// <summary>The VIP cards matching the card text read from the card reader (the pay and retail pages); the flag is the callers' second argument.</summary>
        public void GetVipCard(string vipcardcode, bool flag, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetVipCard", new HashObject(new string[] { "vipcardcode", "flag" }, new object[] { vipcardcode, flag }), onSuccess);
        }

        /// <summary>One price of a product (the price parameter object of SalesCommon.CreatePriceParam); the price is in "@pricevalue".</summary>
        public IHashObject GetOnePriceValue(IHashObject param)
        {
            return Invoke<IHashObject>("GetOnePriceValue", new HashObject(new string[] { "param" }, new object[] { param }));
        }

        /// <summary>The business parameters configured for the header control controlName of the bill type (procedure, its parameters, output name, caption).</summary>
        public IList GetConfiguredBusinessParams(string controlName, int vchtype)
        {
            return Invoke<IList>("GetConfiguredBusinessParams", new HashObject(new string[] { "controlName", "vchtype" }, new object[] { controlName, vchtype }));
        }

        /// <summary>The value that the procedure procedureName returns in its output parameter outParamName, run with the parameters given; shown in the bill's header panel.</summary>
        public string GetDisplayHeaderData(string procedureName, IHashObject parameters, string outParamName)
        {
            return Invoke<string>("GetDisplayHeaderData", new HashObject(new string[] { "procedureName", "parameters", "outParamName" }, new object[] { procedureName, parameters, outParamName }));
        }
    }
}
