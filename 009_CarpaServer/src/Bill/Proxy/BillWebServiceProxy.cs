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

        public IHashObject GetArLimit(string btypeid, decimal vchcode, string chartype)
        {
            return Invoke<IHashObject>("GetArLimit", new HashObject(new string[] { "btypeid", "vchcode", "chartype" }, new object[] { btypeid, vchcode, chartype }));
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

        public void GetBtypeCanHHTotal(string btypeid, int vchtype, string billdate, WebServiceSucceedEventHandler<decimal> onSuccess)
        {
            Invoke("GetBtypeCanHHTotal", new HashObject(new string[] { "btypeid", "vchtype", "billdate" }, new object[] { btypeid, vchtype, billdate }), onSuccess);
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

        public IHashObject CheckHighLimit(IHashObject parameter)
        {
            return Invoke<IHashObject>("CheckHighLimit", new HashObject(new string[] { "parameter" }, new object[] { parameter }));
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

        // The calls of the goods bill pages, their runners and the member card screens, written from their callers.

        /// <summary>Whether the partner has receivables overdue (the order pages ask before the gathering date is set).</summary>
        public bool CheckBtype(string btypeid)
        {
            return Invoke<bool>("CheckBtype", new HashObject(new string[] { "btypeid" }, new object[] { btypeid }));
        }

        public void CheckBtype(string btypeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke("CheckBtype", new HashObject(new string[] { "btypeid" }, new object[] { btypeid }), onSuccess);
        }

        /// <summary>The negative stock check of one product line ("returnValue" -1: the stock goes below zero).</summary>
        public void CheckPtypeNegativeStocks(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke("CheckPtypeNegativeStocks", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        /// <summary>The stock warnings of a product line ("showWarnUp", "showWarnDown", "showNeg" and their figures).</summary>
        public IHashObject CheckPtypeStock(IHashObject data)
        {
            return Invoke<IHashObject>("CheckPtypeStock", new HashObject(new string[] { "data" }, new object[] { data }));
        }

        /// <summary>Whether the member card may be used on the bill ("IsCanUseVIPSave", ...).</summary>
        public void CheckVipCard(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke("CheckVipCard", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        /// <summary>Whether the account is a WeChat account.</summary>
        public bool CheckWxAtype(string atypeid)
        {
            return Invoke<bool>("CheckWxAtype", new HashObject(new string[] { "atypeid" }, new object[] { atypeid }));
        }

        /// <summary>The units last used on the bill type for the products (ids joined by commas).</summary>
        public IList GetAllLastUnit(int vchtype, string ptypeid)
        {
            return Invoke<IList>("GetAllLastUnit", new HashObject(new string[] { "vchtype", "ptypeid" }, new object[] { vchtype, ptypeid }));
        }

        /// <summary>The employee's department that the operator may use (empty: none).</summary>
        public string GetAuthorisedDtypeID(string userid, string etypeid)
        {
            return Invoke<string>("GetAuthorisedDtypeID", new HashObject(new string[] { "userid", "etypeid" }, new object[] { userid, etypeid }));
        }

        public void GetAuthorisedDtypeID(string userid, string etypeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke("GetAuthorisedDtypeID", new HashObject(new string[] { "userid", "etypeid" }, new object[] { userid, etypeid }), onSuccess);
        }

        /// <summary>The barcode of the product's unit (at the storage location).</summary>
        public string GetBarcodeUnitOne(string ptypeid, int ucode, string kwtypeid)
        {
            return Invoke<string>("GetBarcodeUnitOne", new HashObject(new string[] { "ptypeid", "ucode", "kwtypeid" }, new object[] { ptypeid, ucode, kwtypeid }));
        }

        /// <summary>The partner's receivables and payables shown on the bill ("YpTotal", ...).</summary>
        public void GetDisArAp(string btypeid, int vchcode, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke("GetDisArAp", new HashObject(new string[] { "btypeid", "vchcode" }, new object[] { btypeid, vchcode }), onSuccess);
        }

        /// <summary>The date of the last bill entered (empty: none).</summary>
        public string GetLastDate()
        {
            return Invoke<string>("GetLastDate", new HashObject());
        }

        public void GetLastDate(WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke("GetLastDate", new HashObject(), onSuccess);
        }

        /// <summary>The unit last used for the product on the bill type ("unit"; below zero: none).</summary>
        public IHashObject GetLastUnit(IHashObject data)
        {
            return Invoke<IHashObject>("GetLastUnit", new HashObject(new string[] { "data" }, new object[] { data }));
        }

        /// <summary>The bill before or after the given one (0: none).</summary>
        public void GetNextOrLastVchCode(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke("GetNextOrLastVchCode", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        /// <summary>The account ("@atypeid") and paid total ("@total") of an order.</summary>
        public IHashObject GetOrderAtype(IHashObject data)
        {
            return Invoke<IHashObject>("GetOrderAtype", new HashObject(new string[] { "data" }, new object[] { data }));
        }

        /// <summary>The stock and order figures of a product in a warehouse.</summary>
        public IList GetOrderStock(IHashObject data)
        {
            return Invoke<IList>("GetOrderStock", new HashObject(new string[] { "data" }, new object[] { data }));
        }

        /// <summary>The product's stock batches.</summary>
        public IList GetPtypeGoodsBatch(IHashObject data)
        {
            return Invoke<IList>("GetPtypeGoodsBatch", new HashObject(new string[] { "data" }, new object[] { data }));
        }

        /// <summary>The product found by the code entered in the bill's grid.</summary>
        public void GetPtypeUsercode(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke("GetPtypeUsercode", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        /// <summary>The product tip's figures (cost and lowest price, stock quantities).</summary>
        public IHashObject GetTipInfo(IHashObject data)
        {
            return Invoke<IHashObject>("GetTipInfo", new HashObject(new string[] { "data" }, new object[] { data }));
        }

        /// <summary>The unit that follows the named unit of the product (the grids' unit switch).</summary>
        public void GetUnitInfo(string ptypeid, string uname, string mode, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke("GetUnitInfo", new HashObject(new string[] { "ptypeid", "uname", "mode" }, new object[] { ptypeid, uname, mode }), onSuccess);
        }

        /// <summary>The bill type's column configuration ("datatable", "obj").</summary>
        public IHashObject GetVchColConfig(int vchtype, int vchcode)
        {
            return Invoke<IHashObject>("GetVchColConfig", new HashObject(new string[] { "vchtype", "vchcode" }, new object[] { vchtype, vchcode }));
        }

        /// <summary>The default warehouse of the bills.</summary>
        public string GetVchDefaultBillKtype()
        {
            return Invoke<string>("GetVchDefaultBillKtype", new HashObject());
        }

        /// <summary>The default warehouse of the data centre (the off-book bills).</summary>
        public string GetVchDefaultComKtype()
        {
            return Invoke<string>("GetVchDefaultComKtype", new HashObject());
        }

        /// <summary>The member card's kind and holder.</summary>
        public void GetVipType(string vipcardcode, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke("GetVipType", new HashObject(new string[] { "vipcardcode" }, new object[] { vipcardcode }), onSuccess);
        }

        /// <summary>Whether the product is of the kind that gets no stock tip.</summary>
        public bool IsPtypetype(string ptypeid)
        {
            return Invoke<bool>("IsPtypetype", new HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }));
        }

        /// <summary>A bill and the blocks named in reItems.</summary>
        public void LoadBill(IHashObject param, IHashObject reItems, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke("LoadBill", new HashObject(new string[] { "param", "reItems" }, new object[] { param, reItems }), onSuccess);
        }

        /// <summary>The bills that may be folded into the bill.</summary>
        public void LoadFoldBillData(IHashObject parameters, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke("LoadFoldBillData", new HashObject(new string[] { "parameters" }, new object[] { parameters }), onSuccess);
        }

        /// <summary>Records a print of the bill.</summary>
        public void SaveBillPrintRecord(IHashObject rowdata, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke("SaveBillPrintRecord", new HashObject(new string[] { "rowdata" }, new object[] { rowdata }), onSuccess);
        }

        /// <summary>The base info rows (as the client's ptype cache holds them) of the products ptypeIds.</summary>
        public IList GetPtypeList(IList ptypeIds)
        {
            return Invoke<IList>("GetPtypeList", new HashObject(new string[] { "ptypeIds" }, new object[] { ptypeIds }));
        }
    }
}
