/*
 * Defines a goods-bill voucher service whose type code is passed in at construction, built on
 * GoodsBillServiceBase hooks. InitializeHead and InitializeMenu store control definitions in
 * _Service.Context under InfoHeadField and InfoMenuField. LoadBillDetail_Atype reads InfoMenuField
 * to decide which payment fields to fill, so the menu must be initialised before loading or no
 * payment fields are set. Posting first runs the check methods to validate stored-value cards and
 * exchange permissions. SaveBillDetail_Atype then turns the bill's cash, bank, advance and card
 * amounts into rows written by the FZInsertBakDly procedure.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.vch.Retail;

namespace CarpaServer.vch
{
    /// <summary>
    /// Overrides the base voucher hooks for head and menu layout, new-bill defaults, loading,
    /// pre-posting checks and saving of account rows; every other step is left to
    /// GoodsBillServiceBase.
    /// </summary>
    public class GoodsBillService_45 : GoodsBillServiceBase
    {
        /// <summary>
        /// Passes the page service and voucher type straight to the base class; this type is later
        /// converted to an integer for the head setup.
        /// </summary>
        public GoodsBillService_45(PageService pgService, string strVchType)
            : base(pgService, strVchType)
        {

        }

        /// <summary>
        /// 初始化单头控件信息
        /// </summary>
        protected override void InitializeHead()
        {
            // Each HashObject describes one head control, and the list keeps their display order
            // until it is stored under InfoHeadField at the end.
            IHashObjectList headList = new HashObjectList();
            IHashObject obj;

            //机构
            obj = new HashObject();
            obj["name"] = "BCtype";       //单头控件名称
            obj["datafield"] = "bctypeid";     //对应的数据库列名
            obj["displayfield"] = "bcfullname";     //界面控件显示内容（可选，同name）对应的数据库列名

            obj["label"] = "机　　构：";               //控件前用于显示的文字
            // The tag is a pipe-separated list of KEY=VALUE pairs; SELECTTYPE switches between two
            // values on IsJmOperator, and CLEARCONTROL names the controls that hang off this one.
            obj["tag"] = "SELECTTYPE=" + (AppUtils.UserInfo.IsJmOperator ? "16" : "19") + "|"
                + "CLEARCONTROL=" + "Ktype,Btype,Etype,Dtype,Cash,Bank";               //控件自定义属性
            // Only non-Jm operators get the extra where clause restricting the lookup to
            // selfhelp=0.
            if (!AppUtils.UserInfo.IsJmOperator)
                obj["sqlforwhere"] = " And selfhelp=0 ";

            obj["mustinput"] = "1";                                            //是否必须输入
            // The field is read-only only for a Jm operator, and only when the branch data field
            // configured for this voucher type is exactly "bctypeid"; _VchType must parse as an
            // integer or Convert.ToInt32 throws.
            obj["isreadonly"] = AppUtils.UserInfo.IsJmOperator
                && VchServiceUtils_VchSet.GetJmBill_BranchDataFeild(System.Convert.ToInt32(_VchType)) == obj["datafield"].ToString();

            headList.Add(obj);

            //经手人
            obj = new HashObject();
            obj["name"] = "Etype";
            obj["datafield"] = "etypeid";
            obj["displayfield"] = "efullname";

            obj["label"] = "经手　人：";
            // PARENTCONTROL ties the handler lookup to the chosen BCtype, and ISMUSTPARENT=1 marks
            // that parent as required.
            obj["tag"] = "PARENTCONTROL=" + "BCtype"
                + "|ISMUSTPARENT=" + "1";

            obj["mustinput"] = "1";

            headList.Add(obj);

            //部门
            obj = new HashObject();
            obj["name"] = "Dtype";
            obj["datafield"] = "dtypeid";
            obj["displayfield"] = "dfullname";

            obj["label"] = "部　　门：";
            obj["tag"] = "PARENTCONTROL=" + "BCtype"
                + "|ISMUSTPARENT=" + "1";

            // Unlike the other head fields, the department may be left empty.
            obj["mustinput"] = "0";

            headList.Add(obj);

            //往来单位
            obj = new HashObject();
            obj["name"] = "Btype";
            obj["datafield"] = "btypeid";
            obj["displayfield"] = "bfullname";

            obj["label"] = "客　　户：";
            obj["tag"] = "SELECTTYPE=" + "34"
                + "|PARENTCONTROL=" + "BCtype"
                + "|ISMUSTPARENT=" + "1";

            // Each entry pairs a parentcontrolid with a selecttype, one for "00004" and one for
            // "default"; the list replaces the single SELECTTYPE in the tag depending on the
            // parent value.
            IList changeList = new List<IHashObject>();

            changeList.Add(new HashObject(new string[] { "parentcontrolid", "selecttype" }, new object[] { "00004", "32" }));
            changeList.Add(new HashObject(new string[] { "parentcontrolid", "selecttype" }, new object[] { "default", "2" }));

            obj["changesetbyparentcontrolid"] = changeList;

            obj["mustinput"] = "1";

            headList.Add(obj);

            //仓库
            obj = new HashObject();
            obj["name"] = "Ktype";
            obj["datafield"] = "ktypeid";
            obj["displayfield"] = "kfullname";

            obj["label"] = "收货仓库：";
            obj["tag"] = "PARENTCONTROL=" + "BCtype"
                + "|ISMUSTPARENT=" + "1";

            obj["mustinput"] = "1";

            headList.Add(obj);

            // This control has no displayfield and binds directly to the opid column.
            obj = new HashObject();
            obj["name"] = "BarterType";
            obj["label"] = "退货类型：";
            obj["datafield"] = "opid";
            obj["mustinput"] = "1";
            headList.Add(obj);

            // Stored in the shared context so the page layer can read the head definitions.
            _Service.Context["InfoHeadField"] = headList;
        }

        protected override void InitializeMenu()
        {
            // Holds the menu controls in order; LoadBillDetail_Atype looks entries up here by
            // their "name" value to decide which payment fields to fill.
            IHashObjectList menuList = new HashObjectList();
            IHashObject obj;

            //优惠活动设置
            obj = new HashObject();
            obj["name"] = "Preferential";
            menuList.Add(obj);

            //现金付款
            obj = new HashObject();
            obj["name"] = "Cash";
            obj["datafield"] = "cashatypeid";
            obj["displayfield"] = "cashafullname";
            obj["tag"] = "PARENTCONTROL=" + "BCtype"
                + "|ISMUSTPARENT=" + "1";
            menuList.Add(obj);

            //现金付款金额
            obj = new HashObject();
            obj["name"] = "CashTotal";
            // minvalue 0 keeps the entered cash amount from going below zero.
            obj["minvalue"] = 0;
            menuList.Add(obj);

            //支票付款
            obj = new HashObject();
            obj["name"] = "Bank";
            obj["datafield"] = "bankatypeid";
            obj["displayfield"] = "bankafullname";
            obj["tag"] = "PARENTCONTROL=" + "BCtype"
                + "|ISMUSTPARENT=" + "1";
            menuList.Add(obj);

            //支票付款金额
            obj = new HashObject();
            obj["name"] = "BankTotal";
            obj["minvalue"] = 0;
            menuList.Add(obj);

            //储值卡支付
            obj = new HashObject();
            // Has no data field of its own; card payments live in the bill's
            // storemoneycardpaylist.
            obj["name"] = "StoreMoneyCard";
            menuList.Add(obj);

            //预收/预付账款
            obj = new HashObject();
            obj["name"] = "YUTotal";
            obj["label"] = "预收账款：";
            obj["minvalue"] = 0;
            menuList.Add(obj);

            _Service.Context["InfoMenuField"] = menuList;
        }

        /// <summary>
        /// 根据初始化单头数据创建新单据个性化初始化内容
        /// </summary>
        /// <returns></returns>
        public override IHashObject NewBill()
        {
            // The base bill is built first, and then only the fields specific to this voucher are
            // added.
            IHashObject Bill = base.NewBill();

            Bill["bartertype"] = 0;
            // An empty list rather than null, so later code that reads the card list always finds
            // one on a new bill.
            Bill["storemoneycardpaylist"] = new HashObjectList();           //储值卡付款信息

            return Bill;
        }

        /// <summary>
        /// 根据留存标识装载单据头数据
        /// </summary>
        /// <param name="VchCode"></param>
        /// <returns></returns>
        public override int LoadBillIndex(int VchCode, IHashObject Bill)
        {
            // A negative base result is returned unchanged and the bill is left as the base left
            // it.
            int Return = base.LoadBillIndex(VchCode, Bill);
            if (Return < 0)
                return Return;

            // recivetotal starts as a copy of total.
            Bill["recivetotal"] = Bill["total"];

            return 0;
        }

        /// <summary>
        /// 装载单据主表并组装附加入的数据
        /// </summary>
        /// <param name="VchCode"></param>
        /// <returns></returns>
        public override int LoadBillDetail_Ex(int VchCode, IHashObject Bill, IHashObject objSetValue)
        {
            int Return = base.LoadBillDetail_Ex(VchCode, Bill, objSetValue);
            if (Return < 0)
                return Return;

            // The detail grid key comes from objSetValue's "griddatafield", defaulting to
            // "details", and the list is expected under that key.
            IHashObjectList list = Bill[SaveBillDetail_GetValue<string>("griddatafield", objSetValue, null, "details")] as IHashObjectList;

            foreach (IHashObject row in list)
            {
                // Cleared first, so rows with no card id, or whose card id is not found in
                // vipcards, end with a null card number.
                row["vipcardno"] = null;

                if (row.GetValue<int>("vipcardid") == 0)
                    continue;

                // One lookup query runs per detail row that carries a non-zero vipcardid.
                IHashObject objRow = _dbHelper.SelectFirstRow(string.Format("select cardno from vipcards where cardid={0}", row.GetValue<int>("vipcardid")));

                if (objRow != null)
                    row["vipcardno"] = objRow.GetValue<string>("cardno");
            }

            return 0;
        }

        /// <summary>
        /// 装载单据辅助表
        /// </summary>
        /// <param name="VchCode"></param>
        /// <param name="objSetValue"></param>
        /// <returns></returns>
        public override int LoadBillDetail_Atype(int VchCode, IHashObject Bill, IHashObject objSetValue)
        {
            #region 装载辅助表
            // The table name can be forced through objSetValue; otherwise draft values 2 and 4
            // read from dlya and all others from bakdly.
            string strTable = SaveBillDetail_GetValue<string>("table", objSetValue, null, "");

            if (string.IsNullOrEmpty(strTable))
                strTable = (((Bill["draft"].ToString() == "2") || (Bill["draft"].ToString() == "4"))
                    ? "dlya" : "bakdly");

            // preSign stays 1 except for draft 2 or 4, where it is the negated calc sign; for
            // example, a calc sign of 1 gives preSign -1, which turns a stored total of 30 into
            // -30.
            int preSign = 1;

            if ((Bill["draft"].ToString() == "2") || (Bill["draft"].ToString() == "4"))
                preSign = VchServiceUtils_Data.GetCalcSign(Bill["vchtype"].ToString(), System.Convert.ToInt32(Bill["draft"]), Bill["redword"].ToString(), "") * -1;

            string strSQL = "";

            // Besides the account name and amount, the query returns the row's branch, usedtype
            // and card id, plus the card number from a subquery; the left join keeps rows with no
            // matching atype.
            strSQL +=
                 "select b.branchid,b.total, a.typeid, a.fullname, b.usedtype, "
                 + "vipcardid,(select cardno from vipcards where cardid=b.vipcardid) as vipcardno ";
            strSQL +=
                 "from " + strTable + " b left join atype a on a.typeid=b.atypeid and a.branchid=b.branchid "
                 + "where vchcode= " + VchCode.ToString() + " ";
            // For drafts, only rows with an empty ptypeid are taken, which leaves out goods rows
            // sharing the table.
            if (VchServiceUtils_Data.CheckIsDraft(System.Convert.ToInt32(Bill["draft"])))
                strSQL += "And len(ptypeid)=0 ";
            strSQL += "Order by dlyorder";

            IHashObjectList itemList;
            // Any query failure returns -1 and leaves the bill untouched.
            try
            {
                itemList = _dbHelper.Select(strSQL);
            }
            catch
            {
                return -1;
            }

            bool isMultiBranch = false;
            string itemBranchID = "";
            IHashObjectList storeMoneyCardPayList = new HashObjectList();
            decimal storeMoneyCardPayTotal = 0;
            string typeId = "";
            string accountSubject = "";
            // Set by InitializeMenu; if it is null or empty, the text summary is still built but
            // no payment fields are filled.
            IList infoMenuList = (IList)_Service.Context["InfoMenuField"];

            foreach (IHashObject row in itemList)
            {
                // A heading line is inserted whenever the branch differs from the previous row's
                // branch; for branches A, A, B it appears once, just before B's line.
                if ((!string.IsNullOrEmpty(itemBranchID))
                    && itemBranchID != row.GetValue<string>("branchid", ""))
                {
                    isMultiBranch = true;
                    accountSubject += "\r\n收货机构：\r\n";        //记账科目内容
                }

                itemBranchID = row.GetValue<string>("branchid", "");

                typeId = row["typeid"].ToString();
                // Each row adds an indented "name：amount" line, with the amount rounded to
                // Pub_Total decimals; for example, 12.346 with two decimals gives "12.35".
                accountSubject += "    " + row["fullname"].ToString()
                    + "：" + Math.Round(System.Convert.ToDecimal(row["total"]), AppUtils.ConfigNum.Pub_Total).ToString() + "\r\n";

                #region 设置表头支付方式
                if (infoMenuList == null || infoMenuList.Count == 0)
                    continue;

                // Only rows with usedtype "2" can set payment fields; this matches the default
                // usedtype that SaveBillDetail_Atype writes.
                if (row.GetValue<string>("usedtype") != "2")
                    continue;

                if (VchServiceUtils_Data.GetListIndex(infoMenuList
                    , "name", "Cash") >= 0)
                {
                    // A row counts as cash when its typeid starts with DF_Cash; the length check
                    // keeps Substring from throwing on shorter ids.
                    if (typeId.Length >= VchServiceUtils_BillAtypeId.DF_Cash.Length
                            && typeId.Substring(0, VchServiceUtils_BillAtypeId.DF_Cash.Length) == VchServiceUtils_BillAtypeId.DF_Cash)//现金
                    {
                        Bill["cashatypeid"] = typeId;
                        Bill["cashafullname"] = row["fullname"];
                        Bill["cashtotal"] = Convert.ToDecimal(row["total"]) * preSign;
                    }
                }

                if ((VchServiceUtils_Data.GetListIndex(infoMenuList, "name", "Bank") >= 0)
                    || (VchServiceUtils_Data.GetListIndex(infoMenuList, "name", "BankTotal") >= 0))
                {
                    // Bank fields take rows with the DF_Bank prefix, and also cash-prefixed rows
                    // when the menu has no Cash entry; if several rows match, the last one wins.
                    if ((typeId.Length >= VchServiceUtils_BillAtypeId.DF_Bank.Length
                            && typeId.Substring(0, VchServiceUtils_BillAtypeId.DF_Bank.Length) == VchServiceUtils_BillAtypeId.DF_Bank)
                        || (VchServiceUtils_Data.GetListIndex(infoMenuList, "name", "Cash") < 0
                            && typeId.Length >= VchServiceUtils_BillAtypeId.DF_Cash.Length
                            && typeId.Substring(0, VchServiceUtils_BillAtypeId.DF_Cash.Length) == VchServiceUtils_BillAtypeId.DF_Cash))    //支票
                    {
                        Bill["bankatypeid"] = typeId;
                        Bill["bankafullname"] = row["fullname"];
                        Bill["banktotal"] = Convert.ToDecimal(row["total"]) * preSign;
                    }
                }

                if (VchServiceUtils_Data.GetListIndex(infoMenuList, "name", "Ticket") >= 0
                        && typeId == VchServiceUtils_BillAtypeId.DF_Ticket)
                {
                    // The menu built in InitializeMenu has no Ticket entry, so with that menu this
                    // branch never sets a value.
                    Bill["ticket"] = Convert.ToDecimal(row["total"]) * preSign;
                }

                if (VchServiceUtils_Data.GetListIndex(infoMenuList, "name", "YUTotal") >= 0
                        && (typeId == VchServiceUtils_BillAtypeId.DF_YUFU || typeId == VchServiceUtils_BillAtypeId.DF_YUSHOU))//预付
                {
                    // For draft 2 or 4 the amount is multiplied by preSign and then flipped again;
                    // for example, with a calc sign of 1, preSign is -1 and 50 becomes -50 and
                    // then 50, so the net factor is the calc sign itself.
                    decimal total = Convert.ToDecimal(row["total"]) * preSign;

                    if (Bill.GetValue<int>("draft") == 2
                            || Bill.GetValue<int>("draft") == 4)
                        total *= -1;

                    Bill["yutotal"] = total;
                }

                // Card payment rows are collected only when the bill itself has a non-empty
                // vipcardid.
                if (typeId == VchServiceUtils_BillAtypeId.DF_VIPSAVING
                    && (!string.IsNullOrEmpty(Bill.GetValue<string>("vipcardid"))))
                {
                    // Starts from the raw row total; for draft 2 or 4, multiplying by preSign * -1
                    // applies the calc sign once, and other drafts keep the stored sign.
                    decimal cardTotal = row.GetValue<decimal>("total");

                    if (Bill.GetValue<int>("draft") == 2
                        || Bill.GetValue<int>("draft") == 4)
                        cardTotal *= preSign * -1;

                    // Each entry keeps the card id, card number and signed amount, in the same
                    // shape that SaveCheckBillIndex and SaveBillDetail_Atype read back.
                    storeMoneyCardPayList.Add(
                        new HashObject(
                            new string[] { "cardid", "cardno", "total" },
                            new object[] { row.GetValue<int>("vipcardid"), row.GetValue<string>("vipcardno"), cardTotal }));

                    storeMoneyCardPayTotal += cardTotal;
                }

                #endregion
            }

            // The top heading is added only when more than one branch appeared.
            if (isMultiBranch)
                accountSubject = "发货机构：\r\n" + accountSubject;

            Bill["accountsubject"] = accountSubject;

            // Replaces any card list set by NewBill with the rows just read, which may be empty.
            Bill["storemoneycardpaylist"] = storeMoneyCardPayList;
            Bill["storemoneycardpaytotal"] = storeMoneyCardPayTotal;
            #endregion

            return 0;
        }

        /// <summary>
        /// 过账前检查单据标题数据
        /// </summary>
        /// <param name="Bill"></param>
        public override void SaveCheckBillIndex(IHashObject Bill)
        {
            base.SaveCheckBillIndex(Bill);

            // A bill without a card list, or with a null one, skips the card checks.
            if (!Bill.ContainsKey("storemoneycardpaylist")
                || Bill["storemoneycardpaylist"] == null)
                return;

            IList list = Bill.GetValue<System.Collections.IList>("storemoneycardpaylist");

            foreach (IHashObject item in list)
            {
                // Each card is checked against the bill's branch; isBack is "1" for amounts of
                // zero or more, and the fill limit is checked ("1"). A negative returndata is
                // passed to CheckError together with the service's message.
                IHashObject Return = StoreMoneyCard_InputMoneyService.CheckVipCardInfo(
                        new HashObject(
                            new string[] { "cardno", "bctypeid", "isBack", "isCheckFillLimit" },
                            new object[] { item.GetValue<string>("cardno"), Bill.GetValue<string>("bctypeid"), item.GetValue<decimal>("total") >= 0 ? "1" : "0", "1" }
                        )
                    );

                VchServiceUtils.CheckError((Return.GetValue<int>("returndata") < 0), Return.GetValue<string>("returnmessage"));
            }
        }

        /// <summary>
        /// 过账前检查明细表数据
        /// </summary>
        /// <param name="Bill"></param>
        public override void SaveCheckBillDetail(IHashObject Bill)
        {
            base.SaveCheckBillDetail(Bill);

            // 遍历检查过账单里的货品，检查是否有会员卡信息，以及检查商品允许换货数量
            int index = 0;   // 第index行商品
            // Walks the goods rows under "details"; each row is cast to HashObject.
            foreach (HashObject row in (IList)Bill["details"])
            {
                // A row with a card number is validated with the fill-limit check off ("0"), and
                // its vipcardid is replaced by the cardid from the returned vipinfo; rows without
                // a number get 0, so saving sees a clean id.
                if (!string.IsNullOrEmpty(row.GetValue<string>("vipcardno")))
                {
                    IHashObject returnValue =
                        StoreMoneyCard_InputMoneyService.CheckVipCardInfo(
                            new HashObject(
                                new string[] { "cardno", "bctypeid", "isBack", "isCheckFillLimit" },
                                new object[] { row.GetValue<string>("vipcardno"), Bill.GetValue<string>("bctypeid"), row.GetValue<decimal>("total") >= 0 ? "1" : "0", "0" }
                            )
                        );

                    VchServiceUtils.CheckError(returnValue.GetValue<int>("returndata") < 0, returnValue.GetValue<string>("returnmessage"));
                    row["vipcardid"] = returnValue.GetValue<IHashObject>("vipinfo").GetValue<int>("cardid");
                }
                else
                    row["vipcardid"] = 0;

                //遍历检查过账单里的货品，检查是否有换货数量设置(注：所取颜色在颜色表中存在，不然会返回0，不受影响)

                if (Convert.ToInt32(AppUtils.CheckSysCon(110,0)) == 1)     // 110-连锁系统 3.7_5 连锁总部配置管理/业务配置/换货管理控制/ 换货控制与往来单位无关  0：不启用 1：启用
                {
                    // Rows with an empty typeid are left out of the exchange check.
                    if (string.IsNullOrEmpty((string)row["typeid"]))
                    {
                        continue;
                    }

                        // The colour list is read from the key DF_ColorQty, and the procedure is
                        // called once for each colour, with the row's btypeid, typeid and that
                        // colour's colorid.
                        IList ColorList = (IList)row[VchServiceUtils_CSDataField.DF_ColorQty];    // 颜色码信息
                        int i = 0;
                        for (i = 0; i < ColorList.Count; i++)
                        {
                            // 是否有不允许换货的货品： 0：无限制可以换货 1：不允许换货 2：已经补处理过
                            int exitsExchange = _dbHelper.ExecuteReturnValueProcedure("FZCheckBillExchange", new object[] { row.GetValue<string>("btypeid"), row.GetValue<string>("typeid"), ((IHashObject)ColorList[i]).GetValue<int>("colorid") });
                            if (exitsExchange == 1)         // 该商品在往来单位上设置不允许换货
                            {
                                // The message shows index plus one as the line number.
                                VchServiceUtils.CheckError(true, "第" + (index + 1).ToString() + "行商品：" + row.GetValue<string>("fullname", "") + "已设置为不允许换货，不能过帐");
                            }
                            else if (exitsExchange == 2)    // 该商品在往来单位上设置不允许换货，并且已经补过该货了
                            {
                                VchServiceUtils.CheckError(true, "第" + (index + 1).ToString() + "行商品：" + row.GetValue<string>("fullname", "") + "已经补过货，当前往来单位设置补货不允许换货，不能过帐");
                            }
                            // index rises once per colour checked; after the loop i equals
                            // ColorList.Count, so the decrement and increment that follow cancel
                            // out, and a row advances index by its colour count.
                            index++;
                        }
                        if (i == ColorList.Count)
                        {
                            index--;
                        }
                        index++;
                }
            }
        }

        /// <summary>
        /// 保存明细表
        /// </summary>
        /// <param name="Bill"></param>
        /// <param name="objSetValue"></param>
        public override void SaveBillDetail_Atype(IHashObject Bill, IHashObject objSetValue)
        {
            // Gathers every non-zero payment into savePayList and then inserts one account row per
            // entry; dlyOrder receives each new row's order value.
            string sqlStr = "";
            int dlyOrder = 0;

            IHashObjectList savePayList = new HashObjectList();
            IHashObject objpayRow = null;

            IHashObject retailType = RetailAtype_EditService.GetRetailAtype(Bill.GetValue<string>("bctypeid"));

            // Zero amounts produce no row, but negative amounts are kept.
            if (Bill.GetValue<decimal>("cashtotal", 0) != 0)
            {
                objpayRow = new HashObject();
                objpayRow.Add("typeid", Bill.GetValue<string>("cashatypeid"));
                objpayRow.Add("total", Bill.GetValue<decimal>("cashtotal"));
                objpayRow.Add("msg", "现金");
                savePayList.Add(objpayRow);
            }

            if (Bill.GetValue<decimal>("banktotal", 0) != 0)
            {
                objpayRow = new HashObject();
                objpayRow.Add("typeid", Bill.GetValue<string>("bankatypeid"));
                objpayRow.Add("total", Bill.GetValue<decimal>("banktotal"));
                objpayRow.Add("msg", "账户");
                savePayList.Add(objpayRow);
            }

            // The advance account id comes from the voucher settings for this voucher type; a row
            // is added only when that id is set and yutotal is non-zero.
            string tmpAtypeID = VchServiceUtils_VchSet.GetVch_YSYFAtype(_VchType);

            if (!string.IsNullOrEmpty(tmpAtypeID) && Bill.GetValue<decimal>("yutotal") != 0)
            {
                objpayRow = new HashObject();
                objpayRow.Add("typeid", tmpAtypeID);
                objpayRow.Add("total", Bill.GetValue<decimal>("yutotal"));
                // The label is picked by comparing the id with a fixed account id; labels are used
                // only in the save error message.
                objpayRow.Add("msg", tmpAtypeID == "0000200888" ? "预收账款" : "预付账款");
                savePayList.Add(objpayRow);
            }

            IList mStoreMoneyCardPayList = Bill.GetValue<IList>("storemoneycardpaylist");

            if (mStoreMoneyCardPayList != null && mStoreMoneyCardPayList.Count > 0)
            {
                foreach (IHashObject row in mStoreMoneyCardPayList)
                {
                    // Each card is validated again, with the same arguments as SaveCheckBillIndex,
                    // before its payment row is built.
                    IHashObject Return = StoreMoneyCard_InputMoneyService.CheckVipCardInfo(
                        new HashObject(
                            new string[] { "cardno", "bctypeid", "isBack", "isCheckFillLimit" },
                            new object[] { row.GetValue<string>("cardno"), Bill.GetValue<string>("bctypeid"), row.GetValue<decimal>("total") >= 0 ? "1" : "0", "1" }
                        )
                    );

                    VchServiceUtils.CheckError(Return.GetValue<int>("returndata") < 0, Return.GetValue<string>("returnmessage"));

                    objpayRow = new HashObject();
                    objpayRow.Add("typeid", VchServiceUtils_BillAtypeId.DF_VIPSAVING);
                    objpayRow.Add("total", row.GetValue<decimal>("total"));
                    // The card id is stored as a decimal here and read back as an int when the
                    // row's vipcardid is updated.
                    objpayRow.Add("cardid", row.GetValue<decimal>("cardid"));
                    objpayRow.Add("msg", string.Format("储值卡卡号“{0}”支付信息，", row.GetValue<string>("cardno")));
                    savePayList.Add(objpayRow);
                }
            }

            // Parameters are added afresh for each payment before the procedure call; goods fields
            // such as ptypeid, qty and prices are empty or zero because these rows carry only an
            // account and an amount.
            foreach (HashObject row in savePayList)
            {
                try
                {
                    _dbHelper.AddParameter("vchcode", Bill.GetValue<int>("vchcode"));
                    // Branch, handler, warehouse and customer come through
                    // SaveBillDetail_GetValue, which looks in objSetValue and the bill, with "" as
                    // the default.
                    _dbHelper.AddParameter("branchid", SaveBillDetail_GetValue<string>("bctypeid", objSetValue, Bill, ""));
                    _dbHelper.AddParameter("atypeid", row.GetValue<string>("typeid"));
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
                    _dbHelper.AddParameter("total", row.GetValue<decimal>("total"));
                    _dbHelper.AddParameter("prodate", "");
                    _dbHelper.AddParameter("taxprice", 0);
                    _dbHelper.AddParameter("taxtotal", 0);
                    _dbHelper.AddParameter("comment", "");
                    _dbHelper.AddParameter("date", Bill.GetValue<string>("date"));

                    // Defaults to 2, which is the usedtype that LoadBillDetail_Atype needs to map
                    // these rows back to payment fields.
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

                    // The procedure's return value is the dlyorder of the inserted row, which is
                    // used to attach the card id.
                    dlyOrder = _dbHelper.ExecuteReturnValueProcedure("FZInsertBakDly");

                    // Only stored-value card rows carry a cardid above 0, so only those rows get
                    // the vipcardid update.
                    if ((row.GetValue<int>("cardid")) > 0)
                    {
                        sqlStr = string.Format("Update bakdly set vipcardid={0} Where dlyorder={1} ", row.GetValue<int>("cardid"), dlyOrder);
                        _dbHelper.ExecuteScalerSQL(sqlStr);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception during one row's insert goes to CheckSystemExceptionError,
                    // with the row's msg label filling the {0} in the message.
                    VchServiceUtils.CheckSystemExceptionError(true, ex, "单据{0}保存错误！", row["msg"].ToString());
                }
            }
        }
    }
}
