/*
 * Shows how a bill has been settled. Initialize copies header values from PageParams into Context,
 * derives captions and flags from balancetype, and reads summary amounts from billindex.
 * FillBalanceProcessDataSource lists the linked bills for the grid. Types 1 and 2 start from a
 * goods bill and list its receipts or payments; types 3 and 4 start from a receipt or payment bill
 * and list the goods bills it settles. Some amounts appear as **** for bill types 34, 6, 145 and
 * 161 when Limit.LIMIT_CHECKCOSTPRICE is off. PtypeBalance and DeleteBalance are web methods the
 * page calls.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class BalanceProcessService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();        

            Context["BalanceProcessDataSource"] = new FillBalanceProcessDataSource(PageParams);

            Context["userDeRowCount"] = UserInfo.UserDeRowCount;
            // billdate is read as a DateTime and shown as yyyy-MM-dd; efullname becomes an empty
            // string when GetValue returns null.
            Context["billdate"] = PageParams.GetValue<DateTime>("billdate").ToString("yyyy-MM-dd");
            Context["billcode"] = PageParams["billcode"];
            Context["bfullname"] = PageParams["bfullname"];
            Context["efullname"] = PageParams.GetValue<string>("efullname") ?? "";
            Context["sfullname"] = PageParams["sfullname"];
            Context["comment"] = PageParams["comment"];
            Context["billtype"] = PageParams["billtype"];
            Context["billTypes"] = AppUtils.GetBillTypeNames();
            // balancetype, billtype and redword are unboxed with direct casts, so PageParams must
            // hold them as boxed ints. billnumberid is parsed from its text and may arrive as a
            // string or a number.
            int balanceType = (int)PageParams["balancetype"];
            Context["balancetype"] = balanceType;
            int billNumberid = int.Parse(PageParams["billnumberid"].ToString());
            Context["billnumberid"] = billNumberid;
            int billType = (int)PageParams["billtype"];
            //是否显示重结算按钮，只有勾选了相关权限的判断下才能显示
            Context["rebalancevisible"] = (Limit.LIMIT_EMPLOYEEBALANCE_EDIT 
                && (balanceType == 3 || balanceType == 4) 
                && (int)PageParams["redword"] == 0 
                && !(bool)PageParams["draft"]
                && (string)PageParams["ifcheck"] == "t");
            // Types 3 and 4 start from a money bill, types 1 and 2 from a goods bill. goodsbill is
            // read back from Context as the negation, so this assignment must come first.
            Context["moneybill"] = (balanceType == 4 || balanceType == 3); ;
            Context["goodsbill"] = !(bool)Context["moneybill"];
            // Types 1 and 3 use the receipt wording and types 2 and 4 the payment wording, but the
            // total-in caption uses the receipt wording only for type 1.
            Context["moneyword"] = (balanceType == 1 || balanceType == 3) ? "收" : "付";
            Context["totalinmoneytext"] = balanceType == 1 ? "收款总金额" : "付款总金额";
            Context["completetotaltext"] = balanceType == 1 || balanceType == 3 ? "本次收款金额" : "本次付款金额";
            // The summary row is fetched before the amounts below, which index into it. For type 2
            // on the listed bill types without the cost limit, the total is replaced by ****.
            IHashObject balanceProcessObj = GetBalanceProcessTotalMoney(billNumberid);
            //原单据成本隐藏
            Context["totalinmoney"] = (balanceType == 2 && AppUtils.ListContains("34,6,145,161", billType.ToString()) && !Limit.LIMIT_CHECKCOSTPRICE)
                ? "****" : balanceProcessObj["totalmoney"];
            // completetotal is unboxed as decimal, which matches the numeric column the summary
            // query returns.
            Context["completetotal"] = (decimal)balanceProcessObj["completetotal"];
            // Any balancetype outside 1 to 4 gives an empty caption.
            Context["caption"] = balanceType == 1 ? "收款过程" : (balanceType == 2 ? "付款过程" : (balanceType == 3 ? "收款单结算过程" : (balanceType == 4 ? "付款单结算过程" : "")));
        }
        /// <summary>
        /// 单据已结算相关汇总金额信息
        /// </summary>
        /// <param name="billnumberId"></param>
        /// <returns></returns>
        public IHashObject GetBalanceProcessTotalMoney(int billnumberId)
        {
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                // Null amounts count as 0 and are cast to two decimals. completeTotal adds
                // ntotalInmoney to ncompleteTotal, so 100.00 settled plus 20.00 paid in gives
                // 120.00; total adds npreferencemoney to ntotalMoney.
                string strGetCompletetotal = @"select a.Draft,"
                                          + "CAST(ISNULL(a.ntotalMoney,0) AS numeric(18,2)) as totalMoney,"
                                          + "Cast(isnull(a.ntotalInmoney,0) as numeric(16,2)) as totalinMoney,"
                                          + "(Cast(isnull(a.ncompleteTotal,0) as numeric(16,2)) +  Cast(isnull(a.ntotalInmoney,0) as numeric(16,2))) as completeTotal,"
                                          //原单据已结算金额，基础是：优惠后金额＋原单据合计金额
                                          + "Cast((isnull(npreferencemoney,0)+isnull(a.ntotalMoney,0)) as numeric(16,2)) as total "
                                          + " from billindex a where a.billnumberid=@billnumberId";
                
                dbhelper.AddParameter("billnumberid", PageParams["billnumberid"]);
                IHashObjectList priceList = dbhelper.Select(strGetCompletetotal);
                // Returns the first billindex row for the bill, or null when no row exists.
                if (priceList.Count != 0)
                {
                    return priceList[0];
                }
                return null;
            }
        }

        /// <summary>
        /// 删除已结算记录并重结算
        /// </summary>
        /// <param name="paramObject"></param>
        [WebMethod]
        public void DeleteBalance(HashObject paramObject)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // GP_DelReInsertCompleteTotal receives the bill id and the todel value. A return
                // value other than 1 is passed to AppUtils.CheckError as false, with the
                // bill-not-found message.
                dbHelper.AddParameter("@intMoneyNumberId", paramObject["billnumberid"]);
                dbHelper.AddParameter("@todel", paramObject["todel"]);
                int returnValue = dbHelper.ExecuteReturnValueProcedure("GP_DelReInsertCompleteTotal");
                AppUtils.CheckError(returnValue == 1, "单据不存在！");
            }
        }

        /// <summary>
        /// 查询单据
        /// </summary>
        /// <param name="queryParams"></param>
        [NeedSyncProxy, WebMethod]
        public string PtypeBalance(IHashObject queryParams)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string strGetCompletetotal = string.Empty;
                // Returns "1" or "0" as text, showing whether any completegoodtotal row links the
                // money bill and goods bill of the first matching row. Types 1 and 2 match
                // non-draft rows by goods bill id; other types match by money bill id and the
                // given goodsbillid.
                int balanceType = (int)queryParams["balancetype"];
                if (balanceType == 1 || balanceType == 2)
                {
                    strGetCompletetotal = @"select case when exists(select TOP 1 1 from completegoodtotal where moneybillid=a.moneybillid and goodsbillid=a.goodsbillid) then 1 else 0 end as ifgoodsprocess
                    from vWeb_SaleBuy_GatheringPay a  where a.GoodsBillID=@billnumberid AND a.Draft =0";
                }
                else {
                    strGetCompletetotal = @"select case when exists(select TOP 1 1 from completegoodtotal where moneybillid=a.moneybillid and goodsbillid=a.goodsbillid) then 1 else 0 end as ifgoodsprocess
                    from vWeb_GatheringPay_SaleBuy a  where a.MoneyBillID=@billnumberid AND a.goodsbillid = @goodsbillid";
                }
                // Both parameters are added for either query, although the type 1 and 2 query uses
                // only @billnumberid.
                dbHelper.AddParameter("@goodsbillid", queryParams["goodsbillid"]);
                dbHelper.AddParameter("@billnumberid", queryParams["billnumberid"]);
                IHashObject billInfo = dbHelper.SelectFirstRow(strGetCompletetotal);
                // No matching row yields "0", the same answer as having no linked
                // completegoodtotal record.
                if (billInfo == null) return "0";
                return billInfo["ifgoodsprocess"].ToString();
            }
        }
    }

    /// <summary>
    /// 填充收付款过程数据源
    /// </summary>
    [Serializable]
    public class FillBalanceProcessDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// Read once when the data source is created and serialized with it, so this instance keeps
        /// that snapshot of the permission.
        /// </summary>
        private bool ifCostLimit = Limit.LIMIT_CHECKCOSTPRICE;
        public FillBalanceProcessDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }
        /// <summary>
        /// 添加前台列合计
        /// </summary>
        /// <param name="items"></param>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Totals are masked only when the user lacks the cost limit and at least one cached
            // row has ifgoodsprocess 1 and bill type 34, 6, 145 or 161. With no cached rows, the
            // totals are shown.
            bool showTotals = true;
            if (!ifCostLimit)
            {
                if (QueryCache != null)
                {
                    foreach (DataRow row in QueryCache.Rows)
                    {
                        int billtype = Convert.ToInt32(row["billtype"]);
                        if ((int)row["ifgoodsprocess"] == 1 && AppUtils.ListContains("34,6,145,161", billtype.ToString()))
                        {
                            showTotals = false;
                            break;
                        }
                    }
                }
            }
            if (showTotals)
            {
                items.Add("completetotal2");
                items.Add("totalinmoney2");
            }
            else
            {
                items.Add("completetotal2", "****");
                items.Add("totalinmoney2", "****");
            }
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            string strGetCompletetotal = string.Empty;
            // Types 1 and 2 list the non-draft money bills settled against the goods bill,
            // exposing MoneyBillID as BillNumberID. Other types list the goods bills settled by
            // the money bill, exposing GoodsBillID.
            int balanceType = (int)queryParams["balancetype"];
            if (balanceType == 1 || balanceType == 2)
            {
                strGetCompletetotal = @"select a.MoneyBillID AS BillNumberID,a.*,case when exists(select TOP 1 1 from completegoodtotal where moneybillid=a.moneybillid and goodsbillid=a.goodsbillid) then 1 else 0 end as ifgoodsprocess, b.billname, a.ifyearbill
                    from vWeb_SaleBuy_GatheringPay a left join billname b on a.billtype = b.billtype where a.GoodsBillID=@billnumberid AND a.Draft =0";
            }
            else {
                strGetCompletetotal = @"select a.GoodsBillID AS BillNumberID,a.*,case when exists(select TOP 1 1 from completegoodtotal where moneybillid=a.moneybillid and goodsbillid=a.goodsbillid) then 1 else 0 end as ifgoodsprocess, b.billname, a.ifyearbill
                    from vWeb_GatheringPay_SaleBuy a left join billname b on a.billtype = b.billtype where a.MoneyBillID=@billnumberid";
            }
            dbHelper.AddParameter("@billnumberid", queryParams["billnumberid"]);
            string billnumberid = queryParams["billnumberid"].ToString();
            DataTable result = dbHelper.ExecuteSQL(strGetCompletetotal);
            // The two display columns are added after the query. A DataColumn with no DataType
            // holds strings, so a cell can hold either a formatted number or ****.
            DataColumn completetotal2 = new DataColumn();//创建新的列
            DataColumn totalinmoney2 = new DataColumn();
            completetotal2.ColumnName = "completetotal2";
            totalinmoney2.ColumnName = "totalinmoney2";
            result.Columns.Add(completetotal2);
            result.Columns.Add(totalinmoney2);
            foreach (DataRow row in result.Rows)
            {
                int billtype = Convert.ToInt32(row["billtype"]);
                //需对成本重新处理
                if (!ifCostLimit && (int)row["ifgoodsprocess"] == 1 && AppUtils.ListContains("34,6,145,161", billtype.ToString()))
                {
                    row["completetotal2"] = "****";
                    // totalinmoney2 is filled only for types 1 and 2; for types 3 and 4 it stays
                    // DBNull.
                    if (balanceType == 1 || balanceType == 2)
                    {
                        row["totalinmoney2"] = "****";
                    }
                }
                else 
                {
                    // Unmasked rows show ncompletetotal as formatted by AppUtils.FormatNumberZero
                    // with argument 2.
                    row["completetotal2"] = AppUtils.FormatNumberZero(row["ncompletetotal"], 2);
                    if (balanceType == 1 || balanceType == 2) {
                        row["totalinmoney2"] = AppUtils.FormatNumberZero(row["ntotalinmoney"], 2);
                    }
                }
            }
            return result;
        }
    }
}
