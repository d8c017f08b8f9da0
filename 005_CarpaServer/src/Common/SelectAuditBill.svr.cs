/*
 * Prepares the audited-bill selection page. Initialize reads the bill type, currency, stype and
 * isini from the page parameters, builds a FillSelectAuditBillDataSource for today's date, and
 * fills Context with labels, party-picker settings and show flags. Most flags come from letter
 * codes in the bill style string returned by AppUtils.CheckBillInfo. Specific bill type numbers
 * and the user's BtypeAll setting then override some of those flags. SetMoneyType supplies the
 * currency list with a blank first entry.
 */
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Base;
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class SelectAuditBillService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string strBilltype = PageParams.GetValue<string>("billType");
            string strBTypeID = ""; //购货单位
            string strKTypeID = ""; //仓库
            string strKTypeID1 = ""; //仓库1（在此专用于调拨单入库仓库）
            string strETypeID = ""; //营业员
            string strBillCode = ""; //单据编号
            // A cid parameter wins over strCurrencyID when both are present.
            string strCurrencyID = PageParams.ContainsKey("cid") ? PageParams.GetValue<string>("cid") : PageParams.GetValue<string>("strCurrencyID");
            // An empty or absent stypeid falls back to the logged-in user's stype.
            string strStypeID = String.IsNullOrEmpty(PageParams.GetValue<string>("stypeid")) ? UserInfo.StypeID : PageParams.GetValue<string>("stypeid");
            Context["stypeid"] = strStypeID;
            Context["sfullname"] = AppUtils.GetBaseFullName("stype", strStypeID);
            string strOperatorID = UserInfo.UserID;
            // Convert.ToInt16 throws if billType is not numeric text; the returned style string
            // drives every substring test below.
            string strBillStyle = AppUtils.CheckBillInfo(Convert.ToInt16(strBilltype), 2, 4);

            int isini = 0;
            if (PageParams.ContainsKey("isini"))
            {
                isini = Convert.ToInt32(PageParams.GetValue<string>("isini", "0"));
            }

            // Both date bounds are today, matching the startDate and endDate placed in Context
            // below.
            Context["FillSelectAuditBillDs"] =
                new FillSelectAuditBillDataSource(strBilltype,
                    AppUtils.GetCruDate(), //开始日期
                    AppUtils.GetCruDate(), //结束日期
                    strBTypeID,
                    strKTypeID,
                    strKTypeID1,
                    strETypeID,
                    strBillCode,
                    strOperatorID,
                    strBillStyle,
                    strStypeID,
                    strCurrencyID,
                    isini
                );
            Context["userDeRowCount"] = UserInfo.UserDeRowCount;
            Context["startDate"] = AppUtils.GetCruDate(); //起始日期
            Context["endDate"] = AppUtils.GetCruDate(); //截止日期
            Context["billtype"] = strBilltype;
            Context["strBillStyle"] = strBillStyle;
            Context["btypeLx"] = 1;
            Context["btypename"] = "rtbtype";
            // Later checks overwrite earlier ones. For a style containing B1B2, the B1 test sets
            // rtjtype, the B2 test sets rtgtype, and the B1B2 test finally sets rtbtype with type
            // 3. A style with none of these keeps the defaults set just above.
            if (strBillStyle.IndexOf("B1") >= 0)
            {
                Context["btypeLx"] = 1;
                Context["btypename"] = "rtjtype";

            }
            if (strBillStyle.IndexOf("B2") >= 0)
            {
                Context["btypeLx"] = 2;
                Context["btypename"] = "rtgtype";
            }
            if (strBillStyle.IndexOf("B1B2") >= 0)
            {
                Context["btypeLx"] = 3;
                Context["btypename"] = "rtbtype";
            }
            // BtypeAll overrides whatever the bill style chose, so it must stay after the style
            // tests.
            if (UserConfig.BtypeAll)
            {
                Context["btypeLx"] = 3;
                Context["btypename"] = "rtbtype";
            }
            Context["totalqtyTitle"] = "合计数量";
            if (Convert.ToInt32(strBilltype) == 150 || Convert.ToInt32(strBilltype) == 148)
            {
                Context["totalqtyTitle"] = "合计数量或金额";
            }
            Context["ifShowStype"] = SysData.IfSType;
            Context["ifShowBtype"] = false;
            Context["ifShowKtype"] = false;
            Context["ifShowKtype1"] = false;
            Context["ifShowAtype"] = false;
            Context["ifShowPtype"] = false;
            Context["moneytype"] = SetMoneyType();
            // IndexOf matches the letter anywhere in the style, so codes such as B1 or B2 also
            // turn this flag on.
            if (strBillStyle.IndexOf("B") >= 0)
            {
                Context["ifShowBtype"] = true;
            }
            if (strBillStyle.IndexOf("K") >= 0)
            {
                Context["ifShowKtype"] = true;
            }
            Context["otherKParams"] = "";
            // Types 17, 21, 187 and 188 show the second warehouse and force the first one on, even
            // when the style has no K.
            if (AppUtils.ListContains("17,21,187,188", strBilltype)) //其它出库 调拨 费用支出
            {
                Context["ifShowKtype1"] = true;
                Context["ifShowKtype"] = true;
                Context["otherKParams"] = "durl=SelectAuditBill.gaml,dbilltypeflag=1";
            }
            // Bill type 203 keeps the P flag off even when its style contains P.
            if (strBillStyle.IndexOf("P") >= 0 && Convert.ToInt32(strBilltype) != 203)
            {
                Context["ifShowPtype"] = true;
            }
            if (strBillStyle.IndexOf("A") >= 0)
            {
                Context["ifShowAtype"] = true;
            }
            // This runs after the A check, so bill type 159 always ends with ifShowAtype false.
            if (strBilltype == "159")
            {
                Context["ifShowAtype"] = false;
            }
            Context["ktypeName"] = "仓库名称：";
            // A doubled K picks a directional label: inbound for bill type 160, outbound for every
            // other type.
            if (strBillStyle.IndexOf("KK") >= 0)
            {
                if (strBilltype == "160")
                {
                    Context["ktypeName"] = "入库仓库：";
                }
                else
                {
                    Context["ktypeName"] = "出库仓库：";
                }
            }
            Context["ifCostPrice"] = Limit.LIMIT_CHECKCOSTPRICE;
            // Both start as otherKParams, which is empty outside types 17, 21, 187 and 188. Type
            // 187 then sets only inparms to flag 2 and type 188 only outparms, so the other side
            // keeps flag 1.
            Context["outparms"] = Context["otherKParams"];
            Context["inparms"] = Context["otherKParams"];
            if (strBilltype == "187")
            {
                Context["inparms"] = "durl=SelectAuditBill.gaml,dbilltypeflag=2";
            }
            else if (strBilltype == "188")
            {
                Context["outparms"] = "durl=SelectAuditBill.gaml,dbilltypeflag=2";
            }
        }
        protected IHashObjectList GetAccountCurrency()
        {
            IHashObjectList results;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                results = CarpaServer.AC.VoucherBillUtils.GetAccountCurrency(db);
            }
            return results;
        }
        protected IHashObjectList SetMoneyType()
        {
            IHashObjectList iListMoney = GetAccountCurrency();
            Dictionary<string, object> dicRow = new Dictionary<string, object>();
            dicRow.Add("cid", "");
            dicRow.Add("usercode", "");
            dicRow.Add("fullname", "");
            dicRow.Add("Sysrow", "");
            dicRow.Add("basistype", "");
            dicRow.Add("rate", "");
            // Inserts a row whose six fields are all empty strings at index 0, giving a blank
            // choice ahead of the account currencies.
            iListMoney.Insert(0, new HashObject(dicRow));
            return iListMoney;
        }
    }

    /// <summary>
    /// Holds the same filter values, in the same order, as the arguments passed to the audit-bill
    /// data source in Initialize.
    /// </summary>
    [Serializable]
    public class FillSelectAuditBillQueryParams
    {
        public string strBillType;
        public string strStartDate;
        public string strEndDate;
        public string strBTypeID;
        public string strKTypeID;
        public string strKTypeID1;
        public string strETypeID;
        public string strBillCode;
        public string strOperatorID;
        public string strBillStyle;
        public string strStypeID;
        public string strCurrencyID;
        public int isini = 0;
    }
}
