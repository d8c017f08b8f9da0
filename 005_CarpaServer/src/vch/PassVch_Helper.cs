/*
 * Server-side save and posting support for bills. Static converters turn the client's hash data
 * into Bill objects: the header, one or more detail grids, accounts and settlement lines. A helper
 * instance is bound to one DbHelper and one Bill; it checks that bill against the database and
 * writes it. The checks report failures through CheckError and PassVch_CheckException, change the
 * bill in place (normalised ids, the resolved maker, warehouse slots in bill.Ext) and collect
 * success text in bill.Ext.okResultMsg, which CreateOkResult returns. Order matters: header checks
 * such as CheckBillIndex run first, BillIndexSave then gives a new bill its billnumberid, and the
 * account, custom-column, settlement and posting steps all key on that id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Web.Security;
using System.Reflection;
using Galbenia.Web.Script;

using CarpaServer.Common;
using CarpaServer.Service;

using System.Collections;
using CarpaServer.Vch.NewVch.Utils;
using CarpaServer.Sale;

namespace CarpaServer.Vch
{
    /// <summary>
    /// One instance serves one bill. Every instance method reads or changes the bill given to the
    /// constructor and sends its SQL through the same dbHelper, adding parameters right before the
    /// query that uses them. The public paramBase field is not set by the constructor, so the
    /// caller must assign it before calling any method that reads it: serial, batch, stock-warning,
    /// department and trading-unit rules. CheckSeriaDetails also writes to it.
    /// </summary>
    public class PassVch_Helper
    {
        /// <summary>
        /// Number of decimal places used when rounding qty × price and the stored row totals in
        /// CheckCommonPrice and CheckPrice before they are compared.
        /// </summary>
        private readonly int PRECISION = 2;

        /// <summary>
        /// Shared by every query in the class; parameters added for one statement are meant to be
        /// consumed by the very next statement run on it.
        /// </summary>
        DbHelper dbHelper = null;
        Bill bill = null;
        /// <summary>
        /// Hint entries queued by AddHintResult; CreateResultList places them ahead of the final
        /// result, in the order they were added.
        /// </summary>
        IHashObjectList hintResultList = new HashObjectList();
        /// <summary>
        /// Grid label inserted into per-row error messages, so the user can tell which grid a row
        /// belongs to; it is empty by default, which leaves that placeholder blank.
        /// </summary>
        public string TableName { get { return tableName; } set { tableName = value; } }
        string tableName = string.Empty;

        /// <summary>
        /// 基础参数
        /// 
        /// </summary>
        public ParamBase paramBase = null;

        /// <summary>
        /// Bill types whose batch-missing messages name the sales-quantity field instead of the
        /// plain quantity field; looked up with Array.IndexOf in CheckGoodNumber and
        /// CheckStockCheckGoodNumber.
        /// </summary>
        int[] tipBills = { 305, 11, 160, 140 };

        /// <summary>
        /// Stores both references. The Bill is a class, so checks that change bill.nid,
        /// bill.checke, bill.Ext and other fields change the caller's object too.
        /// </summary>
        public PassVch_Helper(DbHelper dbHelper, Bill bill)
        {
            this.dbHelper = dbHelper;
            this.bill = bill;
        }

        /// <summary>
        /// Builds a Bill from a single-grid hash. Header fields come from FromHash first, then each
        /// entry of "details" becomes a Detail. A null "details" list gives Details = null rather
        /// than an empty list; CheckNewBillSerial and CustomBillDetailColumnsSave test for that
        /// null.
        /// </summary>
        public static Bill Convert2Class(IHashObject hashBill)
        {
            Bill objBill = new Bill();
            IList detailsList = (IList)hashBill["details"];
            IList<Detail> details = new List<Detail>();

            objBill.FromHash(hashBill);
            if (detailsList == null)
            {
                objBill.Details = null;
                return objBill;
            }

            // Each entry must be an IDictionary<string, object>, or the foreach cast throws
            // InvalidCastException. The entries are edited in place, so the caller's hash also
            // sees the normalised cargoid and mprice.
            foreach (IDictionary<string, object> item in detailsList)
            {
                Detail detail = new Detail();
                //默认处理为0
                if (item.ContainsKey("cargoid") && (item["cargoid"] == null || (item["cargoid"] as string == string.Empty)))
                {
                    // A cargoid key that is present but null or an empty string becomes 0 before
                    // FromDic reads the row; an absent key is left absent.
                    item["cargoid"] = 0;
                }
                // When both keys exist, mprice is overwritten with the msaleprice value.
                if (item.ContainsKey("msaleprice"))//FIX兼容其他表格模式出来的hashbill
                {
                    item["mprice"] = item["msaleprice"];
                }
                detail.FromDic(item);
                details.Add(detail);
            }
            objBill.Details = details;

            return objBill;
        }

        /// <summary>
        /// Fills objBill's account list (MultAtype), the multi-account flag and totalInMoney from
        /// the optional "multatype" list. There are three cases: exactly one entry, no entries, or
        /// several. The first two produce one AtypeDetail taken from the bill header; the last
        /// keeps only entries with a usable amount. Amounts are converted through Currency, which
        /// queries the database and uses the rate of this helper's own bill, not objBill's.
        /// </summary>
        public Bill ConvertAtype(IHashObject hashBill, Bill objBill)
        {

            IList mulAtyp = null;
            if (hashBill.ContainsKey("multatype"))
            {
                mulAtyp = (IList)hashBill["multatype"];
            }

                IList<AtypeDetail> atypeDetails = new List<AtypeDetail>();
                objBill.FromHash(hashBill);
                // Starts as single-account; only the several-entries branch below can set it to 1.
                objBill.ifmulaccount = 0;

                //多账户只有一条数据的时候，也以单账户模式处理
                if (mulAtyp != null && mulAtyp.Count == 1)
                {
                    //计算总收款
                    if (objBill.totalInMoney == 0 && bill.ntotalinmoney != 0)
                        objBill.totalInMoney = Currency(bill.cid, bill.ntotalinmoney, "0");

                    // Single entry: when objBill has no converted total but the helper's bill has
                    // an amount, that amount is converted first. The entry is then read, but its
                    // nid, account name and amount are replaced with the header values, so the
                    // header decides which account is used.
                    IDictionary<string, object> itemAccDetail = mulAtyp[0] as IDictionary<string, object>;
                    AtypeDetail AccDetail = new AtypeDetail();

                    AccDetail.FromDic(itemAccDetail);
                    //单账户回传历史单据，或是废单，重新读取历史单据
                        AccDetail.nid = objBill.nid;
                        AccDetail.afullname = objBill.afullname;
                        AccDetail.ntotalmoney = objBill.ntotalinmoney;
                    // For nid 34 with a card number and no card id from the entry, the id is
                    // looked up with GetVipID (null when the card is unknown) and the number is
                    // copied to vipcardcode.
                    if (objBill.nid == 34 && !string.IsNullOrEmpty(objBill.vipcardno) && string.IsNullOrEmpty(AccDetail.vipcardid))
                    {
                        AccDetail.vipcardid = GetVipID(objBill.vipcardno);
                        AccDetail.vipcardcode = objBill.vipcardno;
                    }
                    //黑白账户
                    if (AccDetail.nid == 1 && objBill.retail > 0)
                        AccDetail.ntotalmoney = AccDetail.ntotalmoney - objBill.retail;

                    // Before this, nid 1 with a positive retail has the retail part taken out of
                    // the amount. Example: ntotalinmoney 100 and retail 30 give ntotalmoney 70,
                    // then total is 70 converted by Currency, and that total becomes the bill's
                    // totalInMoney.
                    AccDetail.total = Currency(objBill.cid, AccDetail.ntotalmoney, "0");
                    atypeDetails.Add(AccDetail);
                    objBill.totalInMoney = AccDetail.total;
                    objBill.MultAtype = atypeDetails;

                    return objBill;

                }
                // No entries or no list: same single-account result as above, built only from the
                // header. The card lookup runs whenever nid is 34 and a card number exists, even
                // if a card id is already known.
                if (mulAtyp == null || mulAtyp.Count == 0)
                {
                    //计算总收款
                    if (objBill.totalInMoney == 0 && bill.ntotalinmoney != 0)
                        objBill.totalInMoney = Currency(bill.cid, bill.ntotalinmoney, "0");

                    AtypeDetail AccDetail = new AtypeDetail();

                    AccDetail.nid = objBill.nid;
                    AccDetail.afullname = objBill.afullname;
                    AccDetail.ntotalmoney = objBill.ntotalinmoney;
                    if (objBill.nid == 34 && !string.IsNullOrEmpty(objBill.vipcardno))
                    {
                        AccDetail.vipcardid = GetVipID(objBill.vipcardno);
                        AccDetail.vipcardcode = objBill.vipcardno;
                    }
                    //黑白账户处理
                    if ((AccDetail.nid == 1) && objBill.retail > 0)
                        AccDetail.ntotalmoney = AccDetail.ntotalmoney - objBill.retail;

                    AccDetail.total = Currency(objBill.cid, AccDetail.ntotalmoney, "0");
                    atypeDetails.Add(AccDetail);
                    objBill.totalInMoney = AccDetail.total;
                    objBill.MultAtype = atypeDetails;
                    return objBill;
                }
                else
                {
                    // Sum of the converted totals of the entries that are kept; at the end it
                    // replaces objBill.totalInMoney.
                    decimal tempTotalInMoney = 0;
                    foreach (object item in mulAtyp)
                    {
                        IDictionary<string, object> itemAccDetail = item as IDictionary<string, object>;
                        AtypeDetail AccDetail = new AtypeDetail();
                        // An entry with no ntotalmoney key, or a null value, is skipped entirely.
                        if (itemAccDetail.ContainsKey("ntotalmoney") && itemAccDetail["ntotalmoney"] != null)
                        {
                            // 过滤掉账户没选择或者收款金额为0的账户
                            if (string.IsNullOrEmpty(itemAccDetail["ntotalmoney"].ToString()) ||
                                itemAccDetail["ntotalmoney"].ToString() == "0") continue;

                            // The text test above skips only an empty value or the exact text "0",
                            // so a value such as "0.00" reaches this point. For non-retail bills
                            // it is kept with a zero total.
                            AccDetail.FromDic(itemAccDetail);
                            // Non-retail bills keep every entry that gets this far as given,
                            // without the retail deduction.
                            if (objBill.BillType != BillType.RETAILSALE_VCHTYPE)
                            {
                                AccDetail.total = Currency(objBill.cid, AccDetail.ntotalmoney, "0");
                                tempTotalInMoney += AccDetail.total;
                                atypeDetails.Add(AccDetail);
                                continue;
                            }
                            // Retail bills: nid 1 loses the retail amount, and an entry that ends
                            // up exactly 0 is dropped. Example: nid 1 = 100 and nid 5 = 40 with
                            // retail 100 leave only nid 5, and tempTotalInMoney is 40.
                            if (AccDetail.nid == 1 && objBill.retail > 0)
                                AccDetail.ntotalmoney = AccDetail.ntotalmoney - objBill.retail;

                            //只录入黑账
                            if (AccDetail.ntotalmoney == 0)
                                continue;

                            AccDetail.total = Currency(objBill.cid, AccDetail.ntotalmoney, "0");
                            tempTotalInMoney += AccDetail.total;
                            atypeDetails.Add(AccDetail);
                        }
                    }
                    // More than one kept entry marks the bill as multi-account and clears atypeid,
                    // so no single header account is stored.
                    if (atypeDetails.Count > 1)
                    {
                         objBill.ifmulaccount = 1;
                        objBill.atypeid = "";
                    }

                    //黑白账户多账户有一个账户的时候
                    if (atypeDetails.Count == 1 && objBill.BillType == BillType.RETAILSALE_VCHTYPE)
                    {
                        // A retail bill left with one account is stored like a single-account
                        // bill: the header nid and amounts take that entry's values and retail is
                        // set to 0.
                        objBill.nid = atypeDetails[0].nid; //以单账户处理，传多账户参数为数据库传标志
                        objBill.totalInMoney = atypeDetails[0].total; //单账户也走多账户逻辑
                        objBill.ntotalinmoney = atypeDetails[0].ntotalmoney;
                        objBill.retail = 0;
                    }
                    objBill.MultAtype = atypeDetails;
                    // Replaces any earlier totalInMoney. If every entry was dropped this is 0 and
                    // MultAtype is an empty list.
                    objBill.totalInMoney = tempTotalInMoney;
                    return objBill;
                }

        }

        /// <summary>
        /// Two-grid variant: "detailsout" fills Details and "detailsin" fills Details2. Both keys
        /// must hold lists of IDictionary entries; a null list makes its foreach throw
        /// NullReferenceException. Later, CustomBillDetailColumnsSave takes a non-null Details2 to
        /// mean that row custom values come from "detailsout" and "detailsin".
        /// </summary>
        public static Bill Convert2ClassDoubleGrid(IHashObject hashBill)
        {
            Bill objBill = new Bill();
            IList detailsListOut = (IList)hashBill["detailsout"];
            IList detailsListIn = (IList)hashBill["detailsin"];
            IList<Detail> detailsOut = new List<Detail>();
            IList<Detail> detailsIn = new List<Detail>();

            objBill.FromHash(hashBill);
            foreach (IDictionary<string, object> item in detailsListOut)
            {
                Detail detail = new Detail();
                detail.FromDic(item);
                detailsOut.Add(detail);
            }
            objBill.Details = detailsOut;

            foreach (IDictionary<string, object> item in detailsListIn)
            {
                Detail detail = new Detail();
                detail.FromDic(item);
                detailsIn.Add(detail);
            }
            objBill.Details2 = detailsIn;

            return objBill;
        }

        /// <summary>
        /// Three-grid variant. It fills Details_RepairItem, Details_PType and Details_HelpItem from
        /// their own keys, in that order. All three lists must be present and non-null; Details and
        /// Details2 are not assigned here.
        /// </summary>
        internal static Bill Convert2ClassThreeGrid3(IHashObject hashBill)
        {
            Bill objBill = new Bill();
            IList detailsListHelpItem = (IList)hashBill["details_HelpItem"];
            IList detailsListPType = (IList)hashBill["details_PType"];
            IList detailsListRepairItem = (IList)hashBill["details_RepairItem"];
            IList<Detail> detailsHelpItem = new List<Detail>();
            IList<Detail> detailsPTtpe = new List<Detail>();
            IList<Detail> detailsRepairItem = new List<Detail>();

            objBill.FromHash(hashBill);
            foreach (IDictionary<string, object> item in detailsListRepairItem)
            {
                Detail detail = new Detail();
                detail.FromDic(item);
                detailsRepairItem.Add(detail);
            }
            objBill.Details_RepairItem = detailsRepairItem;
            foreach (IDictionary<string, object> item in detailsListPType)
            {
                Detail detail = new Detail();
                detail.FromDic(item);
                detailsPTtpe.Add(detail);
            }
            objBill.Details_PType = detailsPTtpe;

            foreach (IDictionary<string, object> item in detailsListHelpItem)
            {
                Detail detail = new Detail();
                detail.FromDic(item);
                detailsHelpItem.Add(detail);
            }
            objBill.Details_HelpItem = detailsHelpItem;
            return objBill;
        }

        /// <summary>
        /// Two-grid variant with different sources: "detailsri" goes to Details and "detailsout"
        /// goes to Details2. Both lists must be present and non-null.
        /// </summary>
        public static Bill Convert2ClassDoubleGrid2(IHashObject hashBill)
        {
            Bill objBill = new Bill();
            IList detailsListOut = (IList)hashBill["detailsri"];
            IList detailsListIn = (IList)hashBill["detailsout"];
            IList<Detail> detailsOut = new List<Detail>();
            IList<Detail> detailsIn = new List<Detail>();

            objBill.FromHash(hashBill);
            foreach (IDictionary<string, object> item in detailsListOut)
            {
                Detail detail = new Detail();
                detail.FromDic(item);
                detailsOut.Add(detail);
            }
            objBill.Details = detailsOut;

            foreach (IDictionary<string, object> item in detailsListIn)
            {
                Detail detail = new Detail();
                detail.FromDic(item);
                detailsIn.Add(detail);
            }
            objBill.Details2 = detailsIn;

            return objBill;
        }

        /// <summary>
        /// "detailsri" fills Details_RepairItem and "details" fills Details_PType; Details itself
        /// is not assigned by this method. Both lists must be present and non-null.
        /// </summary>
        public static Bill ConvertReceptionBill(IHashObject hashBill)
        {
            Bill objBill = new Bill();
            IList detailsListRepairItem = (IList)hashBill["detailsri"];
            IList detailsListPType = (IList)hashBill["details"];
            IList<Detail> detailsRepairItem = new List<Detail>();
            IList<Detail> detailsPType = new List<Detail>();

            objBill.FromHash(hashBill);
            foreach (IDictionary<string, object> item in detailsListRepairItem)
            {
                Detail detail = new Detail();
                detail.FromDic(item);
                detailsRepairItem.Add(detail);
            }
            objBill.Details_RepairItem = detailsRepairItem;

            foreach (IDictionary<string, object> item in detailsListPType)
            {
                Detail detail = new Detail();
                detail.FromDic(item);
                detailsPType.Add(detail);
            }
            objBill.Details_PType = detailsPType;

            return objBill;
        }

        /// <summary>
        /// Each entry of "EtypeDetail" becomes an employee line in Details_Etype; the list must be
        /// present and non-null.
        /// </summary>
        public static Bill ConvertCarWashBill(IHashObject hashBill)
        {
            Bill objBill = new Bill();
            IList detailsListPType = (IList)hashBill["EtypeDetail"];
            IList<EtypeDetail> etypeDetailList = new List<EtypeDetail>();

            objBill.FromHash(hashBill);

            foreach (IDictionary<string, object> item in detailsListPType)
            {
                EtypeDetail etype = new EtypeDetail();

                etype.FromDic(item);
                etypeDetailList.Add(etype);
            }
            objBill.Details_Etype = etypeDetailList;

            return objBill;
        }

        /// <summary>
        /// Each entry of "detailsservice" becomes a RepairAttempDetail. If the entry has a non-null
        /// "detailsemployee" list, those rows become its Details_Etype before FromDic reads the
        /// entry's own fields. Entries without employees leave Details_Etype unassigned by this
        /// method.
        /// </summary>
        public static Bill ConvertRepairAttemper(IHashObject hashBill)
        {
            Bill objBill = new Bill();
            IList detailsListRepairAttemp = (IList)hashBill["detailsservice"];
            IList<RepairAttempDetail> detailsRepairAttemp = new List<RepairAttempDetail>();

            IList<EtypeDetail> etypeDetailRepairAttempList = null;
            RepairAttempDetail repairAttemp = null;
            EtypeDetail etype = null;
            objBill.FromHash(hashBill);

            foreach (IDictionary<string, object> item in detailsListRepairAttemp)
            {
                repairAttemp = new RepairAttempDetail();

                if (item.ContainsKey("detailsemployee") && item["detailsemployee"] != null)
                {
                    var employees = (IList)item["detailsemployee"];
                    // A new list for each service entry, so employees of one entry never end up on
                    // the next.
                    etypeDetailRepairAttempList = new List<EtypeDetail>();

                    foreach (IDictionary<string, object> em_item in employees)
                    {
                        if (item == null)
                        {
                        }
                        else
                        {
                            etype = new EtypeDetail();
                            etype.FromDic(em_item);
                            etypeDetailRepairAttempList.Add(etype);
                        }
                    }
                    repairAttemp.Details_Etype = etypeDetailRepairAttempList;
                }

                repairAttemp.FromDic(item);
                detailsRepairAttemp.Add(repairAttemp);
            }
            objBill.Details_Attemp = detailsRepairAttemp;

            return objBill;
        }

        /// <summary>
        /// Goods rows from "details" go to Details and service rows from "detailsservice" go to
        /// Details_RepairItem; both lists must be present and non-null.
        /// </summary>
        public static Bill Convert2ClassWxInvoice(IHashObject hashBill)
        {
            Bill objBill = new Bill();
            IList detailsList = (IList)hashBill["details"];
            IList detailsServiceList = (IList)hashBill["detailsservice"];
            IList<Detail> details = new List<Detail>();
            IList<Detail> servicedetails = new List<Detail>();

            objBill.FromHash(hashBill);
            foreach (IDictionary<string, object> item in detailsList)
            {
                Detail detail = new Detail();
                detail.FromDic(item);
                details.Add(detail);
            }
            objBill.Details = details;

            foreach (IDictionary<string, object> item in detailsServiceList)
            {
                Detail detail = new Detail();
                detail.FromDic(item);
                servicedetails.Add(detail);
            }
            objBill.Details_RepairItem = servicedetails;

            return objBill;
        }

        /// <summary>
        /// Settlement variant; both top-level lists are optional. A missing "details" gives an
        /// empty Details list and a missing "balancedetails" gives an empty Balances. Each Balance
        /// always gets three goods lists (plain, out, in), each empty when its key is absent or
        /// null, so dealBalances can read their Count without null checks.
        /// </summary>
        public static Bill Convert2ClassBalance(IHashObject hashBill)
        {
            Bill objBill = new Bill();
            IList detailsList = (IList)hashBill["details"];
            IList balanceDetailsList = (IList)hashBill["balancedetails"];
            IList<Detail> details = new List<Detail>();
            IList<Balance> Balances = new List<Balance>();

            objBill.FromHash(hashBill);
            if (detailsList != null)
            {
                foreach (IDictionary<string, object> item in detailsList)
                {
                    Detail detail = new Detail();
                    detail.FromDic(item);
                    details.Add(detail);
                }
            }
            objBill.Details = details;
            //会员储值卡这里可能先转Detail，后转Balance
            if (balanceDetailsList != null)
            {
                // Balance entries and their goods rows are cast to IHashObject, while detail rows
                // above are read as IDictionary<string, object>.
                foreach (IHashObject item in balanceDetailsList)
                {
                    Balance balance = new Balance();
                    balance.FromDic(item);
                    Balances.Add(balance);

                    // The plain, out and in goods lists are built the same way; only the key and
                    // the target property differ.
                    IList<GoodsDetail> goodDetails = new List<GoodsDetail>();
                    if (item.ContainsKey("goodsdetails") && item["goodsdetails"] != null)
                    {
                        var goodsDetailsList = (IList)item["goodsdetails"];
                        foreach (IHashObject goodsItem in goodsDetailsList)
                        {
                            GoodsDetail goodsDetail = new GoodsDetail();
                            goodsDetail.FromDic(goodsItem);
                            goodDetails.Add(goodsDetail);
                        }
                    }
                    balance.GoodsDetails = goodDetails;

                    IList<GoodsDetail> goodDetails_Out = new List<GoodsDetail>();
                    if (item.ContainsKey("goodsdetailsout") && item["goodsdetailsout"] != null)
                    {
                        var goodsDetailsList = (IList)item["goodsdetailsout"];
                        foreach (IHashObject goodsItem in goodsDetailsList)
                        {
                            GoodsDetail goodsDetail = new GoodsDetail();
                            goodsDetail.FromDic(goodsItem);
                            goodDetails_Out.Add(goodsDetail);
                        }
                    }
                    balance.GoodsDetails_Out = goodDetails_Out;

                    IList<GoodsDetail> goodDetails_In = new List<GoodsDetail>();
                    if (item.ContainsKey("goodsdetailsin") && item["goodsdetailsin"] != null)
                    {
                        var goodsDetailsList = (IList)item["goodsdetailsin"];
                        foreach (IHashObject goodsItem in goodsDetailsList)
                        {
                            GoodsDetail goodsDetail = new GoodsDetail();
                            goodsDetail.FromDic(goodsItem);
                            goodDetails_In.Add(goodsDetail);
                        }
                    }
                    balance.GoodsDetails_In = goodDetails_In;
                }
            }
            objBill.Balances = Balances;

            return objBill;
        }

        /// <summary>
        /// Queues an entry of type "hint". The message is a composite format string filled with
        /// args, so literal braces in it must be doubled.
        /// </summary>
        private void AddHintResult(string message, params object[] args)
        {
            IHashObject hintResult = new HashObject();
            hintResult["type"] = "hint";
            hintResult["message"] = string.Format(message, args);
            hintResultList.Add(hintResult);
        }

        /// <summary>
        /// Builds the reply list: queued hints in the order they were added, then the given result
        /// last. hintResultList is not cleared, so a second call repeats the same hints.
        /// </summary>
        public IHashObjectList CreateResultList(IHashObject result)
        {
            HashObjectList resultList = new HashObjectList();
            if (hintResultList.Count > 0)
            {
                resultList.AddRange(hintResultList);
            }
            resultList.Add(result);
            return resultList;
        }

        #region vch部分

        /// <summary>
        /// Handles the missing-cost posting codes. When condition is true it always ends in
        /// failure, either as a plain error or as an exception the client can answer with a cost
        /// price.
        /// </summary>
        public void CheckInputCostPrice(bool condition, string userCode, string fullName, int returnValue, string kTypeID, string szErrKTypeUserCode, string szErrKTypeFullName)
        {
            if (condition)
            {
                string inOrOut = string.Empty;
                string startType = string.Empty;
                // Double-grid bills name the outgoing grid and use tag O. Code -16 then overrides
                // both with the incoming grid and tag I. Other bills get an empty label and tag.
                if (BillTypesHelper.IfDoubleGrid(bill.BillType))
                {
                    inOrOut = "出库表格";
                    startType = "O";
                }
                if (returnValue == -16)
                {
                    inOrOut = "入库表格";
                    startType = "I";
                }

                // Placeholders: {0} product code, {1} product name, {2} grid label, {3} and {4}
                // the warehouse code and name from the posting lookup.
                string error = "单据[{3}]{4}{2}中的商品：[{0}]{1} 没有成本单价，或成本单价小于0，";
                // Users without the cost-entry right get a plain error. The exception on the next
                // line carries product code, grid tag and warehouse id so the client can ask for a
                // base-unit cost.
                CheckError(!Limit.LIMIT_INPUT_COSTPRICE, error + "且您没有录入成本价的权限，不能过账！", userCode, fullName, inOrOut, szErrKTypeUserCode, szErrKTypeFullName);
                throw PassVch_CheckException.CreateInputCostPrice(string.Format(error + "请您输入基本单位的成本！", userCode, fullName, inOrOut, szErrKTypeUserCode, szErrKTypeFullName), userCode, startType, kTypeID);
            }
        }

        /// <summary>
        /// Throws the exception from PassVch_CheckException.CreateReCode, with err formatted by
        /// args, whenever condition is true; otherwise it does nothing.
        /// </summary>
        public void CheckReCode(bool condition, string err, params object[] args)
        {
            if (condition) throw PassVch_CheckException.CreateReCode(string.Format(err, args));
        }

        /// <summary>
        /// 临时使用，等以后统一方法修改从Bill取值的时候，可以替换掉
        /// </summary>
        /// <param name="alertCZye"></param>
        /// <param name="billMoney"></param>
        public void CheckVipCz(bool alertCZye, decimal billMoney)
        {
            // Checks run only when the bill has exactly one account entry; with none or several
            // the method returns without checking.
            AtypeDetail atypeDetail = null;
            if (bill.MultAtype == null || bill.MultAtype.Count == 0) return;
            if (bill.MultAtype.Count == 1)
            {
                atypeDetail = bill.MultAtype[0];
                // nid 34 with a card code triggers three checks in order. The card must exist as a
                // non-deleted stored-value card, billMoney must not be negative, and when
                // alertCZye is set billMoney must not exceed the stored balance.
                if (bill.nid == 34 && !string.IsNullOrEmpty(atypeDetail.vipcardcode))
                {
                    string sql = "SELECT TOP 1 cZyeMoney FROM nVipCardSign WHERE VipCardCode=@vipcardno AND Deleted='0' AND IsCz='1'";
                    dbHelper.AddParameter("@vipcardno", atypeDetail.vipcardcode);
                    IHashObject info = dbHelper.SelectFirstRow(sql);
                    string err = "输入的会员卡无效，原因如下：    \n\n1)该会员卡不是会员储值卡    \n\n2)卡号不存在   \n\n3)该会员卡不是正常的启用状态    \n\n请确认后重试！\t\n";

                    CheckError(info == null, err);
                    CheckError(billMoney < 0, "账户选择了『会员储值』，实收或实付金额不能为负数，请确认后重试！");
                    // The decimal cast of the balance relies on the info == null check above
                    // having stopped an unknown card. Example: balance 80 with billMoney 100 fails
                    // only when alertCZye is true.
                    CheckError(alertCZye && billMoney > (decimal)info["czyemoney"], "该会员卡的会员储值余额不够支付，请调整支付方式！");
                }
            }
        }

        /// <summary>
        /// Returns the card id of the first card with this code, or null when there is none. Unlike
        /// the checks above, it ignores the deleted and stored-value flags.
        /// </summary>
        public string GetVipID(string vipCardCode)
        {
            string sql = "SELECT TOP 1 vipcardid FROM nVipCardSign WHERE VipCardCode=@vipcardno";
            dbHelper.AddParameter("@vipcardno", vipCardCode);
            IHashObject info = dbHelper.SelectFirstRow(sql);
            if (info == null) return null;
            return info.GetValue<string>("vipcardid");
        }

        /// <summary>
        /// Applies the same single-account stored-value card checks as CheckVipCz, on the same bill
        /// fields and in the same order.
        /// </summary>
        public void CheckAtypeDetail(bool alertCZye, decimal billMoney)
        {
            AtypeDetail atypeDetail = null;

            if (bill.MultAtype == null || bill.MultAtype.Count == 0) return;
            if (bill.MultAtype.Count == 1)
            {
                atypeDetail = bill.MultAtype[0];
                if (bill.nid == 34 && !string.IsNullOrEmpty(atypeDetail.vipcardcode))
                {
                    string sql = "SELECT TOP 1 cZyeMoney FROM nVipCardSign WHERE VipCardCode=@vipcardno AND Deleted='0' AND IsCz='1'";
                    dbHelper.AddParameter("@vipcardno", atypeDetail.vipcardcode);
                    IHashObject info = dbHelper.SelectFirstRow(sql);
                    string err = "输入的会员卡无效，原因如下：    \n\n1)该会员卡不是会员储值卡    \n\n2)卡号不存在   \n\n3)该会员卡不是正常的启用状态    \n\n请确认后重试！\t\n";

                    CheckError(info == null, err);
                    CheckError(billMoney < 0, "账户选择了『会员储值』，实收或实付金额不能为负数，请确认后重试！");
                    CheckError(alertCZye && billMoney > (decimal)info["czyemoney"], "该会员卡的会员储值余额不够支付，请调整支付方式！");
                }
            }
            
        }

        /// <summary>
        /// After posting (flag 1) with a known card id, appends the card's current points to
        /// okResultMsg. Points are TotalCent plus BeginCent, with nulls counted as 0. Only cards
        /// whose card type has ifJF '1' match; for other cards an empty string is appended.
        /// </summary>
        public void CheckVipJF()
        {
            if (bill.flag == 1 && bill.Ext.vipCardID != -1)//过账		--由于存储过程需要并且能一起操作所以不在前台实现
            {
                string sql = @"SELECT TOP 1 ISNULL(TotalCent,0)+ISNULL(BeginCent,0) AS TotalCent FROM nVipCardSign a,nVipCardSet b
                    WHERE a.VipCardID=@vipcardid AND a.VipCardTypeID=b.VipCardTypeID AND b.ifJF='1'";
                dbHelper.AddParameter("@vipcardid", bill.Ext.vipCardID);
                IHashObject info = dbHelper.SelectFirstRow(sql);
                string okMsg = string.Empty;
                if (info != null)
                {
                    okMsg = string.Format("\n〖您的会员卡（{0}）目前累计积分是：{1}！〗", bill.vipcardno, info["totalcent"]);
                }
                bill.Ext.okResultMsg += okMsg;
            }
        }

        /// <summary>
        /// After posting a saved bill, reports the code of the BillIndex row whose FromBillNumberID
        /// points at this bill. With no such row nothing is appended. An empty code is turned into
        /// "0" and reported without a number; any other code is appended after the message text.
        /// </summary>
        public void ReturnNewBillCode()
        {
            if (bill.flag == 1 && bill.billnumberid != -1)//过账
            {
                string sql = @"SELECT TOP 1 BillCode FROM BillIndex WHERE FromBillNumberID=@BillNumberID ";
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                IHashObject info = dbHelper.SelectFirstRow(sql);
                string billCode = string.Empty;
                if (info != null)
                {
                    billCode = info["billcode"].ToString();
                    if (billCode == "") billCode = "0";
                }
                if (billCode != "")
                {
                    if (billCode == "0")//如果生成单据单据编号为0，还是显示原来的编号，因为生成单据现在以后台种子为准，不再以交班日期为准
                    {
                        bill.Ext.okResultMsg += "\n生成单据!";
                    }                    
                    else
                    {
                        bill.Ext.okResultMsg += "\n生成单据：" + billCode;
                    }                    
                }
            }
        }

        /// <summary>
        /// Same as ReturnNewBillCode but reads OrderIndex and has no flag test.
        /// CheckBillNeedAuditing calls it after a purchase order has generated its bill.
        /// </summary>
        public void ReturnNewOrderBillCode()
        {
            if (bill.billnumberid != -1)
            {
                string sql = @"SELECT TOP 1 BillCode FROM OrderIndex WHERE FromBillNumberID=@BillNumberID ";
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                IHashObject info = dbHelper.SelectFirstRow(sql);
                string billCode = string.Empty;
                if (info != null)
                {
                    billCode = info["billcode"].ToString();
                    if (billCode == "") billCode = "0";
                }
                if (billCode != "")
                {
                    if (billCode == "0")//如果生成单据单据编号为0，还是显示原来的编号，因为生成单据现在以后台种子为准，不再以交班日期为准
                    {
                        bill.Ext.okResultMsg += "\n生成单据!";
                    }
                    else
                    {
                        bill.Ext.okResultMsg += "\n生成单据：" + billCode;
                    }
                }
            }
        }


        #region 常规表格用到的一些验证方法
        /// <summary>
        /// Checks and normalises one row's serial numbers, held as one string with the character
        /// 'я' between entries. With serial management off, the serial is cleared. Otherwise outer
        /// separators are trimmed, the string is split and checked, and it is wrapped again with
        /// separators at both ends. Example: "яAB12яCD34я" is checked as "AB12яCD34" (two serials)
        /// and stored back as "яAB12яCD34я".
        /// </summary>
        public void CheckSeriaDetails(Detail detail, bool ifCheckSerialCount = true, bool ifCheckKSQty = false)
        {
            // For opening bills, serial checking is switched off by writing to the shared
            // paramBase. The change stays for every later call that uses the same paramBase, not
            // just this row.
            if (bill.isini == 1)//期初单据不检测序列号
                paramBase.serialConfig = false;
            
            if (paramBase.serialConfig)
            {
                #region 序列号检测

                // A null serial is treated as no serials.
                if (detail.serial == null) detail.serial = "";

                detail.serial = detail.serial.TrimEnd('я');
                detail.serial = detail.serial.TrimStart('я');

                // An empty string splits into one empty piece, so serialDetail.Length is 1 when no
                // serial was entered.
                string[] serialDetail = detail.serial.Split('я');

                // Product with forced serials. Besides the presence and count checks, a length
                // check makes sure every serial has Ext.serialcount characters, set earlier by
                // CheckDetailsPType. n serials of length L with n−1 separators give a total length
                // of n·L+n−1, so (length+1)/(L+1) equals n. Example: L 4 and "ABCDяEFGH" give 10/5
                // = 2, matching two pieces; "ABCяEFGH" gives 9/5 = 1.8 and fails. The check is
                // skipped when ifCheckSerialCount is false, the serial is empty or serialcount is
                // 0.
                if (detail.ifserial == "1")             //采用了序列号
                {
                    //单据为草稿，或强制序列号通过要检查
                    if (bill.flag == 1 ||
                        (bill.flag == 0 && (paramBase.draftsaveneedserial || BillTypesHelper.IfLendBorrow(bill.BillType))))
                    {
                        // Applies when posting, or to drafts when paramBase.draftsaveneedserial is
                        // set or the bill is lend/borrow. The serial must be present and the
                        // number of pieces must equal qty. Example: qty 3 with "AяBяC" passes; qty
                        // 2 fails.
                        CheckError(detail.serial == "", "单据{1}第 [ {0} ] 行的商品采用了序列号强制管理，请您输入序列号！",
                            detail.__rowIndex + 1, tableName);

                        CheckError(detail.qty != Convert.ToDecimal(serialDetail.Length),
                            "单据{1}第 [ {0} ] 行的商品数量与序列号数量不一致 ，请确认后重试！", detail.__rowIndex + 1, tableName);
                    }

                    //序列号长度验证
                    CheckError(ifCheckSerialCount && (detail.serial != "") && detail.Ext.serialcount != 0 && Convert.ToDecimal((detail.serial.Length + 1.0) / (detail.Ext.serialcount + 1)) != Convert.ToDecimal(serialDetail.Length),
                        "单据{3}第 [ {0} ] 行商品[{1}]存在序列号长度与设置长度 {2} 不符的情况，请确认后重试！",
                        detail.__rowIndex + 1, detail.fullname, detail.Ext.serialcount, tableName);
                }
                else//没有采用序列号
                {
                    // Product without forced serials. When paramBase.sysmngserial is set, any
                    // serial is rejected. Otherwise serials are allowed, but only with the small
                    // unit, and when ifCheckKSQty is true qty must be at least the number of
                    // serials.
                    if (paramBase.sysmngserial)
                    {
                        CheckError(detail.serial != "", "单据{1}第 [ {0} ] 行的商品没有采用序列号强制管理，不能录入序列号，请确认后重试！",
                            detail.__rowIndex + 1, tableName);
                    }
                    else
                    {
                        CheckError(detail.isunittwo == 1 && detail.serial != "", "单据{1}第 [ {0} ] 行的商品已录入了序列号，必须使用小计量单位，不能换算为大计量单位！",
                            detail.__rowIndex + 1, tableName);

                        CheckError(detail.serial != "" && ifCheckKSQty != false && detail.qty < Convert.ToDecimal(serialDetail.Length),
                            "单据{1}第 [ {0} ] 行的商品数量小于序列号数量，请确认后重试！", detail.__rowIndex + 1, tableName);
                    }
                }

                // Separators are added back only to non-empty serials, so an empty serial stays
                // "".
                if (detail.serial != "")
                {
                    detail.serial = 'я' + detail.serial + 'я';
                }
                #endregion
            }
            else
            {
                // With serial configuration off, serials are dropped rather than rejected.
                detail.serial = string.Empty;
            }
        }



        /// <summary>
        /// Builds the success entry the client reads after save or posting. message is whatever
        /// earlier steps put in okResultMsg, such as generated bill codes, voucher text or the
        /// points balance.
        /// </summary>
        public IHashObject CreateOkResult()
        {
            IHashObject returnOk = new HashObject();
            returnOk["type"] = "ok";
            returnOk["checke"] = bill.checke;
            returnOk["comment"] = bill.comment;
            returnOk["billnumberid"] = bill.billnumberid;
            returnOk["relategivebill"] = bill.Ext.relateGive;
            returnOk["message"] = bill.Ext.okResultMsg;

            return returnOk;
        }
        #endregion
        #region 单据自身相关的验证

        /// <summary>
        /// Standard per-row check for goods bills. The product comes first, because it also loads
        /// unit rate, reference price and serial length into detail.Ext. Then come the row
        /// warehouse (multi-warehouse bills only), quantity, totals, prices and, except for three
        /// bill types, the discount rate.
        /// </summary>
        public void CheckGoodBillDetails(Detail detail)
        {
            CheckDetailsPType(detail);

            //多仓库单据检测表格中的仓库
            if (BillTypesHelper.IfMultiKTypeOrder(bill.BillType) && AppUtils.IfMulKType(bill.billtype))
            {
                CheckDetailsKType(detail);
            }
            CheckQty(detail);
            CheckTotal(detail);
            CheckPrice(detail);
            if (bill.BillType != BillType.QP_CENTCHANGE_VCHTYPE && //积分兑现单不需要检测折扣
                bill.BillType != BillType.QP_SUCCOR_VCHTYPE &&     //救援收费单不需要检测折扣
                bill.BillType != BillType.BUYREQUESTBILL_VCHTYPE) //（预购单）采购请购单不需要检测折扣
            {
                CheckDiscount(detail);//固定资产没有打折也要计算折旧，不需要检测折扣
            }
        }

        public void CheckBillCode()
        {
            string sql = "BillIndex";
            if (BillTypesHelper.IfOrderBill(bill.BillType))
                sql = "OrderIndex";
            if (BillTypesHelper.IfLendBorrow(bill.BillType))
                sql = "LendIndex";
            if (BillTypesHelper.IfInvoiceBill(bill.BillType))
                sql = "FaPiaobillindex";
            if (BillTypesHelper.IfToolBill(bill.BillType))
                sql = "toolindex";
            if (bill.BillType == BillType.BUYREQUESTBILL_VCHTYPE)//采购请购单
                sql = "requestindex";
            if (bill.BillType == BillType.SERIALEDIVILL_VCHTYPE)//序列修改单
                sql = "SerialAdjustIndex";

            // Rejects a code already used by another BillIndex row unless
            // UserConfig.BillCodeAllowRepeat is set. A saved bill (billnumberid > 0) leaves out
            // its own row, so saving it again keeps its code; a new bill is compared against every
            // row.
            if (bill.billnumberid > 0)
            {
                sql = "SELECT TOP 1 1 FROM BillIndex WHERE  BillNumberID<>@billnumberid AND BillCode=@billcode";
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                dbHelper.AddParameter("@billcode", bill.billcode);
                IHashObjectList hashList = dbHelper.Select(sql);
                CheckReCode(hashList.Count > 0 && !UserConfig.BillCodeAllowRepeat, "系统数据库中已经存在与 [ {0} ] 相同编号的单据，不允许保存", bill.billcode);
            }
            else
            {
                sql = "SELECT TOP 1 1 FROM BillIndex WHERE BillCode=@billcode";
                dbHelper.AddParameter("@billcode", bill.billcode);
                IHashObjectList hashList = dbHelper.Select(sql);

                CheckReCode(hashList.Count > 0 && !UserConfig.BillCodeAllowRepeat, "系统数据库中已经存在与 [ {0} ] 相同编号的单据，不允许保存！", bill.billcode);
            }
        }

        /// <summary>
        /// Resolves the maker's employee id from bill.checke by full name. When no employee has
        /// that name, both id and name become the logged-in user, so an unknown maker turns into
        /// the current user. CheckPreferenceMoney, BillIndexSave and Auditing read
        /// bill.Ext.checkeID, so this must run before them.
        /// </summary>
        public void FetchCheckeid()
        {
            string sql = "SELECT TOP 1 TypeID FROM Employee WHERE FullName = @checke";
            dbHelper.AddParameter("@checke", bill.checke);
            IHashObject ret = dbHelper.SelectFirstRow(sql);
            if (ret != null)
                bill.Ext.checkeID = (string)ret["typeid"];
            else
            {
                bill.Ext.checkeID = UserInfo.UserID;
                bill.checke = UserInfo.UserName;
            }
        }

        public void CheckKType(string inout, bool ifKTypeID2 = false)
        {
            string ktypeid = string.Empty;
            string kfullName = string.Empty;
            switch (inout)
            {
                case "":
                default:
                    ktypeid = bill.ktypeid;
                    kfullName = bill.kfullname;
                    break;
                case "out":
                    ktypeid = bill.ktypeidout;
                    kfullName = bill.kfullnameout;
                    break;
                case "in":
                    ktypeid = bill.ktypeidin;
                    kfullName = bill.kfullnamein;
                    break;
                case "3":
                    ktypeid = bill.ktypeid3;
                    kfullName = bill.kfullname3;
                    break;
            }


            // A real warehouse must be a non-deleted leaf Stock row of the bill's branch. An empty
            // id skips this lookup, and "10000" is left to the empty-warehouse checks below.
            if (!string.IsNullOrEmpty(ktypeid) && ktypeid != "10000")
            {
                // 增加"@stypeid"获取仓库的判断
                string sql = string.Empty;
                // The managed-warehouse filter is dropped when the user's PublicManKtyM is
                // "00000", and for move bills when paramBase.MoveInOutKLimit is off. Otherwise the
                // id must also be in F_GetManDetailKType for the current user.
                if (UserInfo.PublicManKtyM == "00000" || (BillTypesHelper.IfMoveBill(bill.BillType) && !paramBase.MoveInOutKLimit))
                {
                    sql = "SELECT TOP 1 TypeID FROM Stock WHERE TypeID=@typeid AND SonNum=0 AND Deleted=0 AND STypeID=@STypeID";
                    dbHelper.AddParameter("@typeid", ktypeid);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                }
                else
                {
                    sql = "SELECT TOP 1 TypeID FROM Stock WHERE TypeID=@typeid AND SonNum=0 AND Deleted=0 AND STypeID=@STypeID AND TypeID IN (SELECT TypeID FROM F_GetManDetailKType(@etypeid))";
                    dbHelper.AddParameter("@typeid", ktypeid);
                    dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                }
                IHashObject info = dbHelper.SelectFirstRow(sql);

                // When branches are in use, the message also mentions a branch mismatch as a
                // possible cause.
                if (SysData.IfSType)
                    CheckError(info == null, "[ {0} ] 不是一个有效的存货仓库，或者该仓库不在您的管辖范围内，或者仓库的分支机构属性不一致！", kfullName);
                else
                    CheckError(info == null, "[ {0} ] 不是一个有效的存货仓库，或者该仓库不在您的管辖范围内！", kfullName);
            }

            // "10000" is rejected as an empty warehouse on every non-commission bill and on
            // commission bills that hold stock; commission bills without stock may keep it. An
            // empty string passes both of these checks.
            CheckError(ktypeid == "10000" && !BillTypesHelper.IfCommission(bill.BillType), "仓库不能为空，请确认后重试！");
            CheckError(ktypeid == "10000" && BillTypesHelper.IfCommission(bill.BillType) && BillTypesHelper.IfHaveStock(bill.BillType), "仓库不能为空，请确认后重试！");

            // Exactly one Ext slot is written; "3" always goes to ktypeid3, whatever ifKTypeID2
            // says.
            if (inout == "3")
                bill.Ext.ktypeid3 = ktypeid;
            else if (ifKTypeID2)
                bill.Ext.ktypeid2 = ktypeid;
            else
                bill.Ext.ktypeid = ktypeid;
        }

        /// <summary>
        /// Header-warehouse check for the whole bill. Branch allot bills check their own side with
        /// user rights and the other side for existence only (CheckKTypeOnly). Either way, out is
        /// stored in ktypeid and in in ktypeid2, and the two must differ. Single-warehouse bills,
        /// apart from two commission gathering types, check the main warehouse; double-stock bills
        /// get no header check here.
        /// </summary>
        public void CheckKType()
        {

            if (bill.BillType == BillType.STYPE_ALLOTOUT_VCHTYPE || bill.BillType == BillType.STYPE_ALLOTIN_VCHTYPE)
            {
                if (bill.BillType == BillType.STYPE_ALLOTOUT_VCHTYPE)
                {
                    CheckKType("out", false);
                    CheckKTypeOnly("in", true);
                }
                else
                {
                    CheckKTypeOnly("out", false);
                    CheckKType("in", true);
                }
                VchUtils.CheckError(bill.ktypeidout == bill.ktypeidin, "出货仓库和入货仓库不能相同！");
            }
            else if (!BillTypesHelper.IfDoubleStockBill(bill.BillType) &&
                bill.BillType != BillType.COMMISSION_SALE_GATHERING_VCHTYPE &&
                bill.BillType != BillType.COMMISSION_BUY_GATHERING_VCHTYPE)//单仓库
            {
                CheckKType(string.Empty, false);
            }

        }
        public void CheckKTypeOnly(string inout, bool ifKTypeID2)//
        {
            string ktypeid = string.Empty;
            string kfullName = string.Empty;
            switch (inout)
            {
                case "":
                default:
                    ktypeid = bill.ktypeid;
                    kfullName = bill.kfullname;
                    break;
                case "out":
                    ktypeid = bill.ktypeidout;
                    kfullName = bill.kfullnameout;
                    break;
                case "in":
                    ktypeid = bill.ktypeidin;
                    kfullName = bill.kfullnamein;
                    break;
                case "3":
                    ktypeid = bill.ktypeid3;
                    kfullName = bill.kfullname3;
                    break;
            }

            if (!string.IsNullOrEmpty(ktypeid) && ktypeid != "10000")
            {
                //不判断当前操作员是否具有此库存的权限
                string sql = string.Empty;
                sql = "SELECT TOP 1 TypeID FROM Stock WHERE TypeID=@typeid AND SonNum=0 AND Deleted=0 ";
                if (bill.BillType != BillType.STYPE_ALLOTOUT_VCHTYPE && bill.BillType != BillType.STYPE_ALLOTIN_VCHTYPE)
                {
                    sql += " AND STypeID=@STypeID";
                }
                else
                {
                    sql += " AND STypeID<>@STypeID";
                }
                dbHelper.AddParameter("@typeid", ktypeid);
                dbHelper.AddParameter("@STypeID", bill.stypeid);

                IHashObject info = dbHelper.SelectFirstRow(sql);

                if (SysData.IfSType)
                    CheckError(info == null, "[ {0} ] 不是一个有效的存货仓库，或者仓库的分支机构属性不正确！", kfullName);
                else
                    CheckError(info == null, "[ {0} ] 不是一个有效的存货仓库！", kfullName);
            }

            CheckError(ktypeid == "10000" && !BillTypesHelper.IfCommission(bill.BillType), "仓库不能为空，请确认后重试！");
            CheckError(ktypeid == "10000" && BillTypesHelper.IfCommission(bill.BillType) && BillTypesHelper.IfHaveStock(bill.BillType), "仓库不能为空，请确认后重试！");

            if (inout == "3")
                bill.Ext.ktypeid3 = ktypeid;
            else if (ifKTypeID2)
                bill.Ext.ktypeid2 = ktypeid;
            else
                bill.Ext.ktypeid = ktypeid;
        }

        /// <summary>
        /// Checks the handling employee twice. It must be among the current user's managed
        /// employees ('00001' excluded), and when an id is given it must be a non-deleted leaf
        /// Employee row. Bill types flagged by IfNOEtypeBill skip both checks.
        /// </summary>
        public void CheckEType()
        {
            if (!BillTypesHelper.IfNOEtypeBill(bill.BillType))//不需要检查模块（有的单据没有经手人，如：初试单据）
            {
                string sql = @"SELECT 1 FROM F_GetManDetailEType(@etypeid) WHERE TypeID<>'00001' AND TypeID=@typeid";
                dbHelper.AddParameter("@typeid", bill.etypeid);
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);

                object info = dbHelper.ExecuteScalerSQL(sql);
                CheckError(info == null, "[ {0} ] 不是一个有效的内部职员，或者该职员不在您的管辖范围内！", bill.efullname);
                if (bill.etypeid != string.Empty)
                {
                    sql = "SELECT TOP 1 TypeID FROM Employee WHERE SonNum = 0 AND Deleted = 0 AND TypeID = @typeid";
                    dbHelper.AddParameter("@typeid", bill.etypeid);
                    info = dbHelper.SelectFirstRow(sql);
                    CheckError(info == null, "[ {0} ] 不是一个有效的内部职员！", bill.efullname);
                }

            }
        }

        /// <summary>
        /// 接车员
        /// </summary>
        public void CheckReception()
        {
            // Same two-step employee check as CheckEType, applied to the reception employee
            // (receptionid), with receptionname in the messages.
            if (!BillTypesHelper.IfNOEtypeBill(bill.BillType))//不需要检查模块（有的单据没有经手人，如：初试单据）
            {
                string sql = @"SELECT TOP 1 1 FROM F_GetManDetailEType(@etypeid) WHERE TypeID<>'00001' AND TypeID=@typeid";
                dbHelper.AddParameter("@typeid", bill.receptionid);
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);

                IHashObject info = dbHelper.SelectFirstRow(sql);
                CheckError(info == null, "[ {0} ] 不是一个有效的内部职员，或者该职员不在您的管辖范围内！", bill.receptionname);
                if (bill.etypeid != string.Empty)
                {
                    sql = "SELECT TOP 1 TypeID FROM Employee WHERE SonNum = 0 AND Deleted = 0 AND TypeID = @typeid";
                    dbHelper.AddParameter("@typeid", bill.receptionid);
                    info = dbHelper.SelectFirstRow(sql);
                    CheckError(info == null, "[ {0} ] 不是一个有效的内部职员！", bill.receptionname);
                }
            }
        }

        /// <summary>
        /// 适配员
        /// </summary>
        public void CheckUnitsatrap()
        {
            // Same two-step employee check as CheckEType, applied to unitsatrap, with
            // unitsatrapname in the messages.
            if (!BillTypesHelper.IfNOEtypeBill(bill.BillType))//不需要检查模块（有的单据没有经手人，如：初试单据）
            {
                string sql = @"SELECT TOP 1 1 FROM F_GetManDetailEType(@etypeid) WHERE TypeID<>'00001' AND TypeID=@typeid";
                dbHelper.AddParameter("@typeid", bill.unitsatrap);
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);

                IHashObject info = dbHelper.SelectFirstRow(sql);
                CheckError(info == null, "[ {0} ] 不是一个有效的内部职员，或者该职员不在您的管辖范围内！", bill.unitsatrapname);
                if (bill.etypeid != string.Empty)
                {
                    sql = "SELECT TOP 1 TypeID FROM Employee WHERE SonNum = 0 AND Deleted = 0 AND TypeID = @typeid";
                    dbHelper.AddParameter("@typeid", bill.unitsatrap);
                    info = dbHelper.SelectFirstRow(sql);
                    CheckError(info == null, "[ {0} ] 不是一个有效的内部职员！", bill.unitsatrapname);
                }
            }
        }

        /// <summary>
        /// An empty department skips the check; otherwise it must be among the user's managed
        /// departments, with '00000' excluded.
        /// </summary>
        public void CheckDType()
        {
            if (string.IsNullOrEmpty(bill.dtypeid)) return;
            string sql = @"SELECT TOP 1 1 FROM F_GetManDetailDType(@etypeid) WHERE TypeID<>'00000' AND TypeID=@typeid";
            dbHelper.AddParameter("@typeid", bill.dtypeid);
            dbHelper.AddParameter("@etypeid", UserInfo.UserID);

            IHashObject info = dbHelper.SelectFirstRow(sql);
            CheckError(info == null, "[ {0} ] 不是一个有效的部门，或者该部门不在您的管辖范围内！", bill.dfullname);

        }

        /// <summary>
        /// Runs only when branches are in use and stypeid is not null. An empty branch is rejected,
        /// and a non-empty one must be among the current user's managed branches. A null stypeid
        /// skips everything.
        /// </summary>
        public void CheckSType()
        {
            {
                if (bill.stypeid != null && SysData.IfSType)
                {
                    CheckError(bill.stypeid == string.Empty, "录单时必须填写分支机构信息，请确认后重试！");
                    if (bill.stypeid != string.Empty)
                    {
                        string sql = "SELECT TOP 1 1 FROM F_GetManDetailSType(@etypeid) WHERE TypeID=@typeid";
                        dbHelper.AddParameter("@typeid", bill.stypeid);
                        dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                        IHashObject info = dbHelper.SelectFirstRow(sql);
                        CheckError(info == null, "[ {0} ] 不是一个有效的分支机构，或者该分支机构不在您的管辖范围内！", bill.sfullname);

                    }
                }
            }
        }

        /// <summary>
        /// Skipped for one productName value. Otherwise each account entry with a non-zero nid must
        /// have an Ac_Items_detail row for the bill's branch; the query runs once per entry, with
        /// its parameters added again each time.
        /// </summary>
        public void StypeAccount()
        {
            if (AppUtils.productName != "V3")
            {
                if (!String.IsNullOrEmpty(bill.stypeid) && bill.MultAtype != null)
                {
                    string sql = "SELECT 1 FROM Ac_Items_detail WHERE Stypeid=@stypeId AND nid=@nid ";
                    foreach (var obj in bill.MultAtype)
                    {
                        if (obj.nid != 0)
                        {
                            dbHelper.AddParameter("@stypeId", bill.stypeid);
                            dbHelper.AddParameter("@nid", obj.nid);
                            CheckError(dbHelper.ExecuteScalerSQL(sql) == null, "分支机构【{0}】没有设置【{1}】科目", bill.sfullname, obj.afullname);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A null dtypeid (the field was not sent) is set to "", so BillIndexSave passes an empty
        /// string. Empty is rejected only when paramBase.BillNeedDepartment is set; a non-empty id
        /// must be a non-deleted leaf Department.
        /// </summary>
        public void CheckDepartment()
        {
            if (bill.dtypeid != null)//多了一个部门，前台有时候会不传上来
            {
                CheckError(bill.dtypeid == string.Empty && paramBase.BillNeedDepartment, "录单时必须填写部门信息，请确认后重试！");
                if (bill.dtypeid != string.Empty)
                {
                    string sql = "SELECT TOP 1 TypeID FROM Department WHERE SonNum = 0 AND Deleted = 0 AND TypeID = @typeid";
                    dbHelper.AddParameter("@typeid", bill.dtypeid);
                    IHashObject info = dbHelper.SelectFirstRow(sql);
                    CheckError(info == null, "[ {0} ] 不是一个有效的部门！", bill.dfullname);
                }
            }
            else
                bill.dtypeid = string.Empty;
        }

        /// <summary>
        /// Checks the rounding-off amount against the maker's per-bill limit. The maker comes from
        /// bill.Ext.checkeID, so FetchCheckeid must run first. MaxPre -1 turns the limit off, and
        /// the converted amount is compared only from above. Example: MaxPre 5 fails an amount of 6
        /// and passes 4.99; a negative amount never exceeds it.
        /// </summary>
        public void CheckPreferenceMoney()
        {
            if (bill.npreferencemoney != 0)
            {
                string sql = "SELECT TOP 1 MaxPre,FullName FROM Employee WHERE TypeID = @checkId";
                dbHelper.AddParameter("@checkId", bill.Ext.checkeID);
                IHashObject info = dbHelper.SelectFirstRow(sql);
                CheckError(info == null, "制单人无效！");
                // These casts rely on the info == null check above having stopped an unknown
                // maker.
                decimal maxPre = (decimal)info["maxpre"];
                string fullName = (string)info["fullname"];

                decimal preferenceMoney = Currency(bill.cid, bill.npreferencemoney, "0");
                CheckError((Math.Abs(preferenceMoney) < (decimal)0.01) && (preferenceMoney != 0), "抹零金额的绝对值不能小于 0.01 ，请确认后重试！");
                CheckError(maxPre != -1 && preferenceMoney > maxPre, "抹零金额不能大于制单人（{0}）的每单抹零金额{1}，请确认后重试！", fullName, maxPre);
            }
        }

        //过帐的时候保存种子数表单据编号用
        public void SaveSeed()
        {
            // Runs only for a saved bill; the procedure gets the bill id, date, type and code. An
            // exception becomes the seed-failure message, with its text appended when it is a
            // plain Exception. Auditing calls this when UserConfig.BillCodeCreateTime is "2".
            if (bill.billnumberid != -1)
            {
                try
                {
                    dbHelper.AddParameter("@intBillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@dBillDate", bill.billdate);
                    dbHelper.AddParameter("@intBillType", bill.billtype);
                    dbHelper.AddParameter("@strBillCode", bill.billcode);
                    dbHelper.ExecuteNonQueryProcedure("GP_SaveBillCode_Seed");
                }
                catch (Exception e)
                {
                    CheckSystemExceptionError(true, e, "单据编号种子数生成失败！");
                }
            }
        }
        #endregion

        #region BillIndex表中常规项的生成和保存
        //备用
        public void BillIndexCalc()
        {
            // Prepares header values before saving. It runs CheckInfo and converts
            // npreferencemoney into preference, which BillIndexSave sends as @preferencemoney. For
            // non-retail bills with no received amount it clears the account, so BillIndexSave
            // sends an empty @ATypeID.
            CheckInfo();
            bill.preference = Currency(bill.cid, bill.npreferencemoney, "0");

            if (bill.ntotalinmoney == 0 && bill.BillType != BillType.RETAILSALE_VCHTYPE)//零售需要转白账
                bill.nid = 0;
        }

        /// <summary>
        /// Writes the bill header. A new bill is inserted by Gp_InsertBillIndex, whose return value
        /// is the new id on success or a negative code; the id is stored and a creation log row
        /// written. An existing bill is updated by Gp_UpdateBillIndex and logged as a change by the
        /// current user. Both paths then link attachments. Header values come from earlier steps:
        /// Ext.ktypeid slots from CheckKType, Ext.checkeID from FetchCheckeid, preference from
        /// BillIndexCalc.
        /// </summary>
        public void BillIndexSave()
        {
            // Timing laps are matched by label text, so each StartLap label must be kept identical
            // to its StopLap label.
            StopWatchLog stopWatch = StopWatchLog.GetStopWatch(UserInfo.UserID);
            int ret = 0;
            string errMsg = string.Empty;
            // Both procedures always receive IfCheck "f" and Draft true from this method.
            string checkFlag = "f";
            // Only opening bills flagged ifinvoice 1 are sent as invoiced (2); every other bill
            // sends 0.
            int ifInvoice = (bill.isini == 1 && bill.ifinvoice == 1) ? 2 : 0;      // 配置参数：0-无需开票；1-未开票；2-已开发票
            bool draftFlag = true;

            // A null ratypeid is replaced by "" before either path runs.
            if (bill.ratypeid == null)
                bill.ratypeid = "";
            // billnumberid -1 marks a bill that was never saved; any other value is treated as an
            // existing row to update.
            if (bill.billnumberid == -1)//新单
            {

                #region  (插入BillIndex表)

                stopWatch.StartLap("Save().BillIndexSave().BeforeProcedure()");
                try
                {
                    dbHelper.AddParameter("@BillDate", bill.billdate);
                    dbHelper.AddParameter("@BillCode", bill.billcode);
                    dbHelper.AddParameter("@BillType", bill.BillType);
                    dbHelper.AddParameter("@Comment", bill.comment);
                    // Account 0 is sent as an empty string; any other nid is sent as its decimal
                    // text.
                    dbHelper.AddParameter("@ATypeID", bill.nid == 0 ? "" : bill.nid.ToString());
                    dbHelper.AddParameter("@PTypeID", bill.pTypeId);
                    dbHelper.AddParameter("@BTypeID", bill.btypeid);
                    dbHelper.AddParameter("@ETypeID", bill.etypeid);
                    dbHelper.AddParameter("@KTypeID", bill.Ext.ktypeid);
                    dbHelper.AddParameter("@KTypeID2", bill.Ext.ktypeid2);
                    dbHelper.AddParameter("@IfCheck", checkFlag);
                    dbHelper.AddParameter("@CheckE", bill.Ext.checkeID);
                    dbHelper.AddParameter("@TotalMoney", bill.Ext.totalMoney);
                    dbHelper.AddParameter("@TotalQty", bill.Ext.totalQty);
                    dbHelper.AddParameter("@TotalInMoney", bill.totalInMoney);
                    dbHelper.AddParameter("@Tax", bill.tax);
                    dbHelper.AddParameter("@szPeriod", 1);
                    dbHelper.AddParameter("@Explain", bill.explain);
                    dbHelper.AddParameter("@Draft", draftFlag);
                    dbHelper.AddParameter("@RedWord", false);
                    dbHelper.AddParameter("@OrderID", 0);
                    dbHelper.AddParameter("@WayBillCode", bill.waybillcode);
                    dbHelper.AddParameter("@Goodsnumber", bill.goodsnumber);
                    dbHelper.AddParameter("@PackWay", bill.packway);
                    dbHelper.AddParameter("@Tel", bill.tel);
                    dbHelper.AddParameter("@preferencemoney", bill.preference);
                    // An alertday of 0 is sent as 9999.
                    dbHelper.AddParameter("@AlertDay", bill.alertday == 0 ? 9999 : bill.alertday);
                    dbHelper.AddParameter("@Assessor", String.Empty);
                    dbHelper.AddParameter("@IfAudit", String.Empty);
                    dbHelper.AddParameter("@Audit_Explain", String.Empty);
                    dbHelper.AddParameter("@Dtypeid", bill.dtypeid);
                    dbHelper.AddParameter("@VipCardID", bill.Ext.vipCardID);
                    dbHelper.AddParameter("@KTypeID3", bill.Ext.ktypeid3);
                    dbHelper.AddParameter("@LinkMan", bill.linkMan);
                    dbHelper.AddParameter("@LinkTel", bill.linkTel);
                    dbHelper.AddParameter("@LinkAddr", bill.linkAddr);
                    dbHelper.AddParameter("@wxManID", bill.wxManID);
                    dbHelper.AddParameter("@JieJianBillNumberID", bill.jieJianBillNumberID);
                    dbHelper.AddParameter("@JieJianID", bill.jieJianID);

                    dbHelper.AddParameter("@BaoXiuBillNumberID", bill.baoXiuBillNumberID);
                    dbHelper.AddParameter("@BaoXiuID", bill.baoXiuID);
                    dbHelper.AddParameter("@BuyDate", bill.buyDate);
                    dbHelper.AddParameter("@Serial", bill.serial);
                    dbHelper.AddParameter("@wxTotal", bill.wxTotal);
                    dbHelper.AddParameter("@ErrDes", bill.errDes);
                    dbHelper.AddParameter("@ifHideJieJian", bill.ReceiveVisible);
                    dbHelper.AddParameter("@ifWX", bill.ifWX);
                    dbHelper.AddParameter("@IfBargainOn", bill.IfBargainOn);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);//分部
                    dbHelper.AddParameter("@FromBillNumberID", bill.frombillnumberid);

                    dbHelper.AddParameter("@CostSale", bill.costsale);
                    dbHelper.AddParameter("@completedate", bill.completedate);
                    dbHelper.AddParameter("@billstate", bill.billstate);
                    dbHelper.AddParameter("@ifmulaccount", bill.ifmulaccount);//多账户标志
                    dbHelper.AddParameter("@vipczmoney", bill.vipczmoney);
                    dbHelper.AddParameter("@otherinouttype", bill.otherinouttype);
                    dbHelper.AddParameter("@czbeforetimes", bill.czbeforetimes);
                    dbHelper.AddParameter("@posbilltype", bill.posbilltype);
                    dbHelper.AddParameter("@sharemode", bill.sharemode);

                    //物流信息
                    dbHelper.AddParameter("@TransportId", string.IsNullOrEmpty(bill.transportid) ? "" : bill.transportid);
                    dbHelper.AddParameter("@IsFreightMoney", bill.isfreightmoney);
                    dbHelper.AddParameter("@FreightAddr", bill.freightaddr);
                    dbHelper.AddParameter("@freightperson", bill.freightperson);
                    dbHelper.AddParameter("@freighttel", bill.freighttel);

                    //自定义属性
                    dbHelper.AddParameter("@uf1", bill.UF1);
                    dbHelper.AddParameter("@uf2", bill.UF2);
                    dbHelper.AddParameter("@uf3", bill.UF3);
                    dbHelper.AddParameter("@uf4", bill.UF4);
                    dbHelper.AddParameter("@uf5", bill.UF5);
                    dbHelper.AddParameter("@DEALBTYPEID", bill.dealbtypeid);
                    dbHelper.AddParameter("@cid", bill.cid);
                    dbHelper.AddParameter("@rate", bill.rate);
                    dbHelper.AddParameter("@ntotalmoney", bill.ntotalmoney);
                    dbHelper.AddParameter("@ntotalinmoney", bill.ntotalinmoney);
                    dbHelper.AddParameter("@npreferencemoney", bill.npreferencemoney);
                    dbHelper.AddParameter("@nvipczmoney", bill.vipczmoney);
                    dbHelper.AddParameter("@ATYPEID1", bill.AtypeId1);
                    dbHelper.AddParameter("@billproperty", bill.billproperty);
                    dbHelper.AddParameter("@ncompletetotal", bill.ncompletetotal);
                    dbHelper.AddParameter("@isini", bill.isini);
                    dbHelper.AddParameter("@ATID", bill.atid);
                    dbHelper.AddParameter("@completetotal", bill.completetotal);
                    dbHelper.AddParameter("@IfCargo", bill.IfCargo);
                    dbHelper.AddParameter("@IfInvoice", ifInvoice);
                    // Invoice amounts are sent only for opening bills; other bills send 0.
                    dbHelper.AddParameter("@invoicemoney", (bill.isini == 1) ? bill.invoicemoney : 0);
                    dbHelper.AddParameter("@ninvoicemoney", (bill.isini == 1) ? bill.ninvoicemoney : 0);
                    stopWatch.StopLap("Save().BillIndexSave().BeforeProcedure()");

                    stopWatch.StartLap("Save().BillIndexSave()[Gp_InsertBillIndex]");
                    ret = dbHelper.ExecuteReturnValueProcedure("Gp_InsertBillIndex");
                    stopWatch.StopLap("Save().BillIndexSave()[Gp_InsertBillIndex]");
                }
                catch (Exception e)
                {
                    // An exception from building parameters or from the procedure is reported as a
                    // system error on index creation, with ret still 0.
                    CheckSystemExceptionError(true, e, "系统创建单据索引失败，请确认后重试！");
                }

                // Negative codes get their own messages. The final CheckError(true, ...) makes
                // every negative code fail with the code appended, including codes not listed and
                // cases waived for opening bills. Example: ret -2 on an opening bill skips the
                // date message and ends in the generic one.
                if (ret < 0)
                {
                    CheckError(ret == -1, "您现在正在使用的是试用版，只被允许做200张演示单据，请向示例软件公司或其当地代理商申请升级更换正版！");
                    CheckError(ret == -2 && bill.isini != 1, "录单日期小于本期开始日期，不能保存！");
                    CheckError(ret == -4 && bill.isini != 1, "录单日期必须与当前日期一致，请确认后重试！");
                    CheckError(ret == -8, "期初单据录单日期大于本期开始日期，不能保存！");
                    CheckError(true, "创建单据索引失败，请确认后重试！ {0}", ret);
                }

                #endregion

                #region 插入操作日志表BillOperateLog

                stopWatch.StartLap("Save().BillIndexSave().InsertOperateLog()");
                // From here on, billnumberid is the new row's id. InsertOperateLog, SaveAttachment
                // and every later save or posting step key on it.
                bill.billnumberid = ret; //过帐的时候要用到这个ID

                InsertOperateLog(bill.Ext.checkeID, "制单");
                stopWatch.StopLap("Save().BillIndexSave().InsertOperateLog()");

                #endregion

            }
            else //修改
            {

                #region  (更新BillIndex表)

                stopWatch.StartLap("Save().BillIndexSave().BeforeProcedure()");
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@BillDate", bill.billdate);
                    dbHelper.AddParameter("@BillCode", bill.billcode);
                    dbHelper.AddParameter("@BillType", bill.BillType);
                    dbHelper.AddParameter("@ATypeID", bill.nid == 0 ? "" : bill.nid.ToString());
                    dbHelper.AddParameter("@PTypeID", bill.pTypeId);
                    dbHelper.AddParameter("@BTypeID", bill.btypeid);
                    dbHelper.AddParameter("@ETypeID", bill.etypeid);
                    dbHelper.AddParameter("@KTypeID", bill.Ext.ktypeid);
                    dbHelper.AddParameter("@KTypeID2", bill.Ext.ktypeid2);
                    dbHelper.AddParameter("@IfCheck", checkFlag);
                    dbHelper.AddParameter("@CheckE", bill.Ext.checkeID);
                    dbHelper.AddParameter("@TotalMoney", bill.Ext.totalMoney);
                    dbHelper.AddParameter("@TotalInMoney", bill.totalInMoney);
                    dbHelper.AddParameter("@TotalQty", bill.Ext.totalQty);
                    dbHelper.AddParameter("@Tax", bill.tax);
                    dbHelper.AddParameter("@Period", 1);
                    dbHelper.AddParameter("@Explain", bill.explain);
                    dbHelper.AddParameter("@RedWord", false);
                    dbHelper.AddParameter("@Draft", draftFlag);
                    dbHelper.AddParameter("@OrderID", 0);
                    dbHelper.AddParameter("@Comment", bill.comment);
                    dbHelper.AddParameter("@WayBillCode", bill.waybillcode);
                    dbHelper.AddParameter("@Goodsnumber", bill.goodsnumber);
                    dbHelper.AddParameter("@PackWay", bill.packway);
                    dbHelper.AddParameter("@Tel", bill.tel);
                    dbHelper.AddParameter("@preferencemoney", bill.preference);
                    dbHelper.AddParameter("@AlertDay", bill.alertday == 0 ? 9999 : bill.alertday);
                    dbHelper.AddParameter("@Assessor", String.Empty);
                    dbHelper.AddParameter("@IfAudit", String.Empty);
                    dbHelper.AddParameter("@Audit_Explain", String.Empty);
                    dbHelper.AddParameter("@Dtypeid", bill.dtypeid);
                    dbHelper.AddParameter("@VipCardID", bill.Ext.vipCardID);
                    dbHelper.AddParameter("@KTypeID3", bill.Ext.ktypeid3);
                    dbHelper.AddParameter("@LinkMan", bill.linkMan);
                    dbHelper.AddParameter("@LinkTel", bill.linkTel);
                    dbHelper.AddParameter("@LinkAddr", bill.linkAddr);
                    dbHelper.AddParameter("@wxManID", bill.wxManID);
                    dbHelper.AddParameter("@JieJianBillNumberID", bill.jieJianBillNumberID);
                    dbHelper.AddParameter("@JieJianID", bill.jieJianID);
                    dbHelper.AddParameter("@BaoXiuBillNumberID", bill.baoXiuBillNumberID);
                    dbHelper.AddParameter("@BaoXiuID", bill.baoXiuID);
                    dbHelper.AddParameter("@BuyDate", bill.buyDate);
                    dbHelper.AddParameter("@Serial", bill.serial);
                    dbHelper.AddParameter("@wxTotal", bill.wxTotal);
                    dbHelper.AddParameter("@ErrDes", bill.errDes);
                    dbHelper.AddParameter("@ifHideJieJian", bill.ReceiveVisible);
                    dbHelper.AddParameter("@ifWX", bill.ifWX);
                    dbHelper.AddParameter("@IfBargainOn", bill.IfBargainOn);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);//分部
                    dbHelper.AddParameter("@FromBillNumberID", bill.frombillnumberid);//调单的时候前台有位置要传 FROM BillID，加这个赋值，不然无法预约

                    dbHelper.AddParameter("@CostSale", bill.costsale);
                    dbHelper.AddParameter("@completedate", bill.completedate);
                    dbHelper.AddParameter("@billstate", bill.billstate);
                    dbHelper.AddParameter("@ifmulaccount", bill.ifmulaccount);//多账户标志
                    dbHelper.AddParameter("@otherinouttype", bill.otherinouttype);
                    dbHelper.AddParameter("@czbeforetimes", bill.czbeforetimes);
                    dbHelper.AddParameter("@posbilltype", bill.posbilltype);
                    dbHelper.AddParameter("@updateE", UserInfo.UserID);
                    dbHelper.AddParameter("@sharemode", bill.sharemode);

                    //物流信息
                    dbHelper.AddParameter("@TransportId", bill.transportid);
                    dbHelper.AddParameter("@IsFreightMoney", bill.isfreightmoney);
                    dbHelper.AddParameter("@FreightAddr", bill.freightaddr);
                    dbHelper.AddParameter("@freightperson", bill.freightperson);
                    dbHelper.AddParameter("@freighttel", bill.freighttel);
                    dbHelper.AddParameter("@ModifyAuditBill", bill.ModifyAuditBill);

                    //自定义属性
                    dbHelper.AddParameter("@uf1", bill.UF1);
                    dbHelper.AddParameter("@uf2", bill.UF2);
                    dbHelper.AddParameter("@uf3", bill.UF3);
                    dbHelper.AddParameter("@uf4", bill.UF4);
                    dbHelper.AddParameter("@uf5", bill.UF5);
                    dbHelper.AddParameter("@DEALBTYPEID", bill.dealbtypeid);
                    dbHelper.AddParameter("@cid", bill.cid);
                    dbHelper.AddParameter("@rate", bill.rate);
                    dbHelper.AddParameter("@ntotalmoney", bill.ntotalmoney);
                    dbHelper.AddParameter("@ntotalinmoney", bill.ntotalinmoney);
                    dbHelper.AddParameter("@npreferencemoney", bill.npreferencemoney);
                    dbHelper.AddParameter("@nvipczmoney", bill.vipczmoney);
                    dbHelper.AddParameter("@ATYPEID1", bill.AtypeId1);
                    dbHelper.AddParameter("@billproperty", bill.billproperty);
                    dbHelper.AddParameter("@ncompletetotal", bill.ncompletetotal);
                    dbHelper.AddParameter("@isini", bill.isini);
                    dbHelper.AddParameter("@ATID", bill.atid);
                    dbHelper.AddParameter("@completetotal", bill.completetotal);
                    dbHelper.AddParameter("@IfCargo", bill.IfCargo);
                    dbHelper.AddParameter("@IfInvoice", ifInvoice);
                    stopWatch.StopLap("Save().BillIndexSave().BeforeProcedure()");

                    stopWatch.StartLap("Save().BillIndexSave()[Gp_UpdateBillIndex]");
                    ret = dbHelper.ExecuteReturnValueProcedure("Gp_UpdateBillIndex"); //过帐的ID与草稿的ID相同
                    stopWatch.StopLap("Save().BillIndexSave()[Gp_UpdateBillIndex]");
                }
                catch (Exception e)
                {
                    CheckSystemExceptionError(true, e, "系统更新单据索引失败，请确认后重试！");
                }

                // For updates, exactly one negative case gets through: ret -1 on an opening bill.
                // Every other negative code fails, with its own message when one is listed, or
                // else the generic message with the code.
                if (ret < 0)
                {
                    CheckError(ret == -1 && bill.isini != 1, "本张草稿已经过账，请确认后重试!");
                    CheckError(ret == -2 && bill.isini != 1, "录单日期小于本期开始日期，不能保存！");
                    CheckError(ret == -3 && bill.isini != 1, "录单日期必须与当前日期一致，请确认后重试！");
                    CheckError(ret == -6 || ret == -7, "这是一张无效或者是被删除了的草稿单据，请确认后重试！");
                    CheckError(ret == -10, "该单据已进厂！");
                    CheckError(ret == -8, "期初单据录单日期大于本期开始日期，不能保存！");
                    CheckError(ret != -1 || bill.isini != 1, "更新单据索引失败，请确认后重试！ {0}", ret);
                }

                #endregion

                #region 插入操作日志表BillOperateLog

                stopWatch.StartLap("Save().BillIndexSave().InsertOperateLog()");
                // Edits are logged under the current user, not the maker.
                InsertOperateLog(UserInfo.UserID, "修改");
                stopWatch.StopLap("Save().BillIndexSave().InsertOperateLog()");

                #endregion
            }


            #region 保存附件关联
            // Attachment linking runs for new and edited bills alike, after billnumberid has its
            // final value.
            stopWatch.StartLap("Save().BillIndexSave().SaveAttachment()");
            SaveAttachment();
            stopWatch.StopLap("Save().BillIndexSave().SaveAttachment()");
            #endregion
        }

        // 更新价目库临时表
        public void SavePrePrice(int billNumberId, int num, int billtype)
        {
            // Only bill types 305 and 11 record the price-list count; other types return without
            // writing. The ArrayList holds boxed ints and Contains compares them by value, so the
            // int argument matches.
            ArrayList arr = new ArrayList() { 305, 11 };
            if (!arr.Contains(billtype))
                return;
            string sql = @" UPDATE billindex SET prepricenum=@num WHERE BillNumberId=@billnumberid";
            dbHelper.AddParameter("@num", num);
            dbHelper.AddParameter("@billnumberid", billNumberId);
            dbHelper.ExecuteNonQuerySQL(sql);
        }

        /// <summary>
        /// Converts an amount for currency cid using this helper's bill.rate (not the rate column
        /// it reads) and rounds to 2 places; cid 0 only rounds. basistype picks multiply or divide.
        /// With no type argument it multiplies when basistype is "1"; with any type argument (every
        /// caller here passes "0") it multiplies when it is "0". Example: rate 6.5, money 100, type
        /// "0": basistype "0" gives 650.00, basistype "1" gives 100 / 6.5 = 15.38.
        /// </summary>
        public decimal Currency(int cid, decimal money, params string[] type)
        {
            decimal result = 0;
            if (cid != 0)
            {
                string flag = "1";
                if (type.Length > 0) flag = "0";
                // rate 汇率，basistype 是否有折算
                dbHelper.AddParameter("@cid", cid);
                IHashObject ret = dbHelper.SelectSingleRow(@"SELECT rate,basistype 
                    FROM Ac_Currency WHERE CId=@cid");
                // A rate of 0 makes the divide branch throw DivideByZeroException.
                decimal rate = Convert.ToDecimal(bill.rate);
                result = (ret["basistype"].ToString() == flag) ? (money * rate) : (money / rate);
            }
            else
                result = money;
            // Math.Round with no mode rounds midpoints to the even digit: 2.345 becomes 2.34,
            // 2.355 becomes 2.36.
            return Math.Round(result, 2);
        }

        /// <summary>
        /// 保存附件ID和单据编号关联
        /// </summary>
        public void SaveAttachment()
        {
            // 销售单和销售订单，草稿和过账单据都需要更新
            if (bill.BillType == BillType.SALE_VCHTYPE || bill.BillType == BillType.SALEORDER_VCHTYPE)
            {
                // Sale bills and sale orders only, drafts included. Links the attachments
                // identified by billguid to the bill id; a failure is reported as an attachment
                // error.
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@BillGUID", bill.billguid);
                    dbHelper.ExecuteReturnValueProcedure("GP_Attachment_Update");
                }
                catch (Exception e)
                {
                    CheckSystemExceptionError(true, e, "附件保存失败，请确认后重试！");
                }

            }
        }

        /// <summary>
        /// Writes one Gp_InsertMultAtype row for each account entry with both a non-zero amount and
        /// a non-zero nid, keyed by bill.billnumberid, so it must run after BillIndexSave. A null
        /// MultAtype writes nothing. A failing entry is reported as a multi-account save error.
        /// </summary>
        public void SaveMultAtype()
        {
            if (bill.MultAtype == null) return;

            foreach (AtypeDetail AtypeDetail in bill.MultAtype)
            {
                try
                {
                    if (AtypeDetail.ntotalmoney != 0 && AtypeDetail.nid != 0)
                    {
                        dbHelper.AddParameter("@Total", AtypeDetail.total);
                        dbHelper.AddParameter("@NTotalMoney", AtypeDetail.ntotalmoney);
                        dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                        dbHelper.AddParameter("@atypeid", AtypeDetail.nid);
                        dbHelper.AddParameter("@comment", AtypeDetail.comment);
                        dbHelper.AddParameter("@vipcardid", AtypeDetail.vipcardid);
                        dbHelper.ExecuteReturnValueProcedure("Gp_InsertMultAtype");
                    }
                }
                catch (Exception e)
                {
                    CheckSystemExceptionError(true, e, "多账户保存失败，请确认后重试！");
                }
            }
        }
        #endregion

        /// <summary>
        /// 保存单据的自定义列的值
        /// </summary>
        /// <param name="temphashBill"></param>
        public void CustomColumnsSave(IHashObject temphashBill)
        {
            // Header custom values first, then row custom values. Both read the raw hash given
            // here and key on bill.billnumberid, so BillIndexSave must already have run.
            CustomBillColumnsSave(temphashBill);
            CustomBillDetailColumnsSave(temphashBill);

        }

        /// <summary>
        /// Header values are inserted only when at least one of them is non-empty.
        /// </summary>
        private void CustomBillColumnsSave(IHashObject temphashBill)
        {
            List<string> customs;
            if (IsInsertCustom(1, temphashBill, out customs))
            {
                InsertColumns(customs, 1, "");
            }
        }

        /// <summary>
        /// 以billnumberid作为key关联detailid
        /// </summary>
        /// <param name="temphashBill"></param>
        private void CustomBillDetailColumnsSave(IHashObject temphashBill)
        {
            // Row values are matched to stored rows by position. The first row gets the id
            // returned by Gp_GetBillItemsMinAutoId and each next row the following id, whether or
            // not it had custom values. Example: id 500 and three rows give 500, 501, 502. This
            // assumes a grid's stored rows have consecutive ids in grid order.
            string detail = "details";
            // A non-null Details2 marks a two-grid bill. Its incoming rows come from "detailsin"
            // with tag "I" and the main rows from "detailsout" with tag "O"; single-grid bills
            // read "details" with an empty tag.
            if (bill.Details2 != null)
            {
                detail = "detailsout";
                if (bill.Details2.Count > 0)
                {
                    int detailId = getCustomBillDetailId("I");
                    // A returned id of -1 is treated as failure before any row is written.
                    CheckError(detailId == -1, "单据自定义列保存失败");
                    foreach (IHashObject hashBill in (IList)temphashBill["detailsin"])
                    {
                        List<string> customs;
                        if (IsInsertCustom(2, hashBill, out customs))
                        {
                            InsertColumns(customs, 2, "I", detailId);
                        }
                        detailId++;
                    }
                }
            }

            if (bill.Details != null && bill.Details.Count > 0)
            {
                int detailId = getCustomBillDetailId(detail == "details" ? "" : "O");
                string inorout = detail == "details" ? "" : "O";
                CheckError(detailId == -1, "单据自定义列保存失败");
                foreach (IHashObject hashBill in (IList)temphashBill[detail])
                {
                    List<string> customs;
                    if (IsInsertCustom(2, hashBill, out customs))
                    {
                        InsertColumns(customs, 2, inorout, detailId);
                    }
                    detailId++;
                }

            }
        }


        /// <summary>
        /// 获取存储过程的一个detailid
        /// </summary>
        /// <returns></returns>
        private int getCustomBillDetailId(string inorout)
        {
            // Passes the bill id, type and grid tag ("", "O" or "I"); the procedure's return value
            // becomes the first row id.
            dbHelper.AddParameter("@billnumberid", bill.billnumberid);
            dbHelper.AddParameter("@billtype", bill.billtype);
            dbHelper.AddParameter("@IOMode", inorout);
            return dbHelper.ExecuteReturnValueProcedure("Gp_GetBillItemsMinAutoId");
        }

        /// <summary>
        /// 单据自定义列保存
        /// </summary>
        /// <param name="colums"></param>
        private void InsertColumns(List<string> colums, int types, string inorout, params int[] detailid)
        {
            // types 1 writes header values, types 2 row values with the row id and grid tag.
            // Values go out as @costom1, @costom2, … in list order, with empty strings sent as
            // null. A return of -5 is reported as a save failure.
            string procName = "";
            switch (types)
            {
                case 1:
                    procName = "Gp_InsertCustomBillColumns";
                    break;
                case 2:
                    procName = "Gp_InsertCustomBillDetailColumns";
                    // For row saves detailid must hold at least one value; only the first is used.
                    dbHelper.AddParameter("@detailid", Convert.ToInt64(detailid[0]));
                    dbHelper.AddParameter("@inorout", inorout);
                    break;
            }

            dbHelper.AddParameter("@billnumberid", bill.billnumberid);
            dbHelper.AddParameter("@billtype", bill.billtype);
            for (int i = 0; i < colums.Count; i++)
            {
                dbHelper.AddParameter(string.Format("@costom{0}", i + 1), colums[i] == string.Empty ? null : colums[i]);
            }
            int ret = dbHelper.ExecuteReturnValueProcedure(procName);
            CheckError(ret == -5, "单据自定义列保存失败");
        }


        /// <summary>
        /// 判断自定义列是否需要插入
        /// </summary>
        /// <param name="types">1--单据 ，2--单据明细</param>
        /// <param name="hashBill"></param>
        /// <param name="customs"></param>
        /// <returns></returns>
        private bool IsInsertCustom(int types, IHashObject hashBill, out List<string> customs)
        {
            // Collects one value for each public field of Bill (types 1) or Detail (any other
            // types) whose name contains "costom" in any letter case, in the order GetFields
            // returns them. That position becomes the @costomN index in InsertColumns. A field
            // missing from the hash adds "". Returns true when at least one converted value is
            // non-empty.
            customs = new List<string>();
            Type t = null;
            bool b = false;
            if (types == 1) t = typeof(Bill); else t = typeof(Detail);

            FieldInfo[] fieldInfos = t.GetFields();

            foreach (FieldInfo field in fieldInfos)
            {
                if (field.Name.ToLower().Contains("costom"))
                {
                    if (hashBill.ContainsKey(field.Name))
                    {
                        // CustormConvert is called twice per present field; the second call only
                        // feeds the non-empty flag.
                        customs.Add(AppUtils.CustormConvert(field.Name, hashBill[field.Name]).ToString());
                        if (!b)
                        {
                            b = !string.IsNullOrEmpty(AppUtils.CustormConvert(field.Name, hashBill[field.Name]).ToString());
                        }
                    }
                    else
                        customs.Add("");
                }
            }
            return b;
        }

        /// <summary>
        /// On posting, calls Gp_AuditingPriceTrack once per main-grid row with its product and
        /// discounted price. Any exception is replaced by a generic price-tracking message, so the
        /// database error text is not shown. bill.Details must not be null when flag is 1.
        /// </summary>
        public void AuditingPriceTrack()
        {
            if (bill.flag == 1)
            {
                foreach (var item in bill.Details)
                {
                    try
                    {
                        dbHelper.AddParameter("@nBillID", bill.billnumberid);
                        dbHelper.AddParameter("@szPTypeID", item.typeid);
                        dbHelper.AddParameter("@TrackPrice", item.discountprice);
                        dbHelper.AddParameter("@szBillType", bill.BillType);
                        dbHelper.AddParameter("@szBTypeID", bill.btypeid);
                        dbHelper.AddParameter("@szKTypeID", bill.Ext.ktypeid);
                        dbHelper.AddParameter("@szSTypeID", bill.stypeid);
                        dbHelper.ExecuteReturnValueProcedure("Gp_AuditingPriceTrack");
                    }
                    catch
                    {
                        CheckError(true, "处理价格跟踪数据失败，请确认后重试！");
                    }
                }
            }
        }

        // 更新会员价商品流水
        public void CheckPromotePrice()
        {
            // Calls the same procedure once for the whole bill with header values instead of
            // per-row prices. It does so only for posted bills with no card number and costsale 0;
            // bills with a card number are skipped here.
            if (bill.flag == 1 && string.IsNullOrEmpty(bill.vipcardno) &&//有会员卡的商品流水更新外部处理
                bill.costsale == 0) //销售成本单不更新商品流水
            {
                dbHelper.AddParameter("@nBillID", bill.billnumberid);
                dbHelper.AddParameter("@szBillType", bill.BillType);
                dbHelper.AddParameter("@szBTypeID", bill.btypeid);
                dbHelper.AddParameter("@szKTypeID", bill.Ext.ktypeid);
                dbHelper.AddParameter("@szSTypeID", bill.stypeid);
                dbHelper.AddParameter("@szETypeID", bill.etypeid);
                dbHelper.AddParameter("@chvBillDate", bill.billdate);
                dbHelper.AddParameter("@vipcard", bill.vipcardno);
                dbHelper.AddParameter("@CID", bill.cid);
                dbHelper.ExecuteReturnValueProcedure("Gp_AuditingPriceTrack");
            }
        }

        /// <summary>
        /// 单据过账
        /// </summary>
        public void Auditing()
        {
            // Posting step, run only when flag is 1. Gp_NewAuditing gets the bill id, maker,
            // operator and type, returns output values in prodTraceHash plus an error table, and
            // Ret 0 means success. A non-zero Ret becomes a message built from the product and
            // warehouse ids it returned. Afterwards the code seed and the posting log are written.
            // Outside the flag block, the posting right and the bill code are checked on every
            // call.
            if (bill.flag == 1)
            {
                int retValue = 0;
                IHashObject verifyHash = new HashObject();
                IHashObject prodTraceHash = new HashObject();
                DataTable errortable = null;
                try
                {
                    //准备过账传递参数、过账输出参数、过账结果表
                    verifyHash["nBillID"] = bill.billnumberid;
                    verifyHash["szCheckMan"] = bill.Ext.checkeID;
                    verifyHash["szPId"] = string.Empty;
                    verifyHash["chvOpID"] = UserInfo.UserID;
                    verifyHash["KTypeID"] = string.Empty;
                    verifyHash["billtype"] = bill.billtype;
                    verifyHash["Ret"] = 0;

                    prodTraceHash["szPId"] = string.Empty;
                    prodTraceHash["KTypeID"] = string.Empty;
                    prodTraceHash["voucherMsg"] = string.Empty;
                    prodTraceHash["Ret"] = 0;

                    errortable = dbHelper.ExecuteProcedureAndOutputParameter("Gp_NewAuditing", out prodTraceHash, verifyHash);
                    retValue = (Int32)prodTraceHash["Ret"];
                }
                catch (Exception e)
                {
                    // An exception from the procedure is reported as a posting failure, with the
                    // exception passed along.
                    CheckError(true, e, "单据过账失败，请确认后重试！");
                }

                // Product and warehouse codes and names are looked up for the messages; when an id
                // matches no row the strings stay empty.
                if (retValue != 0)
                {
                    // szPID holds a product id for stock codes, an account nid for 918, and the
                    // message text itself for -18, -460 and codes at or below -900.
                    string szPID = prodTraceHash["szPID"] as string;
                    string KTypeID = prodTraceHash["KTypeID"] as string;
                    string usercode = string.Empty;
                    string fullName = string.Empty;
                    string inout = string.Empty;
                    string ssKTypeUserCode = string.Empty;
                    string ssKTypeFullName = string.Empty;

                    if (BillTypesHelper.IfDoubleGrid(bill.BillType))
                        inout = "出库表格";

                    string sql = "SELECT TOP 1 FullName,UserCode FROM PType WHERE SonNum=0 AND Deleted=0 AND typeid=@szPId";
                    dbHelper.AddParameter("@szPId", szPID);
                    IHashObject info = dbHelper.SelectFirstRow(sql);
                    if (info != null)
                    {
                        usercode = (string)info["usercode"];
                        fullName = (string)info["fullname"];
                    }

                    sql = "SELECT TOP 1 FullName,UserCode FROM Stock WHERE SonNum=0 AND Deleted=0 AND typeid=@KTypeID";
                    dbHelper.AddParameter("@KTypeID", KTypeID);
                    info = dbHelper.SelectFirstRow(sql);
                    if (info != null)
                    {
                        ssKTypeUserCode = (string)info["usercode"];
                        ssKTypeFullName = (string)info["fullname"];
                    }

                    // Code -1 has two messages. Batch costing (costing "3") gets the
                    // batch-specific one, otherwise the plain negative-stock one; commission bills
                    // get wording about the real stock. The error table from the procedure goes
                    // with both.
                    CheckError(retValue == -1 && paramBase.costing == "3", errortable, "单据{2}中的商品 [{0}]{1} "
                        + (BillTypesHelper.IfCommission(bill.BillType) ? "，过账后会造成真实库的指定批次产生负库存 或 "
                        + "真实库的指定批次不存在" : "的指定批次产生负库存 或 指定批次不存在") + "，过账失败，请确认后重试！", usercode, fullName, inout);
                    CheckError(retValue == -1, errortable, "单据{2}中的商品 [{0}]{1} "
                        + (BillTypesHelper.IfCommission(bill.BillType) ? "，过账后会造成真实库产生负库存" : "产生负库存，过账失败，请确认后重试！"),
                   usercode, fullName, inout);
                    CheckError(retValue == -61, "单据{2}中的商品 [{0}]{1}，过账后会造成维修库产生负库存",
                   usercode, fullName, inout);
                    CheckError(retValue == 3, "系统还没有开账，不能过账！");
                    // For -18, -460 and codes at or below -900, the procedure's szPID output is
                    // shown as the whole message.
                    CheckError(retValue == -18, szPID);
                    CheckError(retValue == -4, "商品 [ {0} ] 库存数量不够，不能过账！", fullName);
                    CheckError(retValue == -7, "本张单据的商品：[{0}]{1}，过账后会造成代销库产生负库存，请确认后重试！", usercode, fullName);

                    // -5, -15 and -16 are missing-cost cases sent to CheckInputCostPrice, which
                    // may throw an exception asking the client for a cost price instead of a plain
                    // error.
                    CheckInputCostPrice(retValue == -5, usercode, fullName, retValue, KTypeID, ssKTypeUserCode, ssKTypeFullName);
                    CheckInputCostPrice(retValue == -15, usercode, fullName, retValue, KTypeID, ssKTypeUserCode, ssKTypeFullName);//客户化的
                    CheckInputCostPrice(retValue == -16, usercode, fullName, retValue, KTypeID, ssKTypeUserCode, ssKTypeFullName);//调价单
                    CheckError(retValue <= -900, errortable, "{0}", szPID);
                    CheckError(retValue == 1688, "系统中的操作员数，超过了软件狗授权用户数，不允许过账！请确认后重试！");
                    CheckError(retValue == -401, "对应维修单已经完工待结算或已结算或终止维修，本领料出库单不允许过账!");
                    CheckError(retValue == -403, "对应维修单已经完工待结算或已结算或终止维修，本领料退回单不允许过账!");
                    CheckError(retValue == -402, "领料退回单的数量不能超过对应的领料出库单的可退货数量，本领料退回单不允许过账!");
                    CheckError(retValue == -410, "三包索赔单对应的维修结算单或快修单已索赔，本三包索赔单不允许过账!");
                    CheckError(retValue == -411, "保险理赔单对应的维修结算单或快修单已理赔，本保险理赔单不允许过账!");
                    CheckError(retValue == -412, "对应的领料出库单已红冲，本领料退回单不允许过账!");
                    CheckError(retValue == -418, "维修结算单的商品明细已被红冲!");
                    CheckError(retValue == -420, "对应的快修单或维修结算单已红冲，本保险理赔单不允许过账,请重新调单!");
                    CheckError(retValue == -444, "部分商品或维修项目已被索赔，本三包索赔单不允许过账,请重新调单!");
                    CheckError(retValue == -450, "部分费用单或物流单据已被分摊，本销售费用分摊单不允许过账,请重新调单!");
                    CheckError(retValue == -451, "部分费用单或物流单据已被分摊，本采购费用分摊单不允许过账,请重新调单!");
                    CheckError(retValue == -452, "部分费用单或物流单据已被红冲，本销售费用分摊单不允许过账,请重新调单!");
                    CheckError(retValue == -453, "部分费用单或物流单据已被红冲，本采购费用分摊单不允许过账,请重新调单!");
                    CheckError(retValue == -454, "本费用分摊单不允许分摊月结前的单据,请重新调单!");
                   
                    
                    CheckError(retValue == -460, "{0}", szPID);
                    CheckError(retValue == 701, "输入的会员卡无效，原因如下：\n\n1)卡号不存在\n\n2)该会员卡不是正常的启用状态\n\n3)单据日期不能大于会员卡的有效期\n\n4)会员卡类型不存在或已删除\n\n请确认后重试！");
                    CheckError(retValue == 702, "输入的会员卡无效，原因是该会员卡不是会员储值卡，账户不能填写『会员储值』！");
                    CheckError(retValue == 703, "账户选择了『会员储值』，实收或实付金额不能为负数！");
                    CheckError(retValue == 704, "输入的会员卡会员储值余额不够支付，请调整支付方式！");
                    //如果过账结果检测余额为负，要去查找一个负账户是哪个账户，显示出来
                    if (retValue == 918)
                    {
                        // For 918, szPID holds an account nid and the account's name is put into
                        // the message. If no account matches, nothing is raised here and the code
                        // falls through to the generic failure below.
                        sql = @"SELECT TOP 1 FullName FROM ac_items WHERE SonNum=0 AND Deleted=0 AND nid=@szPId";
                        dbHelper.AddParameter("@szPId", szPID);
                        info = dbHelper.SelectFirstRow(sql);
                        CheckError(info != null, "如果过账将会造成单据中的账户 [ {0} ] 余额为负，请确认后重试！", info == null ? null : info["fullname"]);
                    }
                    CheckError(retValue == 818, "单据过账过程中，在进行数据完整性检测时出现问题，请确认后重试！");

                    CheckError(retValue == -300, "本单所需积分总数大于当前会员卡积分，不允许过账！");
                    CheckError(retValue == -350, "会员卡积分必须大于积分消费基数才能兑换积分，不允许过账！");
                    CheckError(retValue == -215, "后续物流单据中存在已经生成凭证的单据，不能分摊！");

                    // Voucher codes -210 to -226 (except -215, which fails above) do not fail the
                    // posting. Their text replaces okResultMsg and the method goes on to the seed
                    // and log steps. Any other code left at this point gives empty text and ends
                    // in the generic failure with the code.
                    string vocherMsg;
                    switch (retValue)
                    {
                        case -210: vocherMsg = "不存在默认模板，生成凭证失败！"; break;
                        case -211: vocherMsg = "凭证写入出错，生成凭证失败！"; break;
                        case -212: vocherMsg = "单据往来科目获取失败，凭证生成失败!"; break;
                        case -213: vocherMsg = "模板中有会计科目外币核算与单据币种不符，生成凭证失败!"; break;
                        case -214: vocherMsg = "模板对应单据金额全部为0，无法生成凭证！" + "\n如单据金额字段不是全部为0，请检查模板后重新生成！" + "\n模板中存在项目的请同时检查项目管理是否配置项目对应科目。"; break;
                        case -216: vocherMsg = "辅助核算获取失败，生成凭证失败！"; break;
                        case -217: vocherMsg = "凭证不符合保存规则，生成凭证失败，请检查模板！"; break;
                        case -218: vocherMsg = "凭证字不存在，生成凭证失败！"; break;
                        case -219: vocherMsg = "每行凭证分录必有摘要，模板不符，生成凭证失败！"; break;
                        case -220: vocherMsg = "模板不存在，生成凭证失败！"; break;
                        case -221: vocherMsg = "生成凭证要求录入现金流量，自动生成失败！"; break;
                        case -222: vocherMsg = "生成凭证科目不全，请检查项目设置！"; break;
                        case -223: vocherMsg = "您使用的是试用版，凭证数据不能大于200"; break;
                        case -226: vocherMsg = "生成凭证处于第13期，无法生成！"; break;
                        default: vocherMsg = ""; break;
                    }
                    // Assignment, not append, so earlier okResultMsg text is dropped.
                    bill.Ext.okResultMsg = vocherMsg;
                    CheckError(vocherMsg == "", "单据过账失败，请确认后重试！{0}", retValue);
                }
                else
                {
                    // On success, a non-empty voucherMsg output replaces okResultMsg; an empty one
                    // leaves it as it was.
                    string voucherMsg = prodTraceHash.GetValue<string>("voucherMsg");
                    if (voucherMsg != "")
                        bill.Ext.okResultMsg = voucherMsg;
                }
                if (UserConfig.BillCodeCreateTime == "2")          //存储过程共用，要加开关
                {
                    this.SaveSeed();
                }


                // Sale orders, purchase orders and serial adjustment bills get no posting log row.
                if (!IsNotUseBillIndex(bill.BillType))
                {
                    InsertOperateLog(UserInfo.UserID, "过账");
                }

            }

            // This check and CheckBillCode also run for drafts (flag 0). Orders, lend/borrow bills
            // and one back-out type are exempt from the posting-right test.
            CheckError(bill.flag == 1 && !BillTypesHelper.IfOrderBill(bill.BillType) && !BillTypesHelper.IfLendBorrow(bill.BillType) && bill.BillType != BillType.QP_BACKINGOUT_VCHTYPE && !Limit.LIMIT_PASS, "您没有单据过账的权限！");//过账
            CheckBillCode();
        }

        private void ErrorMsg(int returnValue, IHashObject obj, DataTable errortable)
        {
            // 要根据单据类型获取不同的字段
            string szPID = string.Empty;
            string KTypeID = string.Empty;

            // 单据经过配置的BillReplace.xml配置，会修改KTypeID的值，要使用ModifyAuditBill。先判断单据是否经过配置
            if (bill.ModifyAuditBill == 1)
            {
                szPID = obj["@strMsg"] as string;
                KTypeID = obj["@KTypeID"] as string;
            }
            else
            {
                szPID = obj["szPID"] as string;
                KTypeID = obj["KTypeID"] as string;
            }

            string usercode = string.Empty;
            string fullName = string.Empty;
            string inout = string.Empty;
            string ssKTypeUserCode = string.Empty;
            string ssKTypeFullName = string.Empty;

            if (BillTypesHelper.IfDoubleGrid(bill.BillType))
                inout = "出库表格";

            string sql = "SELECT TOP 1 FullName,UserCode FROM PType WHERE SonNum=0 AND Deleted=0 AND typeid=@szPId";
            dbHelper.AddParameter("@szPId", szPID);
            IHashObject info = dbHelper.SelectFirstRow(sql);
            if (info != null)
            {
                usercode = (string)info["usercode"];
                fullName = (string)info["fullname"];
            }

            sql = "SELECT TOP 1 FullName,UserCode FROM Stock WHERE SonNum=0 AND Deleted=0 AND typeid=@KTypeID";
            dbHelper.AddParameter("@KTypeID", KTypeID);
            info = dbHelper.SelectFirstRow(sql);
            if (info != null)
            {
                ssKTypeUserCode = (string)info["usercode"];
                ssKTypeFullName = (string)info["fullname"];
            }

            CheckError(returnValue == -1 && paramBase.costing == "3", errortable, "单据{2}中的商品 [{0}]{1} "
                        + (BillTypesHelper.IfCommission(bill.BillType) ? "，过账后会造成真实库的指定批次产生负库存 或 "
                        + "真实库的指定批次不存在" : "的指定批次产生负库存 或 指定批次不存在") + "，过账失败，请确认后重试！", usercode, fullName, inout);
            CheckError(returnValue == -1, errortable, "单据{2}中的商品 [{0}]{1} "
                        +  (BillTypesHelper.IfCommission(bill.BillType) ? "，过账后会造成真实库产生负库存" : "产生负库存，过账失败，请确认后重试！"),
                    usercode, fullName, inout);
            CheckError(returnValue == -61, "单据{2}中的商品 [{0}]{1}，过账后会造成维修库产生负库存",
                   usercode, fullName, inout);
            CheckError(returnValue == 3, "系统还没有开账，不能过账！");
            CheckError(returnValue == -4, "商品 [ {0} ] 库存数量不够，不能过账！", fullName);
            CheckError(returnValue == -7, "本张单据的商品：[{0}]{1}，过账后会造成代销库产生负库存，请确认后重试！", usercode, fullName);

            CheckInputCostPrice(returnValue == -5, usercode, fullName, returnValue, KTypeID, ssKTypeUserCode, ssKTypeFullName);
            CheckInputCostPrice(returnValue == -15, usercode, fullName, returnValue, KTypeID, ssKTypeUserCode, ssKTypeFullName);//客户化的
            CheckInputCostPrice(returnValue == -16, usercode, fullName, returnValue, KTypeID, ssKTypeUserCode, ssKTypeFullName);//调价单
            CheckError(returnValue <= -900, errortable, "{0}", szPID);
            CheckError(returnValue == 1688, "系统中的操作员数，超过了软件狗授权用户数，不允许过账！请确认后重试！");
            CheckError(returnValue == -401, "对应维修单已经完工待结算或已结算或终止维修，本领料出库单不允许过账!");
            CheckError(returnValue == -403, "对应维修单已经完工待结算或已结算或终止维修，本领料退回单不允许过账!");
            CheckError(returnValue == -402, "领料退回单的数量不能超过对应的领料出库单的可退货数量，本领料退回单不允许过账!");
            CheckError(returnValue == -410, "三包索赔单对应的维修结算单或快修单已索赔，本三包索赔单不允许过账!");
            CheckError(returnValue == -411, "保险理赔单对应的维修结算单或快修单已理赔，本保险理赔单不允许过账!");
            CheckError(returnValue == -412, "对应的领料出库单已红冲，本领料退回单不允许过账!");
            CheckError(returnValue == -418, "维修结算单的商品明细已被红冲!");
            CheckError(returnValue == -420, "对应的快修单或维修结算单已红冲，本保险理赔单不允许过账,请重新调单!");
            CheckError(returnValue == -444, "部分商品或维修项目已被索赔，本三包索赔单不允许过账,请重新调单!");
            CheckError(returnValue == -450, "部分费用单或物流单据已被分摊，本销售费用单不允许过账,请重新调单!");
            CheckError(returnValue == -451, "部分费用单或物流单据已被分摊，本采购费用单不允许过账,请重新调单!");
            CheckError(returnValue == -452, "部分费用单或物流单据已被红冲，本销售费用单不允许过账,请重新调单!");
            CheckError(returnValue == -453, "部分费用单或物流单据已被红冲，本采购费用单不允许过账,请重新调单!");

            CheckError(returnValue == 701, "输入的会员卡无效，原因如下：\n\n1)卡号不存在\n\n2)该会员卡不是正常的启用状态\n\n3)单据日期不能大于会员卡的有效期\n\n4)会员卡类型不存在或已删除\n\n请确认后重试！");
            CheckError(returnValue == 702, "输入的会员卡无效，原因是该会员卡不是会员储值卡，账户不能填写『会员储值』！");
            CheckError(returnValue == 703, "账户选择了『会员储值』，实收或实付金额不能为负数！");
            CheckError(returnValue == 704, "输入的会员卡会员储值余额不够支付，请调整支付方式！");
            if (returnValue == 918)
            {
                sql = @"SELECT TOP 1 FullName FROM ac_items WHERE SonNum=0 AND Deleted=0 AND nid=@szPId";
                dbHelper.AddParameter("@szPId", szPID);
                info = dbHelper.SelectFirstRow(sql);
                CheckError(info != null, "如果过账将会造成单据中的账户 [ {0} ] 余额为负，请确认后重试！", info == null ? null : info["fullname"]);
            }
            CheckError(returnValue == 818, "单据过账过程中，在进行数据完整性检测时出现问题，请确认后重试！");
            CheckError(returnValue == -300, "本单所需积分总数大于当前会员卡积分，不允许过账！");
            CheckError(returnValue == -350, "会员卡积分必须大于积分消费基数才能兑换积分，不允许过账！");

            if (!string.IsNullOrEmpty(szPID) && bill.ModifyAuditBill == 1)
                VchUtils.CheckError(true, szPID);

            CheckError(true, "单据过账失败，请确认后重试！{0}", returnValue);

        }

        /// <summary>
        /// 过账时判断单据是否保存单据索引表
        /// </summary>
        /// <param name="BillType"></param>
        /// <returns></returns>
        internal bool IsNotUseBillIndex(BillType BillType)
        {
            // True for sale orders, purchase orders and serial adjustment bills; Auditing and
            // ModifyAuditingOldBill write no posting log for them.
            return BillType == BillType.SALEORDER_VCHTYPE || BillType == BillType.BUYORDER_VCHTYPE || BillType == BillType.SERIALEDIVILL_VCHTYPE;
        }

        /// <summary>
        /// Writes one log row for the current bill id, with the database server's time and the
        /// client address from the current HttpContext, so an active web request is needed. Any
        /// failure, including a missing HttpContext, is replaced by a generic log-save exception.
        /// </summary>
        public void InsertOperateLog(string etypeid, string operateType)
        {
            try
            {
                string sql = "INSERT INTO BillOperateLog(billnumberid,operatetype,etypeid,OperateTime,ip) values(@billnumberid,@operatetype,@etypeid,GETDATE(),@ip)";
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                dbHelper.AddParameter("@operatetype", operateType);
                dbHelper.AddParameter("@etypeid", etypeid);
                dbHelper.AddParameter("@ip", System.Web.HttpContext.Current.Request.UserHostAddress);
                int noUse = dbHelper.ExecuteNonQuerySQL(sql);
            }
            catch
            {
                throw new Exception(("操作日志保存失败!"));
            }
        }

        #region BillRows读取客户和预警数据

        /// <summary>
        /// Loads the trading unit's credit limit and balance for the bill's branch into bill.Ext.
        /// With no credit row, or a null Credit, the limit is -1, the unlimited marker. The balance
        /// is AR − AP − YS + YF summed over matching rows. Example: 1000, 200, 300, 50 give 550; no
        /// rows give 0.
        /// </summary>
        public void AchieveARValue()
        {
            StringBuilder sqlText = new StringBuilder(100);

            #region 获取往来赊销额度和应收应付余额

            sqlText.Append(" SELECT ISNULL(Credit, -1) AS arlimit ");
            sqlText.Append(" FROM BType_Credit ");
            sqlText.Append(" WHERE BTypeID = @btypeid ");
            sqlText.Append(" AND STypeID = @stypeid ");
            this.dbHelper.AddParameter("@btypeid", this.bill.btypeid);
            this.dbHelper.AddParameter("@stypeid", this.bill.stypeid);
            IHashObject arlimitObj = this.dbHelper.SelectFirstRow(sqlText.ToString());
            if (arlimitObj != null)
            {
                // ISNULL already turns a null Credit into -1; the ?? -1 also covers a null from
                // GetValue.
                this.bill.Ext.arLimit = arlimitObj.GetValue<decimal?>("arlimit", -1) ?? -1;
            }
            else
            {
                this.bill.Ext.arLimit = -1; // 未设置额度为无限大
            }

            arlimitObj = null;

            // Setting Length to 0 empties the StringBuilder so it can hold the second query.
            sqlText.Length = 0;
            sqlText.Append(" SELECT  ISNULL(SUM(ISNULL(ARTotal, 0) - ISNULL(APTotal, 0) - ISNULL(YSTotal, 0) ");
            sqlText.Append(" + ISNULL(YFTotal, 0)),0) AS araptotal ");
            sqlText.Append(" FROM BType_ARAPTotal ");
            sqlText.Append(" WHERE BTypeID = @btypeid ");
            sqlText.Append(" AND STypeID = @stypeid ");
            this.dbHelper.AddParameter("@btypeid", this.bill.btypeid);
            this.dbHelper.AddParameter("@stypeid", this.bill.stypeid);
            arlimitObj = this.dbHelper.SelectFirstRow(sqlText.ToString());
            if (arlimitObj != null)
            {
                this.bill.Ext.arapTotal = arlimitObj.GetValue<decimal?>("araptotal", 0) ?? 0;
            }

            #endregion

        }
        #endregion

        /// <summary>
        /// Checks a trading unit and loads its credit limit and balance into bill.Ext. The bill
        /// type's configuration string decides the allowed kind: each 'B' followed by '1' or '2'
        /// adds "B1" or "B2", so "xB1B2" gives "B1B2". "B1B2" or paramBase.bTypeAll allow any
        /// managed unit, "B1" only ids starting 00001, "B2" only 00002. Any other result builds no
        /// query and skips the check. An empty id or branch returns at once.
        /// </summary>
        public void CheckBType(string btypeid, int type)
        {
            if (string.IsNullOrEmpty(btypeid) || string.IsNullOrEmpty(bill.stypeid)) return;
            string str = AppUtils.CheckBillInfo(bill.billtype, 2, 4);     //bTyepTab
            string bType = string.Empty;
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] == 'B' && i + 1 < str.Length)
                {
                    switch (str[i + 1])
                    {
                        case '1':
                            bType += "B1";
                            break;
                        case '2':
                            bType += "B2";
                            break;
                    }
                }
            }

            string sql = string.Empty;

            if (paramBase.bTypeAll || bType == "B1B2")        //放开全部往来
            {
                sql = "SELECT TOP 1 TypeID,"
                    + "ISNULL(b.Credit,-1) AS ARLimit,"
                    + "ISNULL(c.ARTotal,0)-ISNULL(c.APTotal,0)-ISNULL(c.YSTotal,0)+ISNULL(c.YFTotal,0) AS ARAPTotal"
                    + " FROM BType a"
                    + " LEFT JOIN (SELECT * FROM BType_Credit WHERE BTypeID=@btypeid AND STypeID=@stypeid) b ON a.TypeID=b.BTypeID"
                    + " LEFT JOIN (SELECT * FROM BType_ARAPTotal WHERE BTypeID=@btypeid  AND STypeID=@stypeid ) c ON a.TypeID=b.BTypeID"
                    + " WHERE a.TypeID=@btypeid AND a.SonNum=0 AND a.Deleted=0 "
                    + " AND a.Leveal NOT IN (0,1)"  //屏蔽总店
                    + " AND a.TypeID IN (SELECT TypeID FROM F_GetManDetailBType(@etypeid))";
                dbHelper.AddParameter("@btypeid", btypeid);
                dbHelper.AddParameter("@stypeid", bill.stypeid);
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);
            }
            else if (bType == "B1")
            {
                sql = "SELECT TOP 1 TypeID,"
                    + "ISNULL(b.Credit,-1) AS ARLimit,"
                    + "ISNULL(c.ARTotal,0)-ISNULL(c.APTotal,0)-ISNULL(c.YSTotal,0)+ISNULL(c.YFTotal,0) AS ARAPTotal"
                    + " FROM BType a"
                    + " LEFT JOIN (SELECT * FROM BType_Credit WHERE BTypeID=@btypeid AND STypeID=@stypeid) b ON a.TypeID=b.BTypeID"
                    + " LEFT JOIN (SELECT * FROM BType_ARAPTotal WHERE BTypeID=@btypeid  AND STypeID=@stypeid ) c ON a.TypeID=b.BTypeID"
                    + " WHERE a.TypeID=@btypeid AND a.SonNum=0 AND a.Deleted=0"
                    + " AND a.Leveal NOT IN (0,1)"  //屏蔽总店
                    + " AND LEFT(a.Typeid,5)='00001'"
                    + " AND a.TypeID IN (SELECT TypeID FROM F_GetManDetailBType(@etypeid) WHERE TypeID LIKE '00001%')";
                dbHelper.AddParameter("@btypeid", btypeid);
                dbHelper.AddParameter("@stypeid", bill.stypeid);
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);
            }
            else if (bType == "B2")
            {
                sql = "SELECT TOP 1 TypeID,"
                    + "ISNULL(b.Credit,-1) AS ARLimit,"
                    + "ISNULL(c.ARTotal,0)-ISNULL(c.APTotal,0)-ISNULL(c.YSTotal,0)+ISNULL(c.YFTotal,0) AS ARAPTotal"
                    + " FROM BType a"
                    + " LEFT JOIN (SELECT * FROM BType_Credit WHERE BTypeID=@btypeid AND STypeID=@stypeid) b ON a.TypeID=b.BTypeID"
                    + " LEFT JOIN (SELECT * FROM BType_ARAPTotal WHERE BTypeID=@btypeid  AND STypeID=@stypeid ) c ON a.TypeID=b.BTypeID"
                    + " WHERE a.TypeID=@btypeid AND a.SonNum=0 AND a.Deleted=0 "
                    + " AND a.Leveal NOT IN (0,1)"  //屏蔽总店
                    + " AND LEFT(a.Typeid,5)='00002'"
                    + " AND a.TypeID IN (SELECT TypeID FROM F_GetManDetailBType(@etypeid) WHERE TypeID LIKE '00002%')";
                dbHelper.AddParameter("@btypeid", btypeid);
                dbHelper.AddParameter("@stypeid", bill.stypeid);
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);
            }
            if (!string.IsNullOrEmpty(sql))
            {
                IHashObject info = dbHelper.SelectFirstRow(sql);
                // type 0 names the dealing unit in the message; any other value names the
                // settlement unit.
                CheckError(info == null, "您所填写 [ {0} ] 不是一个有效的{1}单位，或者该{1}单位不在您的管辖范围内！", type == 0 ? bill.dealbname : bill.bfullname, type == 0 ? "往来" : "结算");
                // These casts rely on the info == null check above having stopped an invalid unit.
                bill.Ext.arLimit = (decimal)info["arlimit"];
                bill.Ext.arapTotal = (decimal)info["araptotal"];
            }
        }
        /// <summary>
        /// Same bill-type rule as CheckBType, but the check itself is done by
        /// BaseInfoCheck.RelatedPartyCheck with kind All, Customer or Supplier. Any result other
        /// than NoError is reported with the text from ErrorMsgUtil. If the rule gives none of the
        /// three kinds, result stays NoError and the check passes.
        /// </summary>
        public void CheckBTypeEx(string rpsID, string rpID)
        {

            if (string.IsNullOrEmpty(rpsID) || string.IsNullOrEmpty(bill.stypeid)) return;
            string str = AppUtils.CheckBillInfo(bill.billtype, 2, 4);     //bTyepTab
            string bType = string.Empty;
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] == 'B' && i + 1 < str.Length)
                {
                    switch (str[i + 1])
                    {
                        case '1':
                            bType += "B1";
                            break;
                        case '2':
                            bType += "B2";
                            break;
                    }
                }
            }

            ErrorMsgUtil.ErrorMsgKey result = ErrorMsgUtil.ErrorMsgKey.NoError;
            if (paramBase.bTypeAll || bType == "B1B2")        //放开全部往来
            {
                result = BaseInfoCheck.RelatedPartyCheck(rpsID, rpID, paramBase.bTypeAll, RelatedPartyType.All, UserInfo.UserID, dbHelper);
            }
            else if (bType == "B1")
            {
                result = BaseInfoCheck.RelatedPartyCheck(rpsID, rpID, false, RelatedPartyType.Customer, UserInfo.UserID, dbHelper);
            }
            else if (bType == "B2")
            {
                result = BaseInfoCheck.RelatedPartyCheck(rpsID, rpID, false, RelatedPartyType.Supplier, UserInfo.UserID, dbHelper);
            }

            CheckError(result != ErrorMsgUtil.ErrorMsgKey.NoError, ErrorMsgUtil.GetSingleton().GetErrorMsgByKey(result));
        }
        /// <summary>
        /// Checks the second trading unit, BTypeID1, when it is set and the bill has a branch. It
        /// must be a non-deleted leaf unit, not at Leveal 0 or 1, within the current user's managed
        /// units.
        /// </summary>
        public void CheckBType1()
        {
            if (!string.IsNullOrEmpty(bill.BTypeID1))
            {
                if (string.IsNullOrEmpty(bill.stypeid)) return;
                string str = AppUtils.CheckBillInfo(bill.billtype, 2, 4);     //bTyepTab
                string bType = string.Empty;
                for (int i = 0; i < str.Length; i++)
                {
                    if (str[i] == 'B' && i + 1 < str.Length)
                    {
                        switch (str[i + 1])
                        {
                            case '1':
                                bType += "B1";
                                break;
                            case '2':
                                bType += "B2";
                                break;
                        }
                    }
                }

                string sql = string.Empty;
                bType = "B1B2";
                if (paramBase.bTypeAll || bType == "B1B2")        //放开全部往来
                {
                    sql = "SELECT TOP 1 a.TypeID"
                        + " FROM BType a"
                        + " WHERE a.TypeID=@btypeid AND a.SonNum=0 AND a.Deleted=0 "
                        + " AND a.Leveal NOT IN (0,1)"  //屏蔽总店
                        + " AND a.TypeID IN (SELECT TypeID FROM F_GetManDetailBType(@etypeid))";
                    dbHelper.AddParameter("@btypeid", bill.BTypeID1);
                    dbHelper.AddParameter("@stypeid", bill.stypeid);
                    dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                }
                else if (bType == "B1")
                {
                    sql = "SELECT TOP 1 a.TypeID"
                        + " FROM BType a"
                        + " WHERE a.TypeID=@btypeid AND a.SonNum=0 AND a.Deleted=0 "
                        + " AND a.Leveal NOT IN (0,1)"  //屏蔽总店
                        + " AND a.TypeID IN (SELECT TypeID FROM F_GetManDetailBType(@etypeid)) WHERE TypeID LIKE '00001%')";
                    dbHelper.AddParameter("@btypeid", bill.BTypeID1);
                    dbHelper.AddParameter("@stypeid", bill.stypeid);
                    dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                }
                else if (bType == "B2")
                {
                    sql = "SELECT TOP 1 a.TypeID"
                        + " FROM BType a"
                        + " WHERE a.TypeID=@btypeid AND a.SonNum=0 AND a.Deleted=0 "
                        + " AND a.Leveal NOT IN (0,1)"  //屏蔽总店
                        + " AND a.TypeID IN (SELECT TypeID FROM F_GetManDetailBType(@etypeid)) WHERE TypeID LIKE '00002%')";
                    dbHelper.AddParameter("@btypeid", bill.BTypeID1);
                    dbHelper.AddParameter("@stypeid", bill.stypeid);
                    dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                }
                if (!string.IsNullOrEmpty(sql))
                {
                    IHashObject info = dbHelper.SelectFirstRow(sql);
                    CheckError(info == null, "您所填写 [ {0} ] 不是一个有效的往来单位，或者该往来单位不在您的管辖范围内！", bill.bfullname1);

                }
            }
        }
        /// <summary>
        /// Chooses by ifmulaccount, which ConvertAtype sets to 1 only when more than one account
        /// entry was kept.
        /// </summary>
        public void CheckAType()
        {
            if (bill.ifmulaccount == 0)//单账户
                CheckSingleAtype();
            else//多账户
                CheckMultAtype();
        }

        /// <summary>
        /// 判断单据账户种类，错误判断下面的账户种类
        /// </summary>
        /// <returns></returns>
        public AccountType GetAccountType(BillType bt)
        {
            // Maps bill types to an account kind: three expense types to Fee, three fixed-asset
            // types to Fixed, other income to Other, and every other type to Bank.
            switch (bt)
            {
                case BillType.EXPENSE_VCHTYPE:
                case BillType.EXPENSE_ALLOCATE_VCHTYPE:
                case BillType.EXPENSE_CASH_VCHTYPE:
                    return AccountType.Fee;

                case BillType.FIXED_BUY_VCHTYPE:
                case BillType.FIXED_DEPRECIATION_VCHTYPE:
                case BillType.FIXED_SALE_VCHTYPE:
                    return AccountType.Fixed;

                case BillType.OTHER_INCOME_VCHTYPE:
                    return AccountType.Other;

                default:
                    return AccountType.Bank;
            }
        }
        /// <summary>
        /// Checks each account entry when the bill has a received amount, or is a cash expense
        /// bill, which may be 0. Stored-value entries with a card id get the card check; others
        /// must be non-deleted accounts in the user's managed account types, or the pre-pay or
        /// pre-get account. Retail bills also cap each non-cash entry and their sum at the bill
        /// amount. Example: total 100 passes cash 80 plus card 30, since only 30 counts; card 60
        /// plus bank 50 fails on the sum.
        /// </summary>
        private void CheckMultAtype()
        {
            if (bill.MultAtype == null) return;

            if (bill.ntotalinmoney != 0 || bill.BillType == BillType.EXPENSE_CASH_VCHTYPE) //费用现金支出 单据金额可以为0 
            {
                decimal total = 0;
                string sql = "SELECT TOP 1 1 FROM Ac_Items"
                    + " WHERE Deleted=0 AND NID=@id AND (ntypeid IN (SELECT nTypeId FROM  F_GetManDetailAllAType(@etypeid))"
                    + " OR NID=" + AccountStr.PrePay + " OR NID=" + AccountStr.PreGet + ")";
                foreach (AtypeDetail atypeDetail in bill.MultAtype)
                {

                    if (bill.BillType == BillType.RETAILSALE_VCHTYPE)
                    {
                        CheckError(atypeDetail.nid != AccountStr.Cash && atypeDetail.ntotalmoney > bill.ntotalmoney, "[{0}]的收款金额不能大于单据金额！", atypeDetail.afullname);
                    }

                    // Cash amounts are left out of the non-cash sum, so cash may exceed the bill
                    // amount on retail bills.
                    if (atypeDetail.nid != AccountStr.Cash) total += atypeDetail.ntotalmoney;
                    //会员储值单独判断
                    if (atypeDetail.nid == AccountStr.MemberStorage && !string.IsNullOrEmpty(atypeDetail.vipcardid))
                    {
                        CheckVipCardNo(atypeDetail.vipcardcode);
                    }
                    else
                    {
                        dbHelper.AddParameter("@id", atypeDetail.nid);
                        dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                        IHashObject info = dbHelper.SelectFirstRow(sql);
                        CheckError(info == null, "您所填写的账户 [ {0} ] 不是一个有效的账户，或者该账户不在您的管辖范围内！", atypeDetail.afullname);
                    }
                }
                CheckError(bill.BillType == BillType.RETAILSALE_VCHTYPE && total > bill.ntotalmoney, "除现金外其他收款总金额不能大于单据金额！");
            }
            else if (bill.BillType != BillType.RETAILSALE_VCHTYPE)
                bill.nid = 0;
        }
        /// <summary>
        /// Single-account rules. The stored-value account goes through CheckMultAtype. No account
        /// (nid 0) sets the received amount to 0. Any other account is checked when there is a
        /// received amount or the bill is a cash expense. Retail bills then require the received
        /// amount not to exceed the bill amount, unless the account is cash.
        /// </summary>
        private void CheckSingleAtype()
        {
            string sql = "SELECT TOP 1 1 FROM Ac_Items"
                  + " WHERE Deleted=0 AND NID=@id AND (ntypeid IN (SELECT nTypeId FROM  F_GetManDetailAllAType(@etypeid))"
                    + " OR NID=" + AccountStr.PrePay + " OR NID=" + AccountStr.PreGet + ")";
            if (bill.nid == AccountStr.MemberStorage)
            {
                this.CheckMultAtype();
            }
            else if (bill.nid == 0)
            {
                if (bill.BillType != BillType.RETAILSALE_VCHTYPE)
                    bill.nid = 0;
                bill.ntotalinmoney = 0;
            }
            else if (bill.ntotalinmoney != 0 || bill.BillType == BillType.EXPENSE_CASH_VCHTYPE)
            {
                dbHelper.AddParameter("@id", bill.nid);
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                IHashObject info = dbHelper.SelectFirstRow(sql);
                CheckError(info == null, "您所填写的账户 [ {0} ] 不是一个有效的账户，或者该账户不在您的管辖范围内！", bill.afullname);

                if (bill.BillType == BillType.RETAILSALE_VCHTYPE)
                {
                    CheckError(bill.nid != AccountStr.Cash && bill.ntotalmoney < bill.ntotalinmoney, "[{0}]的收款金额不能大于单据金额！", bill.afullname);
                }
            }
        }

        /// <summary>
        /// For purchase request, purchase, purchase order and purchase exchange bills, the row
        /// product must be a valid leaf product with StopBuy 0; other bill types pass.
        /// </summary>
        public void CheckDetailsPTypeIsStop(Detail detail)
        {
            if (bill.BillType == BillType.BUYREQUESTBILL_VCHTYPE || bill.BillType == BillType.BUY_VCHTYPE
                || bill.BillType == BillType.BUYORDER_VCHTYPE || bill.BillType == BillType.BUYGOODS_EXCHANGE_VCHTYPE)
            {
                string sql = @"SELECT TOP 1 TypeID,UnitRate1,RecPrice,ISNULL(SerialCount,0) AS SerialCount FROM PType
                WHERE TypeID=@typeid AND SonNum=0 AND Deleted=0 AND TypeID <> '00000' AND StopBuy=0 ";
                dbHelper.AddParameter("@typeid", detail.typeid);
                IHashObject info = dbHelper.SelectFirstRow(sql);
                CheckError(info == null, "单据{3}第 [{0}] 行，[{1}]{2}已被停止采购，请确认后重试！",
                    detail.__rowIndex + 1, detail.usercode, detail.fullname, tableName);
            }
        }

        /// <summary>
        /// Checks the row product and caches its unit rate, reference price and serial length in
        /// detail.Ext for later use: serial length in CheckSeriaDetails, reference price in
        /// CostPriceAnomaly. With a non-empty branch, the reference price is replaced by the branch
        /// price, or by 0 when the branch has none, which keeps CostPriceAnomaly silent.
        /// </summary>
        public void CheckDetailsPType(Detail detail)
        {
            string sql = @"SELECT TOP 1 TypeID,UnitRate1,ISNULL(RecPrice,0) AS RecPrice,ISNULL(SerialCount,0) AS SerialCount FROM PType
                WHERE TypeID=@typeid AND SonNum=0 AND Deleted=0 AND TypeID <> '00000'";
            dbHelper.AddParameter("@typeid", detail.typeid);
            IHashObject info = dbHelper.SelectFirstRow(sql);

            CheckError(info == null, "单据{3}第 [{0}] 行，[{1}]{2}不是一个有效的库存商品，请确认后重试！",
                detail.__rowIndex + 1, detail.usercode, detail.fullname, tableName);

            // These casts rely on the info == null check above having stopped an unknown product.
            detail.Ext.unitrate = (decimal)info["unitrate1"];
            detail.Ext.recprice = (decimal)info["recprice"];
            detail.Ext.serialcount = (int)info["serialcount"];
            //分支机构价格

            if (bill.stypeid != "")
            {
                sql = "SELECT TOP 1 RecPrice FROM PType_STypePrice WHERE STypeID=@STypeID AND PTypeID=@PTypeID";
                dbHelper.AddParameter("@stypeid", bill.stypeid);
                dbHelper.AddParameter("@ptypeid", detail.typeid);
                info = dbHelper.SelectFirstRow(sql);
                if (info != null)
                    detail.Ext.recprice = (decimal)info["recprice"];
                else
                    detail.Ext.recprice = 0;
            }

        }
        /// <summary>
        /// The row's repairman must be a non-deleted employee among the current user's managed
        /// employees, '00001' excluded.
        /// </summary>
        public void CheckDetailsEType(Detail detail)
        {
            string sql = "SELECT TOP 1 1 FROM F_GetManDetailEType(@etypeid) WHERE TypeID<>'00001' AND TypeID=@typeid AND TypeID IN (SELECT TypeID FROM employee WHERE deleted=0) ";
            dbHelper.AddParameter("@typeid", detail.repairmantypeid);
            dbHelper.AddParameter("@etypeid", UserInfo.UserID);
            IHashObject info = dbHelper.SelectFirstRow(sql);
            CheckError(info == null, "单据{1}第 [{0}] 行，修理工不是一个有效的内部职员，或者该职员不在您的管辖范围内！", detail.__rowIndex + 1, tableName);
        }
        /// <summary>
        /// The row must name a leaf repair item other than '00000'; deleted items are not filtered
        /// by this query.
        /// </summary>
        public void CheckDetailsRepair(Detail detail)
        {
            string sql = @"SELECT TOP 1 TypeID,FullName,UserCode FROM QP_RepairItems
                WHERE TypeID=@typeid AND SonNum=0 AND TypeID <> '00000'";
            dbHelper.AddParameter("@typeid", detail.typeid);
            IHashObject info = dbHelper.SelectFirstRow(sql);

            CheckError(info == null, "单据{3}第 [{0}] 行，[{1}]{2}不是一个有效的维修项目，请确认后重试！",
                detail.__rowIndex + 1, detail.usercode, detail.fullname, tableName);
        }
        /// <summary>
        /// The row's rescue charge item must exist by SuccorChargeID.
        /// </summary>
        public void CheckDetailsSuccor(Detail detail)
        {
            string sql = @"SELECT TOP 1 FullName FROM Qp_SuccorChargeItems
                WHERE SuccorChargeID=@SuccorChargeID";
            dbHelper.AddParameter("@SuccorChargeID", detail.succorchargeid);
            IHashObject info = dbHelper.SelectFirstRow(sql);
            CheckError(info == null, "单据{2}第 [{0}] 行，{1}不是一个有效的救援项目，请确认后重试！",
                detail.__rowIndex + 1, detail.fullname, tableName);
        }
        /// <summary>
        /// Checks the row warehouse: a managed leaf warehouse of the bill's branch. A null id
        /// becomes "". cnt is the number of columns in the matched row, used only as found
        /// (non-zero) or not. For an id that does not match, the warehouse is looked up again
        /// without limits, only to name it in the message.
        /// </summary>
        public void CheckDetailsKType(Detail detail)
        {
            string sql = @"SELECT TOP 1 b.FullName,b.UserCode FROM F_GetManDetailKType(@etypeid) a INNER JOIN Stock b ON a.TypeID=b.TypeID
                WHERE a.TypeID=@typeid AND a.TypeID <> '00000' AND b.STypeID=@STypeID AND b.SonNum=0 ";
            if (detail.ktypeid == null)
                detail.ktypeid = "";
            dbHelper.AddParameter("@etypeid", UserInfo.UserID);
            dbHelper.AddParameter("@typeid", detail.ktypeid);
            dbHelper.AddParameter("@STypeID", bill.stypeid);

            IHashObject info = dbHelper.SelectFirstRow(sql);
            int cnt = info == null ? 0 : info.Count;

            string code, name;
            if (detail.ktypeid == "")
            {
                code = "";
                name = "";
            }
            else
            {
                if (info == null)
                {
                    sql = @"SELECT TOP 1 TypeID,FullName,UserCode FROM Stock
                    WHERE TypeID=@typeid AND TypeID <> '00000' ";
                    dbHelper.AddParameter("@typeid", detail.ktypeid);
                    info = dbHelper.SelectFirstRow(sql);
                }
                code = info["usercode"].ToString();
                name = info["fullname"].ToString();
            }

            if (detail.ktypeid == "")
            {
                CheckError(info == null, "单据{1}第 [{0}] 行，没有选择仓库，请确认后重试！", detail.__rowIndex + 1, tableName);
            }

            if (SysData.IfSType)
                CheckError(cnt == 0, "单据{3}第 [{0}] 行，[{1}]{2}不是一个有效的仓库，或者该仓库不在您的管辖范围内，或者仓库的分支机构属性不一致！请确认后重试！", detail.__rowIndex + 1, code, name, tableName);
            else
                CheckError(cnt == 0, "单据{3}第 [{0}] 行，[{1}]{2}不是一个有效的仓库，或者该仓库不在您的管辖范围内，请确认后重试！", detail.__rowIndex + 1, code, name, tableName);
        }
        /// <summary>
        /// Checks both row warehouses of a transfer-type bill, ktypeid and then ktypeid2. For
        /// branch allot and plain allot bills, the branch of the header's other-side warehouse is
        /// read first (ktypeidout for allot-in, ktypeidin otherwise). Rows on that side must be in
        /// that branch; all others in the bill's branch. Rights are checked on allot-out's ktypeid,
        /// allot-in's ktypeid2, and both on plain allot when UserConfig.MoveInOutKLimit is set.
        /// </summary>
        public void CheckDetailsDoubleKType(Detail detail)
        {
            string sql = "";
            string tmpKTypeID = "";
            string stypeID = "";
            IHashObject info = new HashObject();
            int cnt = 0;
            if (bill.BillType == BillType.STYPE_ALLOTIN_VCHTYPE || bill.BillType == BillType.STYPE_ALLOTOUT_VCHTYPE || bill.BillType == BillType.ALLOT_VCHTYPE)
            {
                if (bill.BillType == BillType.STYPE_ALLOTIN_VCHTYPE)
                {
                    tmpKTypeID = bill.ktypeidout;
                }
                else
                {
                    tmpKTypeID = bill.ktypeidin;
                }
                sql = @"SELECT TOP 1 STypeID FROM Stock WHERE TypeID=@KTypeID";
                dbHelper.AddParameter("@KTypeID", tmpKTypeID);
                info = dbHelper.SelectFirstRow(sql);
                stypeID = info["stypeid"].ToString();
            }

            sql = @"SELECT TOP 1 a.TypeID,a.FullName,a.UserCode FROM Stock a ";
            if (bill.BillType == BillType.STYPE_ALLOTOUT_VCHTYPE || (bill.BillType == BillType.ALLOT_VCHTYPE && UserConfig.MoveInOutKLimit))
            {
                sql += " INNER JOIN F_GetManDetailKType(@etypeid) b ON a.TypeID=b.TypeID ";
            }
            sql += @"    WHERE a.TypeID=@typeid AND a.SonNum=0 AND a.Deleted=0 AND a.TypeID <> '00000' AND a.STypeID=@STypeID";
            if (bill.BillType == BillType.STYPE_ALLOTOUT_VCHTYPE || (bill.BillType == BillType.ALLOT_VCHTYPE && UserConfig.MoveInOutKLimit))
            {
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);
            }
            dbHelper.AddParameter("@typeid", detail.ktypeid);
            if (bill.BillType == BillType.STYPE_ALLOTIN_VCHTYPE)
            {
                // Allot-in: the row's ktypeid must be in the branch of the header's out warehouse.
                dbHelper.AddParameter("@STypeID", stypeID);
            }
            else
            {
                dbHelper.AddParameter("@STypeID", bill.stypeid);
            }

            info = dbHelper.SelectFirstRow(sql);

            string code = "", name = "";
            cnt = 0;
            if (info != null)
                cnt = 1;
            if (detail.ktypeid != "")
            {
                if (cnt == 0)
                {
                    sql = @"SELECT TOP 1 TypeID,FullName,UserCode FROM Stock
                    WHERE TypeID=@typeid AND TypeID <> '00000' ";
                    dbHelper.AddParameter("@typeid", detail.ktypeid);
                    info = dbHelper.SelectFirstRow(sql);
                }
                if (info != null || cnt != 0)
                {
                    code = info["usercode"].ToString();
                    name = info["fullname"].ToString();
                }
            }

            // && binds tighter than ||, so this reads (IfSType && allot-in) || allot-out;
            // allot-out bills always get the branch wording.
            if (SysData.IfSType && bill.BillType == BillType.STYPE_ALLOTIN_VCHTYPE ||
                          bill.BillType == BillType.STYPE_ALLOTOUT_VCHTYPE)
                CheckError(cnt == 0, "单据{3}第 [{0}] 行，[{1}]{2}不是一个有效的仓库，或者该仓库不在您的管辖范围内，或者仓库的分支机构属性不一致，请确认后重试！", detail.__rowIndex + 1, code, name, tableName);
            else
                CheckError(cnt == 0, "单据{3}第 [{0}] 行，[{1}]{2}不是一个有效的仓库，或者该仓库不在您的管辖范围内，请确认后重试！", detail.__rowIndex + 1, code, name, tableName);



            sql = @"SELECT TOP 1 a.TypeID,a.FullName,a.UserCode FROM Stock a ";
            if (bill.BillType == BillType.STYPE_ALLOTIN_VCHTYPE || (bill.BillType == BillType.ALLOT_VCHTYPE && UserConfig.MoveInOutKLimit))
            {
                sql += " INNER JOIN F_GetManDetailKType(@etypeid) b ON a.TypeID=b.TypeID ";
            }
            sql += @"    WHERE a.TypeID=@typeid AND a.SonNum=0 AND a.Deleted=0 AND a.TypeID <> '00000' AND a.STypeID=@STypeID ";
            if (bill.BillType == BillType.STYPE_ALLOTIN_VCHTYPE || (bill.BillType == BillType.ALLOT_VCHTYPE && UserConfig.MoveInOutKLimit))
            {
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);
            }
            dbHelper.AddParameter("@typeid", detail.ktypeid2);
            if (bill.BillType == BillType.STYPE_ALLOTOUT_VCHTYPE)
            {
                dbHelper.AddParameter("@STypeID", stypeID);
            }
            else
            {
                dbHelper.AddParameter("@STypeID", bill.stypeid);
            }

            info = dbHelper.SelectFirstRow(sql);

            code = "";
            name = "";
            cnt = 0;
            if (info != null)
                cnt = 1;
            if (detail.ktypeid2 != "")
            {
                if (cnt == 0)
                {
                    sql = @"SELECT TOP 1 TypeID,FullName,UserCode FROM Stock
                    WHERE TypeID=@typeid AND TypeID <> '00000' ";
                    dbHelper.AddParameter("@typeid", detail.ktypeid2);
                    info = dbHelper.SelectFirstRow(sql);
                }
                if (info != null || cnt != 0)
                {
                    code = info["usercode"].ToString();
                    name = info["fullname"].ToString();
                }
            }

            if (SysData.IfSType && bill.BillType == BillType.STYPE_ALLOTIN_VCHTYPE ||
                           bill.BillType == BillType.STYPE_ALLOTOUT_VCHTYPE)
                CheckError(cnt == 0, "单据{3}第 [{0}] 行，[{1}]{2}不是一个有效的仓库，或者该仓库不在您的管辖范围内，或者仓库的分支机构属性不一致，请确认后重试！", detail.__rowIndex + 1, code, name, tableName);
            else
                CheckError(cnt == 0, "单据{3}第 [{0}] 行，[{1}]{2}不是一个有效的仓库，或者该仓库不在您的管辖范围内，请确认后重试！", detail.__rowIndex + 1, code, name, tableName);
        }
        /// <summary>
        /// kmType only picks the word used in the message (1 bank account, 2 expense, 3 income
        /// item, 4 fixed asset); any other value leaves it empty. The row account must exist as a
        /// non-deleted leaf and must also have an Ac_Items_Detail row for the bill's branch.
        /// </summary>
        public void CheckDetailsAType(Detail detail, int kmType)
        {
            string str = string.Empty;
            switch (kmType)
            {
                case 1: str = "银行账户";
                    break;
                case 2: str = "费用";
                    break;
                case 3: str = "收入项目";
                    break;
                case 4: str = "固定资产";
                    break;
            }

            string sql = "SELECT 1 WHERE EXISTS(SELECT 1 FROM Ac_Items WHERE SonNum=0 AND Deleted=0 AND nid=@nid)";
            dbHelper.AddParameter("@nid", detail.nid);
            IHashObject info = dbHelper.SelectFirstRow(sql);
            CheckError(info == null, "单据第 [{0}] 行，[{1}]{2}不是一个有效的{3}，请确认后重试！",
                detail.__rowIndex + 1, detail.usercode, detail.fullname, str);

            sql = "SELECT TOP 1 1 FROM dbo.Ac_Items_Detail WHERE STypeId=@stypeid AND nId=@nid";
            dbHelper.AddParameter("@stypeid", bill.stypeid);
            dbHelper.AddParameter("@nid", detail.nid);
            info = dbHelper.SelectFirstRow(sql);
            CheckError(info == null, "单据第 [{0}] 行，[{1}]{2}不是一个有效的{3}，请确认后重试！",
                detail.__rowIndex + 1, detail.usercode, detail.fullname, str);
        }
        /// <summary>
        /// Quantity must be positive; zero and negative are both rejected.
        /// </summary>
        public void CheckQty(Detail detail)
        {
            CheckError(detail.qty <= 0, "单据{1}第[{0}]行的商品，数量不能为 0 或负数，请确认后重试！",
                detail.__rowIndex + 1, tableName);
        }
        /// <summary>
        /// Rejects negative prices, and rows where qty × price differs from the row total by more
        /// than 5% of the total; both are rounded to PRECISION places, midpoints away from zero. A
        /// total of 0 skips the ratio test. Example: qty 3, price 10 gives 30; a total of 31.80
        /// gives |1 − 30/31.80| ≈ 0.057 and fails, while 31.50 gives ≈ 0.048 and passes.
        /// </summary>
        public void CheckCommonPrice(Detail detail)
        {
            CheckError(detail.price < 0, "单据{1}第[{0}]行的商品，存在价格为负数的情况，请确认后重试！", detail.__rowIndex + 1, tableName);
            decimal total = Math.Round(detail.qty * detail.price, PRECISION, MidpointRounding.AwayFromZero);
            CheckError(detail.total != 0 && (Math.Abs(1 - (total / Math.Round(detail.total, PRECISION, MidpointRounding.AwayFromZero)))) > (decimal)0.05, "单据{1}第[{0}]行的商品，（数量×单价）与金额相差大于5％，请确认后重试！",
                detail.__rowIndex + 1, tableName);
        }

        /// <summary>
        /// Points-exchange bills compare whole points: floor(qty × price) must equal floor(total).
        /// For example, qty 2 and price 150.5 give 301, and a total of 301.9 passes. Other bills
        /// reject negative prices and, on three-price grids, need price, discounted price and tax
        /// price to be all zero or all non-zero. The 5% rule of CheckCommonPrice applies to price
        /// against total, and on three-price grids also to discounted and tax prices against their
        /// totals.
        /// </summary>
        public void CheckPrice(Detail detail)
        {

            if (bill.BillType == BillType.QP_CENTCHANGE_VCHTYPE)
            {
                decimal total = Math.Floor(detail.qty * detail.price);
                CheckError(detail.total != 0 && (total - Math.Floor(detail.total)) != 0, "单据第[{0}]行的商品，（数量×兑换积分）与兑换积分总额不匹配，请确认后重试！", detail.__rowIndex + 1);
            }
            else
            {
                CheckError(detail.price < 0 || detail.discountprice < 0 || detail.taxprice < 0,
                    "单据{1}第[{0}]行的商品，存在价格为负数的情况，请确认后重试！", detail.__rowIndex + 1, tableName);

                if (BillTypesHelper.If3GridBill(bill.BillType))
                    CheckError((detail.price == 0 || detail.discountprice == 0 || detail.taxprice == 0) && !(detail.price == 0 && detail.discountprice == 0 && detail.taxprice == 0),
                        "单据{1}第[{0}]行的明细数据中，单价 或 折后单价 或 含税单价 存在零和非零同时存在的情况，请确认后重试！", detail.__rowIndex + 1, tableName);

                decimal total = Math.Round(detail.qty * detail.price, PRECISION, MidpointRounding.AwayFromZero);
                CheckError(detail.total != 0 && (Math.Abs(1 - (total / Math.Round(detail.total, PRECISION, MidpointRounding.AwayFromZero)))) > (decimal)0.05,
                    "单据{1}第[{0}]行的商品，（数量×单价）与金额相差大于5％，请确认后重试！", detail.__rowIndex + 1, tableName);

                total = Math.Round(detail.qty * detail.discountprice, PRECISION, MidpointRounding.AwayFromZero);
                CheckError(BillTypesHelper.If3GridBill(bill.BillType) && detail.discounttotal != 0 &&
                    (Math.Abs(1 - (total / Math.Round(detail.discounttotal, PRECISION, MidpointRounding.AwayFromZero)))) > (decimal)0.05,
                "单据{1}第[{0}]行的商品，（数量×折后单价）与折后金额相差大于5％，请确认后重试！", detail.__rowIndex + 1, tableName);

                total = Math.Round(detail.qty * detail.taxprice, PRECISION, MidpointRounding.AwayFromZero);
                CheckError(BillTypesHelper.If3GridBill(bill.BillType) && detail.taxtotal != 0 &&
                    (Math.Abs(1 - (total / Math.Round(detail.taxtotal, PRECISION, MidpointRounding.AwayFromZero)))) > (decimal)0.05,
                "单据{1}第[{0}]行的商品，（数量×含税单价）与价税合计相差大于5％，请确认后重试！", detail.__rowIndex + 1, tableName);
            }
        }
        /// <summary>
        /// Rejects any negative amount. On three-price grids, total, discounted total and tax total
        /// must be all zero or all non-zero; example: 100, 90, 0 fails.
        /// </summary>
        public void CheckTotal(Detail detail)
        {
            CheckError(detail.total < 0 || detail.discounttotal < 0 || detail.taxtotal < 0,
                "单据{1}第[{0}]行的商品，存在金额为负数的情况，请确认后重试！", detail.__rowIndex + 1, tableName);

            if (BillTypesHelper.If3GridBill(bill.BillType))
                CheckError((detail.total == 0 || detail.discounttotal == 0 || detail.taxtotal == 0) && !(detail.total == 0 && detail.discounttotal == 0 && detail.taxtotal == 0),
                    "单据{1}第[{0}]行的明细数据中，金额 或 折后金额 或 价税合计 存在零和非零同时存在的情况，请确认后重试！", detail.__rowIndex + 1, tableName);
        }
        /// <summary>
        /// Returns a warning line, not an error. It fires when the setting is on, a reference price
        /// exists and the discounted price differs from it at 2 decimals. Users with the cost-view
        /// right see both prices to 4 decimals; others see the plain warning. Otherwise the result
        /// is empty; each line ends with two newlines so callers can join them.
        /// </summary>
        public string CostPriceAnomaly(Detail detail)
        {
            if (paramBase.costpriceanomaly && (detail.Ext.recprice != 0) && (AppUtils.Round(detail.discountprice, 2) != AppUtils.Round(detail.Ext.recprice, 2)))
            {
                if (Limit.LIMIT_CHECKCOSTPRICE)
                {
                    return string.Format("◆ 价格与上次的采购价不等！   上次采购价[{0} 元]    本次采购价[{1} 元]  \n\n",
                        AppUtils.FormatNumberZero(detail.Ext.recprice, 4), AppUtils.FormatNumberZero(detail.discountprice, 4));
                }
                else
                    return "◆ 价格与上次的采购价不等！    \n\n";
            }
            else
                return string.Empty;
        }
        /// <summary>
        /// 表格中 商品数量价格禁录提示
        /// </summary>
        /// <param name="detail"></param>
        public void CheckGridZeroInputLimit(Detail detail)
        {

            // Applies only to users without the zero-price input right. Most bills reject a zero
            // price, a zero total (unless ChangeAllStock is set) and, on three-price grids, any
            // zero among discounted and tax prices and totals. Insurance and three-packets bills
            // look only at discounted price and discounted total.
            if (!Limit.LIMIT_ZERO_COST_INPUT)
            {
                if (bill.BillType != BillType.QP_INSURANCEBILL_VCHTYPE && bill.BillType != BillType.QP_ThreePacketsBill_VCHTYPE)
                {
                    CheckError((detail.price == 0 || (detail.total == 0 && !bill.ChangeAllStock))
                        || ((BillTypesHelper.If3GridBill(bill.BillType))
                        && (detail.discountprice == 0 || detail.discounttotal == 0 || detail.taxprice == 0 || detail.taxtotal == 0)), "单据{1}第[{0}]行商品的单价或金额为零，请确认后重试！", detail.__rowIndex + 1, tableName);
                }
                else
                {
                    CheckError(detail.discountprice == 0 || detail.discounttotal == 0, "单据{1}第[{0}]行商品的单价或金额为零，请确认后重试！", detail.__rowIndex + 1, tableName);
                }
            }
        }

        /// <summary>
        /// Warning version of the rule above for users with the zero-price alert setting: returns a
        /// warning line instead of failing, and an empty string when nothing is zero or the alert
        /// is off.
        /// </summary>
        public string CheckGridZero(Detail detail)
        {

            if (bill.BillType != BillType.QP_INSURANCEBILL_VCHTYPE && bill.BillType != BillType.QP_ThreePacketsBill_VCHTYPE)
            {
                if (Limit.LIMIT_ZERO_PRICE_ALERT && //提示0价格
                (detail.price == 0 || detail.total == 0 || BillTypesHelper.If3GridBill(bill.BillType) && (detail.discountprice == 0 || detail.discounttotal == 0 || detail.taxprice == 0 || detail.taxtotal == 0)))
                    return "◆ 单价或金额为零！    \n\n";
            }
            else
            {
                if (Limit.LIMIT_ZERO_PRICE_ALERT && //提示0价格
                (detail.discountprice == 0 || detail.discounttotal == 0))
                    return "◆ 单价或金额为零！    \n\n";
            }
            return string.Empty;
        }

        /// <summary>
        /// Only grid types 2 and 4 carry a discount rate. It must be greater than 0 and less than
        /// 10, so 0 and 10 themselves fail.
        /// </summary>
        public void CheckDiscount(Detail detail)
        {
            if (bill.gridtype == 2 || bill.gridtype == 4)
            {
                CheckError(detail.discount <= 0, "单据{1}第 [{0}] 行商品的扣率小于等于零，这是系统所不允许的！\n\n请更正之后重新过账！",
                    detail.__rowIndex + 1, tableName);
                CheckError(detail.discount >= 10, "单据{1}第 [{0}] 行商品的扣率大于等于 10，这是系统所不允许的！\n\n请更正之后重新过账！",
                    detail.__rowIndex + 1, tableName);
            }
        }

        /// <summary>
        /// Warning text for the stock limits of the row's product in the row warehouse
        /// (detail.ktypeid). inout 0 is outgoing and tests the lower limit, 1 is incoming and tests
        /// the upper one; a limit of 0, or no StockAlarm row, means no check. Example, outgoing:
        /// stock 20, qty 15 and lower limit 10 leave 5 &lt; 10 and warn; qty 10 leaves 10 and
        /// passes.
        /// </summary>
        public string GetStockAlarm(Detail detail, string kTypeId, int inout)
        {

            string sql = "SELECT TOP 1 ISNULL(upLimitQty,0) AS upLimitQty, ISNULL(downLimitQty,0) AS downLimitQty FROM StockAlarm WHERE PTypeID=@ptypeid And KTypeID=@ktypeid";
            dbHelper.AddParameter("@ptypeid", detail.typeid);
            dbHelper.AddParameter("@ktypeid", detail.ktypeid);
            IHashObject info = dbHelper.SelectFirstRow(sql);
            if (info != null)
            {
                decimal upLimitqty = (decimal)info["uplimitqty"];
                decimal downLimitqty = (decimal)info["downlimitqty"];
                if ((downLimitqty != 0 && inout == 0) || (upLimitqty != 0 && inout == 1))
                {
                    sql = "SELECT ISNULL(SUM(Qty),0) AS Qty FROM GoodsStocks Where PTypeID=@ptypeid AND KTypeID=@ktypeid";
                    dbHelper.AddParameter("@ptypeid", detail.typeid);
                    dbHelper.AddParameter("@ktypeid", detail.ktypeid);
                    info = dbHelper.SelectFirstRow(sql);
                    if (info != null)
                    {
                        decimal stockqty = (decimal)info["qty"];
                        if (inout == 0)
                        {
                            if ((stockqty - detail.qty) < downLimitqty)
                            {
                                return string.Format("◆ 库存{0}（基本单位），出库{1}（基本单位）后将超过出库仓库的库存下限{2}（基本单位）！ \n\n", AppUtils.FormatNumberZeroQty(stockqty, 4), AppUtils.FormatNumberZeroQty(detail.qty, 4), AppUtils.FormatNumberZeroQty(downLimitqty, 4));
                            }
                        }
                        else
                        {
                            if ((stockqty + detail.qty) > upLimitqty)
                            {
                                return string.Format("◆ 库存{0}（基本单位），入库{1}（基本单位）后将超过入库仓库的库存上限{2}（基本单位）！\n\n", AppUtils.FormatNumberZeroQty(stockqty, 4), AppUtils.FormatNumberZeroQty(detail.qty, 4), AppUtils.FormatNumberZeroQty(upLimitqty, 4));
                            }
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 返回库存上下限信息
        /// </summary>
        /// <param name="details"></param>
        /// <param name="inout"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public IHashObjectList GetStockAlarmExList(IList<Detail> details, int inout, int index)
        {
            // Starting at index, checks rows with CheckStockAlarm. If the starting row is within
            // limits the loop stops at once and null is returned. Once a row breaks a limit, every
            // later row is checked too, and each row that breaks a limit is added with its 1-based
            // row number, product, quantity, limit and current stock.
            decimal limitQty, stockQty;
            bool first = false; // 找到不符合提示的数据才进行生成操作
            HashObjectList resultList = null;

            do
            {
                if (!CheckStockAlarm(details[index], inout, out limitQty, out stockQty))
                {
                    if (!first) resultList = new HashObjectList();
                    first = true;
                    // The first array gives the keys; the values that follow are in the same
                    // order.
                    resultList.Add(new string[] { "rowindex", "ptypeid", "ptypefullname", "curinoutqty", "limitqty", "stockqty" }, //指定关键字
                        (details[index].__rowIndex + 1), details[index].typeid, details[index].fullname, details[index].qty, limitQty, stockQty);
                }

            } while (first && ++index < details.Count);

            return resultList;
        }

        /// <summary>
        /// Same test as GetStockAlarm, but it returns false and passes out the breached limit and
        /// the current stock instead of text. Both out values stay 0 when the row passes.
        /// </summary>
        public bool CheckStockAlarm(Detail detail, int inout, out decimal limitQty, out decimal stockQty)
        {
            limitQty = 0;
            stockQty = 0;
            bool res = true;
            string sql = "SELECT TOP 1 ISNULL(upLimitQty,0) AS upLimitQty, ISNULL(downLimitQty,0) AS downLimitQty FROM StockAlarm WHERE PTypeID=@ptypeid And KTypeID=@ktypeid";
            dbHelper.AddParameter("@ptypeid", detail.typeid);
            dbHelper.AddParameter("@ktypeid", detail.ktypeid);
            IHashObject info = dbHelper.SelectFirstRow(sql);
            if (info != null)
            {
                decimal upLimitqty = (decimal)info["uplimitqty"];
                decimal downLimitqty = (decimal)info["downlimitqty"];
                if ((downLimitqty != 0 && inout == 0) || (upLimitqty != 0 && inout == 1))
                {
                    sql = "SELECT ISNULL(SUM(Qty),0) AS Qty FROM GoodsStocks Where PTypeID=@ptypeid AND KTypeID=@ktypeid";
                    dbHelper.AddParameter("@ptypeid", detail.typeid);
                    dbHelper.AddParameter("@ktypeid", detail.ktypeid);
                    info = dbHelper.SelectFirstRow(sql);
                    if (info != null)
                    {
                        decimal stockqty = (decimal)info["qty"];
                        if (inout == 0)
                        {
                            if ((stockqty - detail.qty) < downLimitqty)
                            {
                                limitQty = downLimitqty;
                                stockQty = stockqty;
                                res = false;
                            }
                        }
                        else
                        {
                            if ((stockqty + detail.qty) > upLimitqty)
                            {
                                limitQty = upLimitqty;
                                stockQty = stockqty;
                                res = false;
                            }
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Applies only when posting under batch costing (costing "3"). The row must have a batch
        /// chosen; goodsnumberprice -1 counts as none. With ifCheckValidDate set, an expiry date
        /// given, paramBase.edition not "1" and expired goods barred from sale, the expiry date
        /// must not be before AppUtils.GetCruDate. Both dates go through Convert.ToDateTime, so
        /// they must parse.
        /// </summary>
        public void CheckGoodNumber(Detail detail, bool ifCheckValidDate = true)
        {
            if (bill.flag == 1 && paramBase.costing == "3")//过账
            {
                string goodnum = "";
                if (Array.IndexOf<int>(tipBills, bill.billtype) != -1) { goodnum = "销售数量"; } else { goodnum = "数量"; }
                CheckError((detail.goodsnumberprice == -1), "单据{1}第 [{0}] 行，没有指定批次，请双击{2}输入框进行选择！", detail.__rowIndex + 1, tableName, goodnum);

                if (ifCheckValidDate && !string.IsNullOrEmpty(detail.validdate) && paramBase.edition != "1" && paramBase.InvalidGoodsForbidSale)
                    CheckError(Convert.ToDateTime(detail.validdate) < Convert.ToDateTime(AppUtils.GetCruDate()), "单据{1}第 [{0}] 行的商品已过效期，不允许过账，请重选批次！",
                        detail.__rowIndex + 1, tableName);
            }
        }

        /// <summary>
        /// 库存校验启用仓辅单位，数量允许录负数，实际数量可以为负
        /// </summary>
        /// <param name="detail"></param>
        /// <param name="ktypeid"></param>
        /// <param name="ifCheckValidDate"></param>
        public void CheckStockCheckGoodNumber(string ktypeid, Detail detail, bool ifCheckValidDate)
        {
            // Stock-check variant under the same posting and batch-costing condition. A batch is
            // required when the row's stockqty is positive. When stockqty is 0, it is required
            // only if GoodsStocks already has a row for the product in the given warehouse; a
            // negative stockqty needs none. The expiry rule is the same as in CheckGoodNumber.
            if (bill.flag == 1 && paramBase.costing == "3")//过账
            {
                if (detail.stockqty > 0)
                {
                    string goodnum = "";
                    if (Array.IndexOf<int>(tipBills, bill.billtype) != -1) { goodnum = "销售数量"; } else { goodnum = "数量"; }
                    CheckError((detail.goodsnumberprice == -1), "单据{1}第 [{0}] 行，没有指定批次，请双击{2}输入框进行选择！", detail.__rowIndex + 1, tableName, goodnum);
                }

                if (ifCheckValidDate && !string.IsNullOrEmpty(detail.validdate) && paramBase.edition != "1" && paramBase.InvalidGoodsForbidSale)
                    CheckError(Convert.ToDateTime(detail.validdate) < Convert.ToDateTime(AppUtils.GetCruDate()), "单据{1}第 [{0}] 行的商品已过效期，不允许过账，请重选批次！",
                        detail.__rowIndex + 1, tableName);

                //盘点
                if (detail.stockqty == 0)
                {
                    dbHelper.AddParameter("@ktypeid", ktypeid);
                    dbHelper.AddParameter("@ptypeid", detail.typeid);
                    IHashObject info = dbHelper.SelectFirstRow("select ptypeid from goodsstocks where ktypeid = @ktypeid and ptypeid = @ptypeid");
                    CheckError((detail.goodsnumberprice == -1 && info != null), "单据{1}第 [{0}] 行，没有指定批次，请双击数量输入框进行选择！", detail.__rowIndex + 1, tableName);
                }
            }
        }

        public void CheckCargoSpace(Detail detail)
        {
        }

        /// <summary>
        /// With a card number, exactly one non-deleted card with that code and an end date on or
        /// after the bill date must exist. Its id goes to bill.Ext.vipCardID, which BillIndexSave
        /// sends and CheckVipJF reads. Without a number, vipCardID is left unchanged.
        /// </summary>
        public void CheckVipCardNo()
        {
            if (!string.IsNullOrEmpty(bill.vipcardno))
            {
                string sql = "SELECT VipCardID FROM nVipCardSign WHERE VipCardCode=@vipcardno AND Deleted='0' AND EndDate>=@vipbilldate";
                dbHelper.AddParameter("@vipcardno", bill.vipcardno);
                dbHelper.AddParameter("@vipbilldate", bill.billdate);
                IHashObjectList vipCardList = dbHelper.Select(sql);
                CheckError(vipCardList.Count == 0, "输入的会员卡无效，原因如下：\n\n1)卡号不存在\n\n2)该会员卡不是正常的启用状态\n\n3)单据日期不能大于会员卡的有效期\n\n请确认后重试！");
                CheckError(vipCardList.Count > 1, "输入的会员卡号不是唯一，请确认后重试！");
                bill.Ext.vipCardID = (int)vipCardList[0]["vipcardid"];
            }
        }
        /// <summary>
        /// Same card rule for a given code, used per account entry by CheckMultAtype; it stores
        /// nothing on the bill.
        /// </summary>
        public void CheckVipCardNo(string vipcardcode)
        {
            if (!string.IsNullOrEmpty(vipcardcode))
            {
                string sql = "SELECT VipCardID FROM nVipCardSign WHERE VipCardCode=@vipcardno AND Deleted='0' AND EndDate>=@vipbilldate";
                dbHelper.AddParameter("@vipcardno", vipcardcode);
                dbHelper.AddParameter("@vipbilldate", bill.billdate);
                IHashObjectList vipCardList = dbHelper.Select(sql);
                CheckError(vipCardList.Count == 0, string.Format("输入的会员卡[{0}]无效，原因如下：\n\n1)卡号不存在\n\n2)该会员卡不是正常的启用状态\n\n3)单据日期不能大于会员卡的有效期\n\n请确认后重试！", vipcardcode));
                CheckError(vipCardList.Count > 1, "输入的会员卡号不是唯一，请确认后重试！");
            }

        }

        /// <summary>
        /// All failure reports in this class go through these wrappers around VchUtils.CheckError.
        /// The DataTable overload moves the table to after the message to match VchUtils' parameter
        /// order.
        /// </summary>
        public static void CheckError(bool condition, string err, params object[] args)
        {
            VchUtils.CheckError(condition, err, args);
        }
        public static void CheckError(bool condition, Exception e, string err, params object[] args)
        {
            VchUtils.CheckError(condition, e, err, args);
        }
        public static void CheckError(bool condition, DataTable rs, string err, params object[] args)
        {
            VchUtils.CheckError(condition, err, rs, args);
        }

        // 判断方式：如果异常出现的话，那么可能是用户多次重复提交，单据索引表创建失败；否则说明出现系统异常...
        public void CheckSystemExceptionError(bool condition, Exception e, string err, params object[] args)
        {
            // The exception text is appended only when its runtime type is exactly
            // System.Exception; derived types keep the plain message. Example: a plain Exception
            // with message "timeout" turns err into err + "\n\ntimeout".
            if (e.GetType() == typeof(Exception))
            {
                err += "\n\n" + e.Message;
            }

            VchUtils.CheckError(condition, e, err, args);
        }

        /// <summary>
        /// Header checks before saving, in a fixed order. They cover posting right, duplicate code
        /// via BillIndexChecks, maker (FetchCheckeid, needed by CheckPreferenceMoney), employee,
        /// department rights and branch. Then come branch accounts and currency, the trading unit
        /// (skipped for three wash and card types), header warehouse (skipped for reception
        /// registration), department, accounts and rounding-off amount. The BuyUtils calls at the
        /// start and end bracket the checks.
        /// </summary>
        public void CheckBillIndex()
        {

            CarpaServer.Buy.BuyUtils.upUserData();
            CheckError(bill.flag == 1 && !BillTypesHelper.IfOrderBill(bill.BillType) && !BillTypesHelper.IfLendBorrow(bill.BillType) && bill.BillType != BillType.QP_BACKINGOUT_VCHTYPE
                   && !Limit.LIMIT_PASS, "您没有单据过账的权限！");//过账
            ErrorMsgUtil.ErrorMsgKey result = ErrorMsgUtil.ErrorMsgKey.NoError;
            result = BillIndexChecks.CheckBillCode(bill.BillType, bill.billcode, bill.billnumberid, dbHelper);
            CheckReCode(result != ErrorMsgUtil.ErrorMsgKey.NoError && !UserConfig.BillCodeAllowRepeat, "系统数据库中已经存在与 [ {0} ] 相同编号的单据，不允许保存", bill.billcode);
            FetchCheckeid();

            result = ErrorMsgUtil.ErrorMsgKey.NoError;
            if (!BillTypesHelper.IfNOEtypeBill(bill.BillType))
                result = BaseInfoCheck.EmployeeCheck(bill.etypeid, UserInfo.UserID, dbHelper);
            CheckError(result != ErrorMsgUtil.ErrorMsgKey.NoError, ErrorMsgUtil.GetSingleton().GetErrorMsgByKey(result));
            CheckDType();
            CheckSType();
            StypeAccount();
            CheckCid();

            #region 往来判断
            if (bill.BillType != BillType.QP_WX_WASH_VCHTYPE && bill.BillType != BillType.QP_VIP_CZMONEY_VCHTYPE && bill.BillType != BillType.QP_VIP_WASHTIME_VCHTYPE)//洗车不判断往来 不判断储抵扣往来
                CheckBTypeEx(bill.btypeid, bill.dealbtypeid);
            #endregion

            #region 仓库判断
            if (bill.BillType != BillType.QP_RECEPTIONREG_VCHTYPE)//接车验交单不需判断 KTypeID
                CheckKType();
            #endregion

            CheckDepartment();
            CheckAType();
            CheckPreferenceMoney();

            CarpaServer.Buy.BuyUtils.validUserData();
        }

        /// <summary>
        /// With both a customer account (AtypeId1) and a branch, that account as set up for the
        /// branch must accept the bill currency. An account currency other than 0 and -1 must equal
        /// bill.cid, 0 accepts any currency, and -1 accepts only cid 1.
        /// </summary>
        private void CheckCid()
        {
            //客户类型账户的币种检查
            if (string.IsNullOrEmpty(bill.AtypeId1) || string.IsNullOrEmpty(bill.stypeid))
                return;
                string sqlMutiCheck = @" SELECT 1 WHERE EXISTS (SELECT 1 FROM Ac_Account a JOIN Stype b ON a.StypeId=b.VerifyID " +
                    "WHERE b.TypeId=@stypeid AND (a.cid NOT IN (0,-1) AND a.Cid=@cid OR a.Cid=0 OR a.Cid=-1 AND @cid=1)" +
                    "AND a.TypeId=@atypeid1 ) ";

                dbHelper.AddParameter("@stypeid", bill.stypeid);
                dbHelper.AddParameter("@cid", bill.cid);
                dbHelper.AddParameter("@atypeid1", bill.AtypeId1);
                CheckError(dbHelper.ExecuteScalerSQL(sqlMutiCheck) == null, "单据币种与往来科目核算币种不一致");

            
        }

        /// <summary>
        /// 判断是否需要审核，如果需要设置成需要审核
        /// </summary>
        public void CheckBillNeedAuditing(bool isShowReason)
        {
            // 单据类型：0-订单，2-单据
            int billIndexType = BillTypesHelper.IfOrderBill(bill.BillType) ? 0 : 2;
            // Decides whether the bill goes to approval. It reads any existing AuditingBill row
            // and refuses a bill already waiting (IfAudit "0"). It may require the bill date to
            // match, then asks GP_BillAudtingCheckReason which approval conditions apply. If any
            // apply and isShowReason is set, it throws a confirmation exception listing them.
            // Otherwise pending rows are removed, orders are marked approved, and a purchase order
            // with no approval row left generates its bill.
            string ifAudit = string.Empty;

            string sql = "SELECT TOP 1 BillDate,IfAudit FROM AuditingBill WHERE BillNumberID=@billnumberid And BillIndexType=@billIndexType";
            dbHelper.AddParameter("billnumberid", bill.billnumberid);
            dbHelper.AddParameter("@billIndexType", billIndexType);
            IHashObject info = dbHelper.SelectFirstRow(sql);
            // serverDate is today unless an approval row exists with IfAudit other than "-1"; in
            // that case the row's bill date is used.
            DateTime serverDate = DateTime.Today;
            if (info != null)
            {
                ifAudit = ((string)info["ifaudit"]).Trim();
                if (ifAudit != "-1")
                    serverDate = (DateTime)info["billdate"];
            }
            CheckError(ifAudit == "0", "该单据已经提交审核，不能重复提交，请确认后重试！");

            //判断录单日期
            if (billIndexType == 2 && paramBase.PassOneDay)
            {
                // For bills, not orders, under paramBase.PassOneDay: a bill not approved before
                // must have its BillIndex date equal to serverDate.
                int checkFlag = 0;     //是否是审核后再次修改单据审核
                if (ifAudit == "1")
                    checkFlag = 1;
                if (checkFlag == 0)
                {
                    sql = "SELECT TOP 1 BillDate FROM BillIndex WHERE BillNumberID=@billnumberid";
                    dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                    IHashObject info2 = dbHelper.SelectFirstRow(sql);
                    DateTime billDate = (DateTime)info2["billdate"];
                    CheckError(billDate != serverDate, "录单日期必须与系统日期一致，请确认后重试！");
                }
            }

            //判断单据是否需要审核（注：审核和历史两表中的数据是一样的）
            string msg = string.Empty;
            bool ifExamine = true;

            dbHelper.AddParameter("@billnumberid", bill.billnumberid);
            dbHelper.AddParameter("@operatorid", UserInfo.UserID);
            dbHelper.AddParameter("@billindextype", billIndexType);
            dbHelper.AddParameter("@showReasonMx", "1");
            IHashObjectList resultList = dbHelper.ProcedureSelect("GP_BillAudtingCheckReason");
            // Each row with passflag false becomes a numbered reason line, such as "（1）reason
            // value".
            if (resultList.Count != 0)
            {
                int num = 1;
                foreach (IHashObject item in resultList)
                {
                    if (!(bool)item["passflag"])
                    {
                        ifExamine = false;
                        msg += string.Format("（{2}）{0} {1}\n", item["reason"], item["value"], num);
                        num++;
                    }
                }

                // Gathering and payment bills are first saved again as drafts with flag 0,
                // settlement rows included. The exception then carries the reasons, comment, index
                // type and bill id back to the client for confirmation.
                if (!ifExamine && isShowReason)
                {
                    if (BillTypesHelper.IfGatheringPayBill(bill.BillType))
                    {
                        bill.flag = 0;
                        dealBalances(0);
                    }
                    throw PassVch_CheckException.CreateAuditingConfirm(string.Format("由于该单据需要进行审核，并且满足下列待审核条件：\n\n{0}\n所以需要您的进一步确认处理。\n\n如果点击确定，那么该单据将提交并等待审核，审核通过后可以过账。\n如果点击取消，那么该单据不会提交审核，而仅仅保存为草稿。", msg),
                        bill.comment, billIndexType, bill.billnumberid);
                }

                sql = "DELETE FROM AuditingBill WHERE IfAudit=-1 AND BillIndexType=@billIndexType AND BillNumberId=@billnumberid";
                dbHelper.AddParameter("@billIndexType", billIndexType);
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                dbHelper.ExecuteNonQuerySQL(sql);
            }

            // Orders are marked approved and their approval rows removed, whatever the check above
            // found.
            if (billIndexType == 0)
            {
                sql = "UPDATE OrderIndex WITH(ROWLOCK) SET IfAudit=1 WHERE BillNumberID=@billnumberid";
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                dbHelper.ExecuteNonQuerySQL(sql);

                sql = "DELETE FROM AuditingBill WHERE BillIndexType='0' AND BillNumberID=@billnumberid";
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                dbHelper.ExecuteNonQuerySQL(sql);
            }

            // 采购订单无需审核时生成单据
            if (bill.BillType == BillType.BUYORDER_VCHTYPE)
            {
                sql = "SELECT TOP 1 BillDate,IfAudit FROM AuditingBill WHERE BillNumberID=@billnumberid And BillIndexType=@billIndexType";
                dbHelper.AddParameter("billnumberid", bill.billnumberid);
                dbHelper.AddParameter("@billIndexType", billIndexType);
                info = dbHelper.SelectFirstRow(sql);
                // When no approval row remains, GP_BuyOrderBill_CreateBill generates the bill from
                // the purchase order and ReturnNewOrderBillCode reports the new code.
                if (info == null)
                {
                    int retValue = 0;
                    string strReturnBillCode = "";
                    string strErrMsg = "";

                    dbHelper.AddParameter("@chvOpID", UserInfo.UserID);
                    dbHelper.AddParameter("@nBillID", bill.billnumberid);
                    dbHelper.AddOutputParameter("@intReturnID", retValue);
                    dbHelper.AddOutputParameter("@strReturnBillCode", strReturnBillCode);
                    dbHelper.AddOutputParameter("@strErrMsg", strErrMsg);
                    dbHelper.ExecuteNonQueryProcedure("GP_BuyOrderBill_CreateBill");

                    if (bill.BillType == BillType.BUYORDER_VCHTYPE)
                    {
                        ReturnNewOrderBillCode();
                    }
                }
            }
        }

        /// <summary>
        /// 检测商品库存是否为负
        /// </summary>
        /// <param name="detail">货品信息</param>
        /// <param name="kTypeId">仓库id</param>
        /// <returns></returns>
        public string CheckUnderGoodsStocks(Detail detail, string kTypeId)
        {
            // Gives a warning, not an error, for non-opening bills when the negative-stock alert
            // is on, costing is "0" and negative stock is allowed. It returns the text when stock
            // in the row warehouse is 0 or less, or the row quantity exceeds it. Example: stock 5
            // with qty 6 warns; qty 5 does not.
            if (paramBase.alertSalePriceUnderGoodsStocks && paramBase.costing == "0" && paramBase.allowNegativeStock && bill.isini != 1)
            {
                string sql = "SELECT ISNULL(SUM(Qty),0) AS Qty FROM GoodsStocks WHERE PTypeID=@ptypeid AND KTypeID=@ktypeid";
                dbHelper.AddParameter("@ptypeid", detail.typeid);
                dbHelper.AddParameter("@ktypeid", detail.ktypeid);
                IHashObject info = dbHelper.SelectFirstRow(sql);
                decimal Qty;
                if (info == null)
                    Qty = 0;
                else
                    Qty = (decimal)info["qty"];

                if (Qty <= 0 || detail.qty > Qty)
                {
                    return "◆ 过账后，会造成库存数量为负！    \n\n";
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 检查库存为负
        /// </summary>
        /// <param name="kTypeId"></param>
        /// <param name="ptypeId"></param>
        /// <param name="qty"></param>
        /// <returns></returns>
        public string CheckUnderSumGoodsStocks(string kTypeId, string ptypeId, decimal qty)
        {
            // Same warning rule for an explicit warehouse, product and quantity, without the
            // opening-bill exclusion.
            if (paramBase.alertSalePriceUnderGoodsStocks && paramBase.costing == "0" && paramBase.allowNegativeStock)
            {
                string sql = "SELECT ISNULL(SUM(Qty),0) AS Qty FROM GoodsStocks WHERE PTypeID=@ptypeid AND KTypeID=@ktypeid";
                dbHelper.AddParameter("@ptypeid", ptypeId);
                dbHelper.AddParameter("@ktypeid", kTypeId);
                IHashObject info = dbHelper.SelectFirstRow(sql);
                decimal Qty;
                if (info == null)
                    Qty = 0;
                else
                    Qty = (decimal)info["qty"];

                if (Qty <= 0 || qty > Qty)
                {
                    return "◆ 过账后，会造成库存数量为负！    \n\n";
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Writes the settlement lines of a gathering or payment bill; the first balance's currency
        /// must match the header, compared as text. When posting (flag 1), each balance goes in
        /// through GP_InsertCompleteTotal, its goods lines are refreshed, then
        /// GP_UpdateCompleteGoodTotal runs and draft leftovers are removed. A draft first clears
        /// earlier draft settlement and inserts again through the draft procedures. Goods lists
        /// must be non-null, as Convert2ClassBalance builds them.
        /// </summary>
        public void dealBalances(int ifReBalance)
        {
            Balance balance;
            if (bill.Balances.Count != 0)
            {
                balance = bill.Balances[0];
                CheckError(bill.cid.ToString() != balance.cid, "表头币种与结算单据币种不一致。");
            }
            int retValue = 0;
            if (bill.flag == 1)                //过账处理
            {
                if (bill.Balances.Count != 0)      //重新保存
                {
                    for (int i = 0; i < bill.Balances.Count; i++)
                    {
                        #region  循环插入

                        balance = bill.Balances[i];
                        // The base-currency total is always recomputed from the foreign amount
                        // with Currency, replacing any value sent by the client.
                        balance.nowCompleteTotal = Currency(bill.cid, balance.nowNCompleteTotal, "0");

                        dbHelper.AddParameter("@intGoodsNumberId", balance.billNumberId);
                        dbHelper.AddParameter("@intGoodsDetailId", balance.id);
                        dbHelper.AddParameter("@intMoneyNumberId", bill.billnumberid);
                        dbHelper.AddParameter("@decCompleteTotal", balance.nowCompleteTotal);
                        dbHelper.AddParameter("@decNCompleteTotal", balance.nowNCompleteTotal);
                        // IsGood is 1 when any of the three goods lists has entries.
                        dbHelper.AddParameter("@IsGood", (balance.GoodsDetails.Count == 0 && balance.GoodsDetails_Out.Count == 0 && balance.GoodsDetails_In.Count == 0) ? 0 : 1);
                        retValue = dbHelper.ExecuteReturnValueProcedure("GP_InsertCompleteTotal");

                        CheckError(retValue == 1, "指定结算单据不存在！");
                        CheckError(retValue == 2, "系统写数据发生错误！");
                        CheckError(retValue == 3, "按单结算金额+现收不能大于单据金额！");
                        CheckError(retValue == 8, "结算明细中的单据【{0}】已被停止收款，不能过账！", balance.billCode);
                        CheckError(retValue == 9, "结算明细中的单据【{0}】存在“本次结算金额”大于“未结算金额”的明细！", balance.billCode);
                        #endregion

                        //最后的数量也要补上，防止被覆盖
                        if (balance.GoodsDetails.Count != 0 || balance.GoodsDetails_Out.Count != 0 || balance.GoodsDetails_In.Count != 0 || balance.goodstatus3 == 0)
                        {
                            // Old goods lines for this goods bill are removed before new ones are
                            // written. This also happens when goodstatus3 is 0 and there are no
                            // goods lines.
                            dbHelper.AddParameter("@intMoneyNumberId", bill.billnumberid);
                            dbHelper.AddParameter("@GoodBillNumbers", balance.billNumberId);
                            retValue = dbHelper.ExecuteReturnValueProcedure("GP_InsertCompleteTotalGood_DelDraft");
                            CheckError(retValue == 2, "系统写数据发生错误！");
                        }

                        //////////////////////////////商品结算详细信息2（普通）////////////////////////////////////////////

                        if (balance.GoodsDetails != null)
                        {
                            //最后一次结算
                            dealBalanceGoodDetails(balance.GoodsDetails, string.Empty);
                        }

                        //////////////////////////////商品结算详细信息3（委托代销）////////////////////////////////////////////

                        if (balance.GoodsDetails_Out != null)
                        {
                            //最后一次结算
                            dealBalanceGoodDetails(balance.GoodsDetails_Out, "O");
                        }

                        //////////////////////////////商品结算详细信息4（委托代销）////////////////////////////////////////////

                        if (balance.GoodsDetails_In != null)
                        {
                            //最后一次结算
                            dealBalanceGoodDetails(balance.GoodsDetails_In, "I");
                        }
                    }
                }
                else     //草稿处理没有结算明细
                {
                    // Posting without settlement rows clears every goods line of this money bill.
                    dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                    dbHelper.ExecuteNonQuerySQL("DELETE FROM CompleteGoodTotal WHERE MoneyBillID=@billnumberid");
                }

                dbHelper.AddParameter("@MoneyBillNumberID", bill.billnumberid);

                // @IfRe is sent only for a settlement redone with ifReBalance 1; otherwise the
                // parameter is not added.
                if (ifReBalance == 1)
                {
                    dbHelper.AddParameter("@IfRe", ifReBalance);
                }
                retValue = dbHelper.ExecuteReturnValueProcedure("GP_UpdateCompleteGoodTotal");

                CheckError(retValue == 1, "指定结算单据不存在！");
                CheckError(retValue == 2, "系统写数据发生错误！");
                CheckError(retValue == 4, "商品结算数量大于未结算数量，请修改后重试！");

                // Removes leftover draft settlement lines of this money bill, then goods lines
                // whose goods bill no longer has a settlement line.
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                dbHelper.ExecuteNonQuerySQL("DELETE FROM CompleteTotal WHERE Draft=1 AND MoneyBillID=@billnumberid");
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                dbHelper.ExecuteNonQuerySQL(@"DELETE FROM CompleteGoodTotal WHERE MoneyBillID=@billnumberid
                    AND GoodsBillID NOT IN (SELECT GoodsBillID FROM CompleteTotal WHERE MoneyBillID=@billnumberid)");
            }
            else         //草稿绝对没有回退标志
            {
                //删除草稿单据结算
                dbHelper.AddParameter("@intMoneyNumberId", bill.billnumberid);

                // The draft path starts by clearing earlier draft settlement rows, so the loop
                // below inserts them again from scratch.
                retValue = dbHelper.ExecuteReturnValueProcedure("GP_InsertCompleteTotal_DelDraft");
                CheckError(retValue == 2, "系统写数据发生错误！");

                if (bill.Balances.Count != 0)      //重新保存
                {
                    for (int i = 0; i < bill.Balances.Count; i++)
                    {
                        #region  循环插入

                        balance = bill.Balances[i];
                        balance.nowCompleteTotal = Currency(bill.cid, balance.nowNCompleteTotal, "0");

                        dbHelper.AddParameter("@intGoodsNumberId", balance.billNumberId);
                        dbHelper.AddParameter("@intMoneyNumberId", bill.billnumberid);
                        dbHelper.AddParameter("@intGoodsDetailId", balance.id);
                        dbHelper.AddParameter("@decCompleteTotal", balance.nowCompleteTotal);
                        dbHelper.AddParameter("@decNCompleteTotal", balance.nowNCompleteTotal);
                        retValue = dbHelper.ExecuteReturnValueProcedure("GP_InsertCompleteTotal_Draft");

                        CheckError(retValue == 1, "指定结算单据不存在！");
                        CheckError(retValue == 2, "系统写数据发生错误！");
                        #endregion

                        //第一次结算
                        if (balance.GoodsDetails.Count != 0 || balance.GoodsDetails_Out.Count != 0 || balance.GoodsDetails_In.Count != 0 || balance.goodstatus3 == 0)
                        {
                            dbHelper.AddParameter("@intMoneyNumberId", bill.billnumberid);
                            dbHelper.AddParameter("@GoodBillNumbers", balance.billNumberId);
                            retValue = dbHelper.ExecuteReturnValueProcedure("GP_InsertCompleteTotalGood_DelDraft");
                            CheckError(retValue == 2, "系统写数据发生错误！");
                        }

                        //////////////////////////////商品结算详细信息2（普通）////////////////////////////////////////////

                        if (balance.GoodsDetails != null)
                        {
                            //最后一次结算
                            dealBalanceGoodDetails(balance.GoodsDetails, string.Empty);
                        }

                        //////////////////////////////商品结算详细信息3（委托代销）////////////////////////////////////////////

                        if (balance.GoodsDetails_Out != null)
                        {
                            //最后一次结算
                            dealBalanceGoodDetails(balance.GoodsDetails_Out, "O");
                        }

                        //////////////////////////////商品结算详细信息4（委托代销）////////////////////////////////////////////

                        if (balance.GoodsDetails_In != null)
                        {
                            //最后一次结算
                            dealBalanceGoodDetails(balance.GoodsDetails_In, "I");
                        }

                    }
                    dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                    dbHelper.ExecuteNonQuerySQL(@"DELETE FROM CompleteGoodTotal WHERE Draft=1 AND MoneyBillID=@billnumberid
                        AND GoodsBillID NOT IN (SELECT GoodsBillID FROM CompleteTotal WHERE MoneyBillID=@billnumberid)");
                }
                else  //草稿不用走this
                {
                    dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                    dbHelper.ExecuteNonQuerySQL("DELETE FROM CompleteGoodTotal WHERE Draft=1 AND MoneyBillID=@billnumberid");
                }
            }
        }

        /// <summary>
        /// Writes one line per goods detail, picking the posting or draft procedure by bill.flag
        /// and recomputing the base-currency total with Currency. inOrOut "", "O" or "I" tags the
        /// plain, out and in lists; an empty list writes nothing.
        /// </summary>
        public void dealBalanceGoodDetails(IList<GoodsDetail> goodDetails, string inOrOut)
        {
            if (goodDetails.Count != 0)
            {
                int retValue = 0;
                string procName = string.Empty;
                if (bill.flag == 1)
                    procName = "GP_InsertCompleteGoodTotal";
                else
                    procName = "GP_InsertCompleteGoodTotal_Draft";
                for (int j = 0; j < goodDetails.Count; j++)
                {
                    GoodsDetail gd = goodDetails[j];
                    gd.completeGoodTotal = Currency(bill.cid, gd.NcompleteGoodTotal, "0");

                    dbHelper.AddParameter("@MoneyBillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@GoodBillNumberID", gd.billNumberId);
                    dbHelper.AddParameter("@CompleteGoodQTY", gd.completeGoodQty);
                    dbHelper.AddParameter("@Ptypeid", gd.pTypeId);
                    dbHelper.AddParameter("@Billid", gd.id);
                    dbHelper.AddParameter("@InOrOut", inOrOut);
                    dbHelper.AddParameter("@reDo", string.Empty);
                    dbHelper.AddParameter("@completegoodtotal", gd.completeGoodTotal);
                    dbHelper.AddParameter("@Price", gd.ntaxPrice);
                    dbHelper.AddParameter("@ncompletegoodtotal", gd.NcompleteGoodTotal);
                    retValue = dbHelper.ExecuteReturnValueProcedure(procName);

                    CheckError(retValue == 1, "指定结算单据不存在！");
                    CheckError(retValue == 2, "系统写数据发生错误！");
                }
            }
        }

        /// <summary>
        /// Returns the serial text only when serial configuration is on and a serial exists;
        /// otherwise "".
        /// </summary>
        public string CheckSerialStr(Detail detail)
        {
            return (paramBase.serialConfig && !string.IsNullOrEmpty(detail.serial)) ? detail.serial : string.Empty;
        }

        /// <summary>
        /// On posting, when both ids are set (not -1), copies the state of the referenced
        /// wx_Bill_JieJian row onto this bill or row, then updates that JieJian row. The state is
        /// read before the update, so the bill gets the earlier state. "wx_Bill_Self" targets
        /// BillIndex and adds addTotal to AddTotal; any other non-empty name is a table of rows; an
        /// empty name skips the copy.
        /// </summary>
        public void UpdateJieJianPTypeState(int jieJianBillNumberID, string jieJianPTypeID, int jieJianID, int jieJianPTypeState, decimal addTotal,
            string dataTableName, int billNumberID, string pTypeID)
        {
            if (bill.flag == 1 && jieJianBillNumberID != -1 && jieJianID != -1)//过账且是维护订单维修件商品，服务才把维护订单中对应商品的状态设置为完工
            {

                string sql = string.Empty;
                if (dataTableName != string.Empty)
                {
                    sql = @"SELECT TOP 1 State FROM wx_Bill_JieJian WHERE BillNumberID=@jieJianBillNumberID AND PTypeID=@PTypeID AND ID=@JieJianID";
                    dbHelper.AddParameter("@JieJianBillNumberID", jieJianBillNumberID);
                    dbHelper.AddParameter("@PTypeID", jieJianPTypeID);
                    dbHelper.AddParameter("@JieJianID", jieJianID);
                    IHashObject info = dbHelper.SelectFirstRow(sql);
                    int jieJianState = (int)info["state"];

                    if (dataTableName == "wx_Bill_Self")
                    {
                        sql = @"UPDATE BillIndex WITH(ROWLOCK) SET JieJianState=@JieJianState WHERE BillNumberID=@BillNumberID";
                        dbHelper.AddParameter("@JieJianState", jieJianState);
                        dbHelper.AddParameter("@BillNumberID", billNumberID);
                        dbHelper.ExecuteNonQuerySQL(sql);
                    }
                    else
                    {
                        // The name is concatenated into SQL, so only letters, digits, underscore
                        // and dot are accepted.
                        CheckError(!System.Text.RegularExpressions.Regex.IsMatch(dataTableName, @"^[A-Za-z0-9_\.]+$"), "无效的数据表名！");
                        sql = @"UPDATE " + dataTableName + @"  WITH(ROWLOCK) SET JieJianState=@JieJianState WHERE BillNumberID=@BillNumberID AND PTypeID=@PTypeID
                            AND JieJianBillNumberID=@JieJianBillNumberID AND JieJianPTypeID=@JieJianPTypeID AND JieJianID=@JieJianID";
                        dbHelper.AddParameter("@JieJianState", jieJianState);
                        dbHelper.AddParameter("@BillNumberID", billNumberID);
                        dbHelper.AddParameter("@PTypeID", pTypeID);
                        dbHelper.AddParameter("@JieJianBillNumberID", jieJianBillNumberID);
                        dbHelper.AddParameter("@JieJianPTypeID", jieJianPTypeID);
                        dbHelper.AddParameter("@JieJianID", jieJianID);
                        dbHelper.ExecuteNonQuerySQL(sql);
                    }
                }

                if (dataTableName == "wx_Bill_Self")
                {
                    sql = @"UPDATE wx_Bill_JieJian WITH(ROWLOCK) SET State=@JieJianPTypeState, AddTotal=ISNULL(AddTotal,0)+@AddTotal
                    WHERE BillNumberID=@JieJianBillNumberID AND PTypeID=@JieJianPTypeID AND ID=@JieJianID";
                    dbHelper.AddParameter("@AddTotal", addTotal);
                }
                else
                {
                    // ifYearBillDisplay is 1 only when the JieJian bill is type 165 with
                    // ifYearBill 1 and the new state is 1 or 5.
                    int ifYearBillDisplay = 0;             //是否年结单
                    sql = @"SELECT TOP 1 1 FROM BillIndex WHERE BillNumberID=@JieJianBillNumberID AND BillType=165 AND ifYearBill=1";
                    dbHelper.AddParameter("@JieJianBillNumberID", jieJianBillNumberID);
                    if (dbHelper.SelectFirstRow(sql) != null && (jieJianPTypeState == 1 || jieJianPTypeState == 5)) //维修工单预约
                        ifYearBillDisplay = 1;             //意味着年结单需要显示

                    sql = @"UPDATE wx_Bill_JieJian WITH(ROWLOCK) SET State=@JieJianPTypeState,ifYearBillDisplay=@ifYearBillDisplay
                        WHERE BillNumberID=@JieJianBillNumberID AND PTypeID=@JieJianPTypeID AND ID=@JieJianID";
                    dbHelper.AddParameter("ifYearBillDisplay", ifYearBillDisplay);
                }

                // These four parameters serve whichever of the two UPDATE statements above was
                // chosen.
                dbHelper.AddParameter("@JieJianBillNumberID", jieJianBillNumberID);
                dbHelper.AddParameter("@JieJianPTypeID", jieJianPTypeID);
                dbHelper.AddParameter("@JieJianID", jieJianID);
                dbHelper.AddParameter("@JieJianPTypeState", jieJianPTypeState);
                dbHelper.ExecuteNonQuerySQL(sql);
            }
        }

        /// <summary>
        /// 单据修改不过账引发的：调用存储过程，处理诸如“单据修改不过账，如果红冲了就不能保存”之类的逻辑
        /// </summary>
        public void ModifyDealOldBill()
        {
            // Runs Gp_OldBill_DealModifyOld for a saved bill edited without posting. Any
            // exception, including a return value outside the Int16 range, becomes a generic
            // failure. A non-zero @nRet fails with the procedure's @strMsg as the message.
            int ret = 0;
            IHashObject hashFmt = new HashObject();

            try
            {
                dbHelper.AddParameter("@nBillID", bill.billnumberid);
                dbHelper.AddParameter("@nBillType", bill.billtype);
                dbHelper.AddOutputParameter("@nRet", 0);
                dbHelper.AddOutputParameter("@strMsg", "");
                hashFmt = dbHelper.ExecuteOutputParameterProcedure("Gp_OldBill_DealModifyOld");
                ret = Convert.ToInt16(hashFmt["@nRet"] ?? 0);
            }
            catch
            {
                throw new Exception("处理旧单据失败，请确认后重试！");
            }

            if (ret != 0)
            {
                string bannedMsg = hashFmt["@strMsg"] as string;
                VchUtils.CheckError(true, bannedMsg);
            }
        }

        /// <summary>
        /// 审核受控单据的时候的，旧单调用存储过程过账
        /// </summary>
        public void ModifyAuditingOldBill()
        {
            // Posts the old version of an approved bill through Gp_OldBill_Modify, passing its
            // original post time; posttime keeps DateTime.MaxValue when the bill row is missing. A
            // non-zero return goes to ErrorMsg, whose last check is unconditional. On success,
            // some bill types get the points message, and a posting log row is written unless the
            // type is exempt.
            int ret = 0;
            IHashObject hashFmt = new HashObject();

            try
            {
                DateTime posttime = DateTime.MaxValue;
                string sqlstr = "select top 1 posttime from billindex where billnumberid=@billnumberid";
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                IHashObject Info = dbHelper.SelectFirstRow(sqlstr);
                if (Info != null)
                    posttime = Info.GetValue<DateTime>("posttime");

                dbHelper.AddParameter("@nBillID", bill.billnumberid);
                dbHelper.AddParameter("@nBillType", bill.billtype);
                dbHelper.AddParameter("@szCheckMan", bill.Ext.checkeID);
                dbHelper.AddParameter("@chvOpID", UserInfo.UserID);
                dbHelper.AddParameter("@datPostTime", posttime);
                dbHelper.AddOutputParameter("@nRet", 0);
                dbHelper.AddOutputParameter("@strMsg", string.Empty);
                dbHelper.AddOutputParameter("@KTypeID", string.Empty);
                hashFmt = dbHelper.ExecuteOutputParameterProcedure("Gp_OldBill_Modify");
                ret = Convert.ToInt16(hashFmt["@nRet"] ?? 0);
            }
            catch
            {
                throw new Exception("单据过账失败，请确认后重试！");
            }

            if (ret != 0)
            {
                string bannedMsg = hashFmt["@strMsg"] as string;

                ErrorMsg(ret, hashFmt, new DataTable());
            }
            if (IsNeedJf())
                CheckVipJF();
            // 操作日志
            if (ret == 0 && !IsNotUseBillIndex(bill.BillType))
            {
                InsertOperateLog(UserInfo.UserID, "过账");
            }
        }
        private bool IsNeedJf()
        {
            // Bill types that get the points message after ModifyAuditingOldBill; any other type
            // returns false.
            int[] bills = new int[] { 195, 179, 178, 186, 200, 11, 45, 305, 183 };
            for (int i = 0; i < bills.Length; i++)
            {
                if (bill.billtype == bills[i]) return true;
            }
            return false;
        }
        /// <summary>
        /// 判断一张单据是否被红冲
        /// </summary>
        public void CheckOldBill()
        {
            // A bill whose redword is 1 or 2 cannot be edited; no row, or any other redword,
            // passes.
            string strSql = "select top 1 1 from billindex where billnumberid=@billnumberid AND redword IN(1,2) ";

            dbHelper.AddParameter("@billnumberid", bill.billnumberid);
            IHashObjectList ret = new HashObjectList();
            ret = dbHelper.Select(strSql);

            VchUtils.CheckError(!(ret.Count == 0), "该单已被红冲，不能修改！");
        }


        /// <summary>
        /// 客户化用指定的一些账期不允许修改审核单据的字段。
        /// </summary>
        public void IsCanModifyAuditBill()
        {
            // Uses its own DbHelper from AppUtils.CreateDbHelper, disposed by the using block, so
            // it shares no parameters with the class field. @nCanModify defaults to 1, and 0 from
            // the procedure allows the edit; any other value fails with @strMsg. Exceptions are
            // rethrown as a plain Exception that keeps only the message.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {

                int ret = 0;
                IHashObject hashFmt = new HashObject();

                try
                {
                    dbHelper.AddParameter("@nBillID", bill.billnumberid);
                    dbHelper.AddParameter("@nBillType", bill.billtype);
                    dbHelper.AddOutputParameter("@nCanModify", 1);
                    dbHelper.AddOutputParameter("@strMsg", "");
                    hashFmt = dbHelper.ExecuteOutputParameterProcedure("Gp_OldBill_CanModify");
                    ret = Convert.ToInt16(hashFmt["@nCanModify"] ?? 0);
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }

                if (ret != 0)
                {
                    string bannedMsg = hashFmt["@strMsg"] as string;
                    VchUtils.CheckError(true, bannedMsg);


                    VchUtils.CheckError(ret == 1, "该单无法修改！");
                }
            }
        }

        /// <summary>
        /// Static; does nothing unless SysData1.ZCFlag and SysData.curflag are both "1" and
        /// SysData1.DogNo is set. Otherwise it compares three values read by ServerInfo.getInfo
        /// from SysData, SysData1 and UserConfig, and puts the first of them in the failure
        /// message.
        /// </summary>
        public static void CheckInfo()
        {
            if (SysData1.ZCFlag != "1") return;
            if (string.IsNullOrEmpty(SysData1.DogNo)) return;
            if (SysData.curflag != "1") return;

            string siteCode = ServerInfo.getInfo(SysData.curinfo, 1);
            string baseCode = ServerInfo.getInfo(SysData1.curinfo, 2);
            string ID = ServerInfo.getInfo(UserConfig.curinfo, 3);

            CheckError(!(string.IsNullOrEmpty(siteCode) && string.IsNullOrEmpty(baseCode) && string.IsNullOrEmpty(ID)) ||
                (siteCode != baseCode) || (siteCode != ID) || (baseCode != ID),
               string.Format("发生未知错误，请确认！{0}", siteCode));
        }


        /// <summary>
        /// Fails only when the user has the no-discount rule, the row discount is not 1, the bill
        /// uses stored value and productName is "QP".
        /// </summary>
        public void CheckVipCzIsDiscount(Detail detail)
        {
            VchUtils.CheckError(Limit.LIMIT_QP_VIPCARD_ISDISCOUNT && detail.discount!=1 && bill.IsUseVipCz && AppUtils.productName=="QP", "使用会员储值时不允许打折！");
        }

        /// <summary>
        /// Bill types 148, 149, 150 and 151 are exempt. For all others, any non-empty serial in
        /// either grid fails, since serials may not be entered when a posted bill is edited.
        /// </summary>
        public void CheckNewBillSerial()
        {
            if (bill.billtype == 148 || bill.billtype == 150 || bill.billtype == 149 || bill.billtype == 151) return;

            if (bill.Details != null)
            {
                foreach (Detail detail in bill.Details)
                {
                    VchUtils.CheckError(!string.IsNullOrEmpty(detail.serial), "过账后单据修改不能录入序列号！");
                }
            }
            if (bill.Details2 != null)
            {
                foreach (Detail detail in bill.Details2)
                {
                    VchUtils.CheckError(!string.IsNullOrEmpty(detail.serial), "过账后单据修改不能录入序列号！");
                }
            }
        }

        /// <summary>
        /// The account set must be activated; then CheckInfo runs.
        /// </summary>
        public static void CheckValidateAccount()
        {
            CheckError(!SysData.IfValidateAccount, "您的账套没有被激活，不允许保存草稿及过账，请确认后重试！");
            CheckInfo();
        }

        #region 公用方法部分
        /// <summary>
        /// For opening bills, records how far the bill is already settled. A non-zero completed
        /// quantity sets style 2 (goods), with state 2 when the whole quantity is settled and 1
        /// otherwise. A non-zero completed amount with no completed quantity sets style 1 (amount)
        /// the same way. Example: qty 10 with 4 completed gives style 2, state 1. With nothing
        /// settled, BillIndex is left unchanged.
        /// </summary>
        public void UpdateIniBillJs(decimal qty, decimal completeQty, decimal ntotalmoney, decimal ncompleteTotal)
        {
            if (bill.isini == 1)
            {
                int jsState = 0, jsStyle = 0;
                if (completeQty != 0)
                {
                    jsStyle = 2; //商品
                    if (qty == completeQty)
                        jsState = 2;
                    else
                        jsState = 1;
                }
                if (ncompleteTotal != 0 && completeQty == 0)
                {
                    jsStyle = 1; //金额
                    if (ntotalmoney == ncompleteTotal)
                        jsState = 2;
                    else
                        jsState = 1;
                }
                if (jsState != 0 || jsStyle != 0)
                {
                    dbHelper.AddParameter("@jsState", jsState);
                    dbHelper.AddParameter("@jsStyle", jsStyle);
                    dbHelper.AddParameter("@BillNumberId", bill.billnumberid);
                    int ret = dbHelper.ExecuteNonQuerySQL("UPDATE BillIndex SET jsState=@jsState,jsStyle=@jsStyle WHERE BillNumberId=@BillNumberId");
                    CheckError(ret < 0, "期初单据结算出错");

                }
            }
        }


        /// <summary>
        /// 单据表格新增列的公共检查方法(包含批号，自由项)
        /// </summary>
        /// <param name="detail"></param>
        /// <param name="userConfig"></param>
        public void CheckDetailNewCol(Detail detail, bool[] userConfig, params string[] ktypeids)
        {
            // userConfig must hold at least three flags: [0] batch, [1] free item, [2] storage
            // location. ktypeids holds one warehouse, or the out and in warehouses for transfers.
            if (userConfig[0])
                CheckGoodsNumber(detail);

            if (userConfig[1])
                CheckItemId(detail);

            if (userConfig[2])
                CheckCargo(detail, ktypeids);
        }

        /// <summary>
        /// Same as CheckDetailNewCol, but passes billtype so a batch is required only when it is 0.
        /// </summary>
        public void CheckDetailNewCol2(Detail detail, bool[] userConfig,int billtype, params string[] ktypeids)
        {
            if (userConfig[0])
                CheckGoodsNumber(detail,billtype);

            if (userConfig[1])
                CheckItemId(detail);

            if (userConfig[2])
                CheckCargo(detail, ktypeids);
        }

        /// <summary>
        /// For a batch-managed product, a batch is required only when billType is 0, the default. A
        /// product without batch management may never carry a batch, whatever the billType.
        /// </summary>
        public void CheckGoodsNumber(Detail detail,int billType=0)
        {
            string sql = "SELECT TOP 1 1 FROM ptype WHERE TypeID = @typeid AND IfUseGoodsNum = 1";
            dbHelper.AddParameter("@typeid", detail.typeid);
            if (dbHelper.SelectFirstRow(sql) != null)
            {
                if (billType == 0)
                CheckError(string.IsNullOrEmpty(detail.goodsnumber),
                    string.Format("单据第{0}行商品【{1}】采用批号管理，请填写批号信息", detail.__rowIndex+1, detail.fullname));
            }
                
            else
                CheckError(!string.IsNullOrEmpty(detail.goodsnumber),
                    string.Format("单据第{0}行商品【{1}】没有采用批号管理，不能填写批号", detail.__rowIndex + 1, detail.fullname));
        }

        /// <summary>
        /// The product must still exist; if its customitemid is non-empty, the row must carry a
        /// non-zero ItemId.
        /// </summary>
        public void CheckItemId(Detail detail)
        {
            string sql = @"select customitemid from ptype where typeid=@typeid";
            dbHelper.AddParameter("@typeid", detail.typeid);
            IHashObject ret = dbHelper.SelectFirstRow(sql);
            if (ret == null)        //判断非空,给系统维护使用，原本只有后续的校验，现在原本的已经包含了此条件。
                CheckError(true,
                    string.Format("单据第{0}行商品【{1}】不存在，可能已删除", detail.__rowIndex + 1, detail.fullname));
            else if (!string.IsNullOrEmpty((ret["customitemid"]).ToString()) && detail.ItemId == 0)
                CheckError(true,
                    string.Format("单据第{0}行商品【{1}】属于自由项管理，请填写自由项信息", detail.__rowIndex + 1, detail.fullname));
        }

        /// <summary>
        /// With two or more warehouses, the out and in locations must differ, each must exist in
        /// its own warehouse (ktypeids[0] out, ktypeids[1] in), and neither may be disabled
        /// (deleted "1"). With one warehouse, the row's CargoId must exist in ktypeids[0] and not
        /// be disabled. At least one warehouse id must be passed.
        /// </summary>
        public void CheckCargo(Detail detail, params  string[] ktypeids)
        {
            if (ktypeids.Length > 1)
            {
                CheckError(detail.OutCargoId == detail.InCargoId,
                    string.Format("单据第{0}行商品【{1}】调入货位和调出货位相同，不能保存", detail.__rowIndex + 1, detail.fullname));
                IHashObject cargoKout = getCargoID(ktypeids[0], detail.OutCargoId);
                CheckError(cargoKout == null,
                    string.Format("单据第{0}行商品【{1}】调出货位没有填写或不属于该仓库，不能保存", detail.__rowIndex + 1, detail.fullname));
                CheckError((cargoKout != null && (((IDictionary<string, object>)cargoKout)["deleted"]).ToString() == "1"),
                    string.Format("单据第{0}行商品【{1}】调出货位已停用，不能保存", detail.__rowIndex + 1, detail.fullname));
                IHashObject cargoKin = getCargoID(ktypeids[1], detail.InCargoId);
                CheckError(cargoKin == null,
                    string.Format("单据第{0}行商品【{1}】调入货位没有填写或不属于该仓库，不能保存", detail.__rowIndex + 1, detail.fullname));
                CheckError((cargoKin != null && (((IDictionary<string, object>)cargoKin)["deleted"]).ToString() == "1"),
                    string.Format("单据第{0}行商品【{1}】调入货位已停用，不能保存", detail.__rowIndex + 1, detail.fullname));
            }
            else
            {
                IHashObject cargo = getCargoID(ktypeids[0], detail.CargoId);
                CheckError(cargo == null,
                    string.Format("单据第{0}行商品【{1}】货位没有填写或不属于该仓库或已删除，不能保存", detail.__rowIndex + 1, detail.fullname));
                CheckError((cargo != null && ((IDictionary<string, object>)cargo)["deleted"].ToString() == "1"),
                    string.Format("单据第{0}行商品【{1}】货位已停用，不能保存", detail.__rowIndex + 1, detail.fullname));
            }
        }

        /// <summary>
        /// Header-level location check: the location must exist in the given warehouse and not be
        /// disabled.
        /// </summary>
        public void CheckBillIndexCargo(string ktypeid, int cargoId)
        {
               IHashObject cargo = getCargoID(ktypeid, cargoId);
               CheckError(cargo == null,
                   string.Format("货位没有填写或不属于该仓库"));
               CheckError((cargo != null && ((IDictionary<string, object>)cargo)["deleted"].ToString() == "1"),
                   string.Format("货位已停用，不能保存"));
        }

        /// <summary>
        /// Returns the CargoType row, with its deleted column, for this location in this warehouse,
        /// or null when there is none.
        /// </summary>
        private IHashObject getCargoID(string ktypeid, int cargoid)
        {
            string sql = @"SELECT top 1 1,deleted FROM dbo.CargoType WHERE KtypeID=@ktypeid and cargoid=@cargoid";
            dbHelper.AddParameter("@KtypeID", ktypeid);
            dbHelper.AddParameter("@cargoid", cargoid);
            IHashObject info = dbHelper.SelectFirstRow(sql);
            return info;
        }

        /// <summary>
        /// 新验证
        /// 验证调出调入仓库调出调入货位是否录入，调出货位是否有库存，大机器是否在某货位下逐个录入
        /// </summary>
        /// <param name="detail"></param>
        /// <param name="billKTypeId"></param>
        /// <param name="billType"></param>
        public void CheckCargoStock(Detail detail, string billKTypeId, int billType,int inOut=0)
        {
        }

        public void CheckCargoStockInOut(Detail detail, string kinid, string koutid, int billType, int cinid, int coutid)
        {
        }

        public void CheckCargoStockWX(Detail detail, string billKTypeId, int billType, int inOut = 0)
        {
        }

        #endregion


        /// <summary>
        /// 检查期初单据是否走了期初开账，过账的时候检查
        /// </summary>
        public void CheckIsiniBill()
        {
            // Opening bills only. They are refused once the system or branch has been opened
            // according to ServiceUtils.GetIniSflag; the wording depends on productName. An
            // existing opening bill created by year-end closing (ifyearbill "1") cannot be edited;
            // one whose row is missing passes.
            if (bill.isini == 1)
            {
                string msg = AppUtils.productName == "V3" ? "系统" : "分支机构";
                CheckError(ServiceUtils.GetIniSflag(bill.stypeid), msg + "已开账，不能保存期初单据");

                if (bill.billnumberid != -1)
                {
                    string strSql = "SELECT ifyearbill FROM dbo.BillIndex WHERE BillNumberId=@BillNumberId";
                    dbHelper.AddParameter("@BillNumberId", bill.billnumberid);
                    IHashObject value = dbHelper.SelectFirstRow(strSql);
                    if (value == null)
                        return;
                    CheckError(value.GetValue<string>("ifyearbill") == "1", "年结的期初单据不能修改");
                }

            }
        }

        /// <summary>
        /// 防止数据库期数被串改过，所以加了判断，与会计期冲突就保存草稿，生成凭证的时候弹窗
        /// </summary>
        public void CheckPeriod()
        {
            // After CheckInfo, fails when the highest period in MonthProc is greater than the
            // number of Ac_Period rows. Example: with 12 periods set up, MonthProc at 13 fails and
            // 12 passes. Both queries must return a row, since their first rows are read without
            // null checks.
            CheckInfo();

            string strsql = "SELECT COUNT(PeriodId) AS periodid  FROM Ac_Period";
            IHashObject iHashObjec5 = dbHelper.SelectFirstRow(strsql);

            strsql = "SELECT  period FROM MonthProc ORDER BY period desc";
            IHashObject iHashObjec6 = dbHelper.SelectFirstRow(strsql);

            CheckError(Convert.ToInt32(((IDictionary<string, object>)iHashObjec6)["period"]) > Convert.ToInt32(((IDictionary<string, object>)iHashObjec5)["periodid"]), "当前期间大于系统设置的总期间，能够保存草稿，不能过账。");
        }
    }
}
    #endregion
