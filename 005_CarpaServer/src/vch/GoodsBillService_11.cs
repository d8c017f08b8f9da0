/*
 * Builds the entry screen and the settlement handling for one goods bill type, on top of
 * GoodsBillServiceBase. InitializeHead and InitializeMenu put field-definition lists into the page
 * service context under InfoHeadField and InfoMenuField. LoadBillDetail_Atype reads InfoMenuField
 * back to decide which footer amounts to fill, so it only spreads settlement rows into fields once
 * the menu list is in the context. Stored-value card payments move through the bill under
 * "storemoneycardpaylist". NewBill creates it, loading fills it, SaveCheckBillIndex validates it,
 * and SaveBillDetail_Atype checks it again and writes it out as settlement rows through the
 * FZInsertBakDly procedure.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.vch.Retail;

namespace CarpaServer.vch
{
    public class GoodsBillService_11 : GoodsBillServiceBase
    {
        /// <summary>
        /// Passes the page service and voucher type to the base class; _VchType is read later for
        /// the branch data field and the advance-payment account.
        /// </summary>
        public GoodsBillService_11(PageService pgService, string strVchType) : base(pgService, strVchType) { }

        /// <summary>
        /// 初始化单据头部信息
        /// </summary>
        override protected void InitializeHead()
        {
            // Each head field is a hash of name, bound data column, display column, label,
            // pipe-separated tag settings and a mustinput flag ("1" required, "0" optional); the
            // finished list is stored in the context at the end.
            IHashObjectList verBillHeadField = new HashObjectList();
            IHashObject field;

            field = new HashObject();
            field["name"] = "BCtype";
            field["datafield"] = "bctypeid";
            field["displayfield"] = "bcfullname";
            field["label"] = "机　　构：";
            // SELECTTYPE is 16 for a join operator and 19 otherwise. CLEARCONTROL names Ktype,
            // Btype, Etype, Dtype, Cash and Bank, which are the controls below and in the menu
            // that declare PARENTCONTROL=BCtype.
            field["tag"] = "SELECTTYPE=" + (AppUtils.UserInfo.IsJmOperator ? "16" : "19") + "|CLEARCONTROL=Ktype,Btype,Etype,Dtype,Cash,Bank";
            if (!AppUtils.UserInfo.IsJmOperator) field["sqlforwhere"] = " And selfhelp=0 ";
            field["mustinput"] = "1";
            // The organization field becomes read-only only for a join operator, and only when the
            // voucher settings give "bctypeid" as the branch data field for this voucher type;
            // everyone else can edit it.
            field["isreadonly"] = AppUtils.UserInfo.IsJmOperator && VchServiceUtils_VchSet.GetJmBill_BranchDataFeild(Convert.ToInt32(_VchType)) == field["datafield"].ToString();
            verBillHeadField.Add(field);

            field = new HashObject();
            field["name"] = "Etype";
            field["datafield"] = "etypeid";
            field["displayfield"] = "efullname";
            field["label"] = "经手　人：";
            // ISMUSTPARENT=1 ties the handler to the organization chosen in BCtype, which is why
            // BCtype clears it on change.
            field["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            field["mustinput"] = "1";
            verBillHeadField.Add(field);

            field = new HashObject();
            field["name"] = "Dtype";
            field["datafield"] = "dtypeid";
            field["displayfield"] = "dfullname";
            field["label"] = "部　　门：";
            field["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            field["mustinput"] = "0";
            verBillHeadField.Add(field);

            field = new HashObject();
            field["name"] = "Btype";
            field["datafield"] = "btypeid";
            field["displayfield"] = "bfullname";
            field["label"] = "客　　户：";
            field["tag"] = "SELECTTYPE=34|PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            field["mustinput"] = "1";
            // Overrides for the customer's select type keyed by the parent control id: "00004"
            // maps to 32 and the "default" entry maps to 2, alongside the SELECTTYPE=34 in the
            // tag.
            IList changesetbyparentcontrolid = new List<IHashObject>();
            changesetbyparentcontrolid.Add(new HashObject(new string[] { "parentcontrolid", "selecttype" }, new object[] { "00004", "32" }));
            changesetbyparentcontrolid.Add(new HashObject(new string[] { "parentcontrolid", "selecttype" }, new object[] { "default", "2" }));
            field["changesetbyparentcontrolid"] = changesetbyparentcontrolid;
            verBillHeadField.Add(field);

            field = new HashObject();
            field["name"] = "Ktype";
            field["datafield"] = "ktypeid";
            field["displayfield"] = "kfullname";
            field["label"] = "发货仓库：";
            field["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            field["mustinput"] = "1";
            verBillHeadField.Add(field);

            field = new HashObject();
            // Has no displayfield because it holds a date string; NewBill seeds it with today's
            // date.
            field["name"] = "LimitTime";
            field["datafield"] = "limittime";
            field["label"] = "收款期限：";
            field["mustinput"] = "1";
            verBillHeadField.Add(field);

            field = new HashObject();
            // Bound to opid, while the settlement rows written by SaveBillDetail_Atype always pass
            // opid 0.
            field["name"] = "BarterType";
            field["label"] = "发货类型：";
            field["datafield"] = "opid";
            field["mustinput"] = "1";
            verBillHeadField.Add(field);

            field = new HashObject();
            field["name"] = "ems";
            field["datafield"] = "ems";
            field["label"] = "货运单号：";
            field["mustinput"] = "0";
            verBillHeadField.Add(field);

            field = new HashObject();
            field["name"] = "emsaddtel"; //快运地址+电话
            field["datafield"] = "emsaddtel";
            field["label"] = "承运单位地址和电话：";
            field["mustinput"] = "0";
            verBillHeadField.Add(field);

            // Stored for the page service to render; the key name must match what the page reads.
            _Service.Context["InfoHeadField"] = verBillHeadField;
        }

        /// <summary>
        /// 初始化单据底部合计信息
        /// </summary>
        override protected void InitializeMenu()
        {
            // Footer payment fields. Preferential and StoreMoneyCard carry only a name, while
            // CashTotal, BankTotal and YUTotal set minvalue 0 for their amount inputs.
            IHashObjectList verBillMenuField = new HashObjectList();
            IHashObject field = new HashObject();

            field["name"] = "Preferential";
            verBillMenuField.Add(field);

            field = new HashObject();
            field["name"] = "Cash";
            field["datafield"] = "cashatypeid";
            field["displayfield"] = "cashafullname";
            // Cash and Bank account pickers depend on the organization like the head controls do,
            // and are among those cleared by BCtype.
            field["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            verBillMenuField.Add(field);
            field = new HashObject();
            field["name"] = "CashTotal";
            field["minvalue"] = 0;
            verBillMenuField.Add(field);

            field = new HashObject();
            field["name"] = "Bank";
            field["datafield"] = "bankatypeid";
            field["displayfield"] = "bankafullname";
            field["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            verBillMenuField.Add(field);
            field = new HashObject();
            field["name"] = "BankTotal";
            field["minvalue"] = 0;
            verBillMenuField.Add(field);

            field = new HashObject();
            field["name"] = "StoreMoneyCard";
            verBillMenuField.Add(field);

            field = new HashObject();
            field["name"] = "YUTotal";
            field["label"] = "预收账款：";
            field["minvalue"] = 0;
            verBillMenuField.Add(field);

            // LoadBillDetail_Atype looks names up in this list. Cash, Bank, BankTotal and YUTotal
            // are present, but there is no Ticket entry, so the ticket branch there finds nothing
            // in the list built here.
            _Service.Context["InfoMenuField"] = verBillMenuField;
        }

        /// <summary>
        /// 新建单据信息
        /// </summary>
        public override IHashObject NewBill()
        {
            // The base builds the common header. The due date is set to today's date as a string,
            // and an empty card-payment list is added so the save checks always find one on a new
            // bill.
            IHashObject Bill = base.NewBill();

            Bill["limittime"] = AppUtils.DateToStr(DateTime.Now.Date);
            Bill["storemoneycardpaylist"] = new HashObjectList();

            return Bill;
        }

        /// <summary>
        /// 修改单据获取单据头部信息
        /// </summary>
        public override int LoadBillIndex(int VchCode, IHashObject Bill)
        {
            // A negative code from the base load is passed straight back. On success 0 is returned
            // even if the base gave a positive value.
            int ret = base.LoadBillIndex(VchCode, Bill);
            if (ret < 0) return ret;

            // Copies the loaded total into recivetotal so the received amount starts equal to the
            // bill total.
            Bill["recivetotal"] = Bill["total"];

            return 0;
        }

        /// <summary>
        /// 修改单据获取单据明细信息
        /// </summary>
        public override int LoadBillDetail_Ex(int VchCode, IHashObject Bill, IHashObject objSetValue)
        {
            int ret = base.LoadBillDetail_Ex(VchCode, Bill, objSetValue);
            if (ret < 0) return ret;

            // The grid's list key comes from the "griddatafield" setting and falls back to
            // "details".
            IHashObjectList details = Bill[SaveBillDetail_GetValue<string>("griddatafield", objSetValue, null, "details")] as IHashObjectList;

            foreach (IHashObject detail in details)
            {
                // Clears vipcardno first, so rows with vipcardid 0 or an unknown card end up with
                // null rather than a leftover value.
                detail["vipcardno"] = null;
                if (detail.GetValue<int>("vipcardid") == 0) continue;
                // Looks up the card number for the row's card id. If no card row is found, the
                // cleared null stays.
                IHashObject vipcardInfo = _dbHelper.SelectFirstRow(string.Format("select cardno from vipcards where cardid={0}", detail.GetValue<int>("vipcardid")));
                if (vipcardInfo != null) detail["vipcardno"] = vipcardInfo.GetValue<string>("cardno");
            }

            return 0;
        }

        /// <summary>
        /// 获取单据结算明细信息
        /// </summary>
        public override int LoadBillDetail_Atype(int VchCode, IHashObject Bill, IHashObject objSetValue)
        {
            string strSql;
            // An explicit "table" setting wins. Otherwise drafts in states 2 and 4 read from dlya
            // and every other state reads from bakdly.
            string tableName = SaveBillDetail_GetValue<string>("table", objSetValue, null, "");

            if (string.IsNullOrEmpty(tableName))
                tableName = (Bill["draft"].ToString() == "2" || Bill["draft"].ToString() == "4") ? "dlya" : "bakdly";

            // Stored amounts are shown as-is (sign 1), except in draft states 2 and 4, where the
            // voucher's calc sign is negated and applied to cash, bank, ticket and advance amounts
            // below.
            int calcSign = 1;
            if (Bill["draft"].ToString() == "2" || Bill["draft"].ToString() == "4")
            {
                calcSign = VchServiceUtils_Data.GetCalcSign(Bill["vchtype"].ToString(), Convert.ToInt32(Bill["draft"]), Bill["redword"].ToString(), "") * -1;
            }

            strSql = "";
            // Each settlement row brings its branch, amount, account id and name, usedtype, and
            // the card's number and holder through subqueries on vipcards. The account is joined
            // on both typeid and branchid, so a row whose account is missing in that branch keeps
            // a null name.
            strSql = strSql + "select b.branchid,b.total, a.typeid, a.fullname, b.usedtype, ";
            strSql = strSql + "vipcardid,(select cardno from vipcards where cardid=b.vipcardid) as vipcardno, ";
            strSql = strSql + "(select holdername from vipcards where cardid=b.vipcardid) as holdername ";
            strSql = strSql + "from " + tableName + " b left join atype a on a.typeid=b.atypeid and a.branchid=b.branchid ";
            strSql = strSql + "where vchcode= " + VchCode.ToString() + " ";
            // For draft bills only rows with an empty ptypeid are kept, which leaves out goods
            // lines stored in the same table.
            if (VchServiceUtils_Data.CheckIsDraft(Convert.ToInt32(Bill["draft"]))) strSql = strSql + "And len(ptypeid)=0 ";
            // Ordering by dlyorder keeps the rows, and so the branch groups in the summary text,
            // in insertion order.
            strSql = strSql + "Order by dlyorder";

            IHashObjectList atypeAll;
            try
            {
                atypeAll = _dbHelper.Select(strSql);
            }
            catch
            {
                // A failed query returns -1 and leaves the bill's settlement fields unchanged.
                return -1;
            }

            bool isMutilBranch = false;
            string branchid_temp = ""; //记录当前分支机构
            string fullname_List = "";
            //集合 客户储值卡消费集合
            IHashObjectList vipCardInfo_List = new HashObjectList();
            decimal total_List = 0;

            string strTypeid;
            foreach (IHashObject atype in atypeAll)
            {
                // A branch id different from the previous row's marks the bill as multi-branch and
                // inserts a heading. For example, rows from branches A, A, B give two A lines, the
                // "收货机构" heading, then the B line; "发货机构" is later put in front of everything.
                if (!String.IsNullOrEmpty(branchid_temp) && branchid_temp != atype.GetValue<string>("branchid", ""))
                {
                    isMutilBranch = true;
                    fullname_List += "\r\n收货机构：\r\n";
                }
                branchid_temp = atype.GetValue<string>("branchid", "");

                strTypeid = atype["typeid"].ToString();
                // Every row goes into the text summary, whatever its usedtype, with its amount
                // rounded to the configured total decimals, e.g. "    现金：120.50".
                fullname_List = fullname_List + "    " + atype["fullname"].ToString() + "：" + Math.Round(Convert.ToDecimal(atype["total"]), AppUtils.ConfigNum.Pub_Total).ToString() + "\r\n";

                IList accountsubject = _Service.Context["InfoMenuField"] as IList;
                // Only rows with usedtype "2" fill the footer amount fields, and only when the
                // menu list exists and is not empty.
                if (accountsubject == null || accountsubject.Count == 0
                    || atype.GetValue<string>("usedtype") != "2") continue;

                // A row counts as cash when the menu has a Cash control and the account id starts
                // with the cash prefix. The length test keeps Substring from throwing on short
                // ids. If several rows match, the last one wins.
                if (VchServiceUtils_Data.GetListIndex(accountsubject, "name", "Cash") >= 0
                    && strTypeid.Length >= VchServiceUtils_BillAtypeId.DF_Cash.Length
                    && strTypeid.Substring(0, VchServiceUtils_BillAtypeId.DF_Cash.Length) == VchServiceUtils_BillAtypeId.DF_Cash)
                {
                    Bill["cashatypeid"] = strTypeid;
                    Bill["cashafullname"] = atype["fullname"];
                    Bill["cashtotal"] = Convert.ToDecimal(atype["total"]) * calcSign;
                }

                // Since && binds before ||, a row goes to the bank fields when the menu has Bank
                // or BankTotal and either its id starts with the bank prefix, or the menu lacks
                // Cash and its id starts with the cash prefix. With no Cash control, cash rows are
                // therefore shown as bank.
                if ((VchServiceUtils_Data.GetListIndex(accountsubject, "name", "Bank") >= 0
                    || VchServiceUtils_Data.GetListIndex(accountsubject, "name", "BankTotal") >= 0)
                    && (strTypeid.Length >= VchServiceUtils_BillAtypeId.DF_Bank.Length
                    && strTypeid.Substring(0, VchServiceUtils_BillAtypeId.DF_Bank.Length) == VchServiceUtils_BillAtypeId.DF_Bank
                    || VchServiceUtils_Data.GetListIndex(accountsubject, "name", "Cash") < 0
                    && strTypeid.Length >= VchServiceUtils_BillAtypeId.DF_Cash.Length
                    && strTypeid.Substring(0, VchServiceUtils_BillAtypeId.DF_Cash.Length) == VchServiceUtils_BillAtypeId.DF_Cash))
                {
                    Bill["bankatypeid"] = strTypeid;
                    Bill["bankafullname"] = atype["fullname"];

                    Bill["banktotal"] = Convert.ToDecimal(atype["total"]) * calcSign;
                }

                if (VchServiceUtils_Data.GetListIndex(accountsubject, "name", "Ticket") >= 0
                    && strTypeid == VchServiceUtils_BillAtypeId.DF_Ticket)
                    Bill["ticket"] = Convert.ToDecimal(atype["total"]) * calcSign;

                // Advance rows match either the advance-paid or the advance-received account id,
                // so one field serves both directions.
                if (VchServiceUtils_Data.GetListIndex(accountsubject, "name", "YUTotal") >= 0
                    && (strTypeid == VchServiceUtils_BillAtypeId.DF_YUFU || strTypeid == VchServiceUtils_BillAtypeId.DF_YUSHOU))
                {
                    decimal yutotal = Convert.ToDecimal(atype["total"]) * calcSign;
                    // In draft states calcSign has already been applied once. Multiplying by
                    // -calcSign as well (calcSign squared is 1) gives the stored amount negated,
                    // whatever calcSign is; for example stored 50 gives -50.
                    if (Bill.GetValue<int>("draft") == 2 || Bill.GetValue<int>("draft") == 4)
                        yutotal = yutotal * (calcSign * -1);
                    Bill["yutotal"] = yutotal;
                }

                // Card rows are collected only when the bill itself has a non-empty vipcardid. The
                // stored amount is used without calcSign, except that in draft states 2 and 4 it
                // is multiplied by -calcSign.
                if (strTypeid == VchServiceUtils_BillAtypeId.DF_VIPSAVING
                    && !String.IsNullOrEmpty(Bill.GetValue<string>("vipcardid")))
                {
                    decimal vipcardtotal = atype.GetValue<decimal>("total");
                    if (Bill.GetValue<int>("draft") == 2 || Bill.GetValue<int>("draft") == 4)
                        vipcardtotal = vipcardtotal * (calcSign * -1);
                    //不能取最后一笔
                    vipCardInfo_List.Add(new HashObject(
                        new string[] { "cardid", "cardno", "holdername", "total" },
                        new object[] { atype.GetValue<int>("vipcardid"), atype.GetValue<string>("vipcardno"), atype.GetValue<string>("holdername"), vipcardtotal }));
                    // Each card row is kept as a separate entry, and the running total adds them
                    // up. For example, rows of 30 and 20 give two entries and a total of 50.
                    total_List += vipcardtotal;
                }
            }

            if (isMutilBranch) fullname_List = "发货机构：\r\n" + fullname_List;

            // The summary text, the card list and the card total replace whatever the bill held,
            // including the empty list set by NewBill.
            Bill["accountsubject"] = fullname_List;
            Bill["storemoneycardpaylist"] = vipCardInfo_List;
            Bill["storemoneycardpaytotal"] = total_List;

            return 0;
        }

        /// <summary>
        /// Runs the base header checks, then validates every card in the payment list. A bill with
        /// no list, or a null list, skips the card checks.
        /// </summary>
        public override void SaveCheckBillIndex(IHashObject Bill)
        {
            base.SaveCheckBillIndex(Bill);

            if (!Bill.ContainsKey("storemoneycardpaylist")
                || Bill["storemoneycardpaylist"] == null)
                return;

            IList vipCardInfo_List = Bill.GetValue<IList>("storemoneycardpaylist");
            foreach (IHashObject vipCardInfo in vipCardInfo_List)
            {
                // isBack is "1" for a negative amount (a refund) and "0" otherwise.
                // isCheckFillLimit is "1" here, while the detail check below passes "0".
                IHashObject rtn = StoreMoneyCard_InputMoneyService.CheckVipCardInfo(new HashObject(
                    new string[] { "cardno", "bctypeid" ,"isBack","isCheckFillLimit"},
                    new object[] { vipCardInfo.GetValue<string>("cardno"),Bill.GetValue<string>("bctypeid"),vipCardInfo.GetValue<decimal>("total") >= 0 ? "0" : "1","1" }
                ));
                // A negative returndata raises the error with the message from the card service.
                VchServiceUtils.CheckError(rtn.GetValue<int>("returndata") < 0, rtn.GetValue<string>("returnmessage"));
            }
        }
        /// <summary>
        /// For each goods line, a blank card number resets vipcardid to 0. Otherwise the card is
        /// validated and vipcardid is replaced with the cardid from the returned vipinfo, so the
        /// saved id always comes from the card service.
        /// </summary>
        public override void SaveCheckBillDetail(IHashObject Bill)
        {
            base.SaveCheckBillDetail(Bill);
            IHashObject rtn;

            // Reads the fixed "details" key, not the griddatafield setting used when loading.
            foreach (HashObject detail in Bill["details"] as IList)
            {
                if (String.IsNullOrEmpty(detail.GetValue<string>("vipcardno"))) { detail["vipcardid"] = 0; continue; }

                rtn = StoreMoneyCard_InputMoneyService.CheckVipCardInfo(new HashObject(
                    new string[] { "cardno", "bctypeid", "isBack", "isCheckFillLimit" },
                    new object[] { detail.GetValue<string>("vipcardno"), Bill.GetValue<string>("bctypeid"), detail.GetValue<decimal>("total") >= 0 ? "0" : "1", "0" }
                ));
                VchServiceUtils.CheckError(rtn.GetValue<int>("returndata") < 0, rtn.GetValue<string>("returnmessage"));
                detail["vipcardid"] = rtn.GetValue<IHashObject>("vipinfo").GetValue<int>("cardid");
            }
        }

        /// <summary>
        /// 保存单据结算明细信息
        /// </summary>
        public override void SaveBillDetail_Atype(IHashObject Bill, IHashObject objSetValue)
        {
            // Collects one pending row per non-zero payment (cash, bank, advance, each card) and
            // then inserts them in that order. Zero amounts write nothing.
            string strSql = "";
            int result = 0;

            IList atypeAll = new HashObjectList();

            decimal cashTotal = Bill.GetValue<decimal>("cashtotal", 0);
            if (cashTotal != 0)
            {
                IHashObject atype = new HashObject();
                atype.Add("typeid", Bill.GetValue<string>("cashatypeid"));
                atype.Add("total", Bill.GetValue<decimal>("cashtotal"));
                atype.Add("msg", "现金");

                atypeAll.Add(atype);
            }
            decimal bankTotal = Bill.GetValue<decimal>("banktotal", 0);
            if (bankTotal != 0)
            {
                IHashObject atype = new HashObject();
                atype.Add("typeid", Bill.GetValue<string>("bankatypeid"));
                atype.Add("total", Bill.GetValue<decimal>("banktotal"));
                atype.Add("msg", "账户");

                atypeAll.Add(atype);
            }
            //预收账款
            string AtypeID = VchServiceUtils_VchSet.GetVch_YSYFAtype(_VchType);
            decimal YUtotal = Bill.GetValue<decimal>("yutotal", 0);
            if (!String.IsNullOrEmpty(AtypeID) && YUtotal != 0)
            {
                IHashObject atype = new HashObject();
                atype.Add("typeid", AtypeID);
                atype.Add("total", Bill.GetValue<decimal>("yutotal"));
                // The message label is chosen by the account id: "0000200888" gives the
                // advance-received text and any other id the advance-paid text. It is used only in
                // save error messages.
                atype.Add("msg", AtypeID == "0000200888" ? "预收账款" : "预付账款");

                atypeAll.Add(atype);
            }

            IList vipCardPaySaveList = Bill.GetValue<IList>("storemoneycardpaylist");
            if (vipCardPaySaveList != null && vipCardPaySaveList.Count > 0)
            {
                // Cards are checked again with the same arguments as in SaveCheckBillIndex. All of
                // these checks run before the insert loop, so they finish before any settlement
                // row is written.
                foreach (IHashObject vipCardPaySave in vipCardPaySaveList)
                {
                    IHashObject rtn = StoreMoneyCard_InputMoneyService.CheckVipCardInfo(new HashObject(
                        new string[] { "cardno", "bctypeid", "isBack", "isCheckFillLimit" },
                        new object[] { vipCardPaySave.GetValue<string>("cardno"), Bill.GetValue<string>("bctypeid"), vipCardPaySave.GetValue<decimal>("total") >= 0 ? "0" : "1", "1" }
                    ));
                    VchServiceUtils.CheckError(rtn.GetValue<int>("returndata") < 0, rtn.GetValue<string>("returnmessage"));

                    IHashObject atype = new HashObject();
                    atype.Add("typeid", VchServiceUtils_BillAtypeId.DF_VIPSAVING);
                    atype.Add("total", vipCardPaySave.GetValue<decimal>("total"));
                    // Only card rows carry a cardid; after insertion it is used to tag the new row
                    // with its card.
                    atype.Add("cardid", vipCardPaySave.GetValue<decimal>("cardid"));
                    atype.Add("msg", string.Format("储值卡卡号“{0}”支付信息，",vipCardPaySave.GetValue<string>("cardno")));

                    atypeAll.Add(atype);
                }
            }
            foreach (HashObject atype in atypeAll)
            {
                try
                {
                    // Only the bill keys, branch, customer, handler, warehouse, department,
                    // account, amount, date, usedtype (default 2) and voucher type vary per row.
                    // Goods fields such as quantity, prices, costs and discounts are passed as
                    // zero or empty.
                    _dbHelper.AddParameter("vchcode", Bill.GetValue<int>("vchcode"));
                    _dbHelper.AddParameter("branchid", SaveBillDetail_GetValue<string>("bctypeid", objSetValue, Bill, ""));
                    _dbHelper.AddParameter("atypeid", atype.GetValue<string>("typeid"));
                    _dbHelper.AddParameter("btypeid", SaveBillDetail_GetValue<string>("btypeid", objSetValue, Bill, ""));
                    _dbHelper.AddParameter("etypeid", SaveBillDetail_GetValue<string>("etypeid", objSetValue, Bill, ""));
                    _dbHelper.AddParameter("ktypeid", SaveBillDetail_GetValue<string>("ktypeid", objSetValue, Bill, ""));
                    _dbHelper.AddParameter("ktypeid2", "");
                    _dbHelper.AddParameter("ptypeid", "");
                    _dbHelper.AddParameter("qty", 0);
                    _dbHelper.AddParameter("discount", 0);
                    _dbHelper.AddParameter("discountprice", 0);
                    _dbHelper.AddParameter("costtotal", 0);
                    _dbHelper.AddParameter("costprice", 0);
                    _dbHelper.AddParameter("blockno", "");
                    _dbHelper.AddParameter("goodsno", "");
                    _dbHelper.AddParameter("price", 0);
                    _dbHelper.AddParameter("total", atype.GetValue<decimal>("total"));
                    _dbHelper.AddParameter("prodate", "");
                    _dbHelper.AddParameter("taxprice", 0);
                    _dbHelper.AddParameter("taxtotal", 0);
                    _dbHelper.AddParameter("comment", "");
                    _dbHelper.AddParameter("date", Bill.GetValue<string>("date"));
                    _dbHelper.AddParameter("usedtype", SaveBillDetail_GetValue<int>("usedtype", objSetValue, Bill, 2));
                    _dbHelper.AddParameter("period", 1);
                    _dbHelper.AddParameter("tax_total", 0);
                    _dbHelper.AddParameter("tax", 0);
                    _dbHelper.AddParameter("discounttotal", 0);
                    _dbHelper.AddParameter("ncostmode", 0);
                    _dbHelper.AddParameter("vchtype", Bill.GetValue<string>("vchtype"));
                    _dbHelper.AddParameter("unit", 0);
                    _dbHelper.AddParameter("nordercode", 0);
                    _dbHelper.AddParameter("norderdlycode", 0);
                    _dbHelper.AddParameter("deptid", Bill.GetValue<string>("dtypeid"));
                    _dbHelper.AddParameter("colorid", 0);
                    _dbHelper.AddParameter("vipdiscount", 0);
                    _dbHelper.AddParameter("convert", 0);
                    _dbHelper.AddParameter("roworder", 0);
                    _dbHelper.AddParameter("bargaintotal", 0);
                    _dbHelper.AddParameter("ifsupply", 0);
                    _dbHelper.AddParameter("marketdiscount", 0);
                    _dbHelper.AddParameter("marketdiscount1", 0);
                    _dbHelper.AddParameter("salemoney", 0);
                    _dbHelper.AddParameter("opid", 0);

                    // The procedure's return value is taken as the dlyorder of the row it just
                    // inserted.
                    result = _dbHelper.ExecuteReturnValueProcedure("FZInsertBakDly");
                    if (atype.GetValue<int>("cardid") > 0)
                    {
                        // The card id is written onto that row afterwards, which is how
                        // LoadBillDetail_Atype later finds the card number and holder name.
                        strSql = string.Format("Update bakdly set vipcardid={0} Where dlyorder={1} ",atype.GetValue<int>("cardid"),result);
                        _dbHelper.ExecuteScalerSQL(strSql);
                    }

                }
                catch (Exception e)
                {
                    // Any failure while inserting a row is reported with that row's message in the
                    // error text, which names the payment that failed.
                    VchServiceUtils.CheckSystemExceptionError(true, e,
                    "单据{0}保存错误！", atype["msg"].ToString());
                }
            }
        }

    }
}
