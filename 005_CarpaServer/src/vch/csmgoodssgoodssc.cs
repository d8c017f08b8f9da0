/*
 * Backs two pages that show how a goods bill and a money bill are balanced against each other.
 * BalanceShowDblGoodsProcessService puts an incoming and an outgoing pager data source side by
 * side and resolves the bill name from its id. Both sources read Web_GetBalanceGoodread by the
 * goods and money bill ids, and each flips signs for a different bill type.
 * BalanceGoodsBillService shows the balance rows of one goods bill and can delete draft
 * CompleteGoodTotal rows for a goods and money bill pair.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer.Common;

namespace CarpaServer.Vch
{
    #region 商品进销存
    [NeedLogin]
    public class BalanceShowDblGoodsProcessService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["BalanceGoodsBillInDataSource"] = new FillBalanceShowDblGoodsProcessInDataSource(PageParams);
            Context["BalanceGoodsBillOutDataSource"] = new FillBalanceShowDblGoodsProcessOutDataSource(PageParams);
            // Each of the two grids gets half of the user's row count, made whole through
            // AppUtils.Round, e.g. 20 gives 10.
            Context["userDeRowCount"] = (int)AppUtils.Round((decimal)UserInfo.UserDeRowCount / 2, 0);
            Context["moneybillnumberid"] = PageParams["moneybillnumberid"];
            Context["goodsbillnumberid"] = PageParams["goodsbillnumberid"];
            Context["efullname"] = PageParams["goodsbillefullname"];
            Context["billcode"] = PageParams["goodsbillcode"];
            // goodsbillnumberid and goodsbilltype must arrive as boxed int values, since they are
            // unboxed with a direct cast.
            Context["billname"] = CheckBillNameFromBillId((int)(PageParams["goodsbillnumberid"]));
            int tvchtype = (int)(PageParams["goodsbilltype"]);
            Context["billtype"] = PageParams["goodsbilltype"];
            // The completed total shows as **** only when the user lacks LIMIT_CHECKCOSTPRICE and
            // the bill type is 161; otherwise it is formatted with two decimals.
            Context["completetotal"] = !Limit.LIMIT_CHECKCOSTPRICE && tvchtype == 161 ? "****" : AppUtils.FormatNumberZero(PageParams["goodsbillcompletetotal"], 2);
            Context["nocost"] = Limit.LIMIT_CHECKCOSTPRICE;
        }

        public string CheckBillNameFromBillId(int billNumberId)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // The bill type is taken from BillIndex for the given bill number, and the first
                // matching name is read from BillName.
                string sql = @"SELECT TOP 1 BillName FROM BillName WHERE BillType IN (SELECT TOP 1 BillType FROM BillIndex WHERE BillNumberID=@billnumberid)";
                db.AddParameter("@billnumberid", billNumberId);
                IHashObject hash = db.SelectFirstRow(sql);
                if (hash != null)
                    return (string)hash["billname"];
                // When no name is found this fixed text is returned instead of null, so the page
                // always gets a string.
                return "无此单据类型！";
            }
        }
    }

    [Serializable]
    public class FillBalanceShowDblGoodsProcessInDataSource : XWDbPagerDataSource
    {
        public FillBalanceShowDblGoodsProcessInDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.AddParameter("BillNumberId", queryParams["goodsbillnumberid"]);
            dbHelper.AddParameter("MBillNumberId", queryParams["moneybillnumberid"]);
            dbHelper.AddParameter("InOrOut", "I");
            // InOrOut "I" selects the incoming rows. When goodsbilltype is 160, the loop below
            // negates qty, totalmoney, completeqty and completetotal on every row, e.g. qty 5
            // becomes -5. Those columns must hold decimal values for the casts to succeed.
            DataTable dt = dbHelper.ExecuteProcedure("Web_GetBalanceGoodread");

            //数字负负得正问题：
            for (int i = 0, j = dt.Rows.Count; i < j; i++)
            {
                //销售退货、采购退货单列表为负
                if ((int)queryParams["goodsbilltype"] == 160)
                {
                    //数量、金额，取负
                    dt.Rows[i]["qty"] = -1 * (decimal)dt.Rows[i]["qty"];
                    dt.Rows[i]["totalmoney"] = -1 * (decimal)dt.Rows[i]["totalmoney"];
                    dt.Rows[i]["completeqty"] = -1 * (decimal)dt.Rows[i]["completeqty"];
                    dt.Rows[i]["completetotal"] = -1 * (decimal)dt.Rows[i]["completetotal"];
                }
            }

            return dt;
        }

        /// <summary>
        /// These four columns are registered for the grid summary.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("totalmoney");
            items.Add("completeqty");
            items.Add("completetotal");
        }
    }

    [Serializable]
    public class FillBalanceShowDblGoodsProcessOutDataSource : XWDbPagerDataSource
    {
        public FillBalanceShowDblGoodsProcessOutDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.AddParameter("BillNumberId", queryParams["goodsbillnumberid"]);
            dbHelper.AddParameter("MBillNumberId", queryParams["moneybillnumberid"]);
            dbHelper.AddParameter("InOrOut", "O");
            // This side calls the same procedure with InOrOut "O", and its rows are negated only
            // when goodsbilltype is 161, so each side flips for a different bill type.
            DataTable dt = dbHelper.ExecuteProcedure("Web_GetBalanceGoodread");

            //数字负负得正问题：
            for (int i = 0, j = dt.Rows.Count; i < j; i++)
            {
                //销售退货、采购退货单列表为负
                if ((int)queryParams["goodsbilltype"] == 161)
                {
                    //数量、金额，取负
                    dt.Rows[i]["qty"] = -1 * (decimal)dt.Rows[i]["qty"];
                    dt.Rows[i]["totalmoney"] = -1 * (decimal)dt.Rows[i]["totalmoney"];
                    dt.Rows[i]["completeqty"] = -1 * (decimal)dt.Rows[i]["completeqty"];
                    dt.Rows[i]["completetotal"] = -1 * (decimal)dt.Rows[i]["completetotal"];
                }
            }

            return dt;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("totalmoney");
            items.Add("completeqty");
            items.Add("completetotal");
        }
    }

    #endregion

    #region 商品进销存 信息
    [NeedLogin]
    public class BalanceGoodsBillService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // Unlike the page above, Context receives the data source's QueryData rather than the
            // data source object itself.
            Context["BalanceGoodsBillDataSource"] = new FillBalanceGoodsBillDataSource(PageParams).QueryData;
            Context["userDeRowCount"] = UserInfo.UserDeRowCount;
            Context["moneybillnumberid"] = PageParams["moneybillnumberid"];
            Context["goodsbillnumberid"] = PageParams["goodsbillnumberid"];
            Context["efullname"] = PageParams["goodsbillefullname"];
            Context["billcode"] = PageParams["goodsbillcode"];
            Context["billname"] = PageParams["goodsbillname"];
            Context["ifEnabled"] = PageParams["ifenabled"];
            // goodsbilltype is cast to the BillType enum. WX_GETBACK_VCHTYPE and
            // WX_REPLACE_VCHTYPE set ifWX to the PType number type; every other type gets Qty.
            BillType billType = (BillType)PageParams["goodsbilltype"];
            //委托单品描述对象，不能显示商品信息
            Context["ifWX"] = billType == BillType.WX_GETBACK_VCHTYPE || billType == BillType.WX_REPLACE_VCHTYPE ? Galbenia.Web.Script.UI.NumberType.PType : Galbenia.Web.Script.UI.NumberType.Qty;
        }

        [WebMethod]
        public void DeleteCompleteGoodTotal(IHashObject data)
        {
            using (var db = AppUtils.CreateDbHelper())
            {
                // Missing ids fall back to empty strings. Only rows that match both ids and have
                // Draft = 1 are deleted.
                db.AddParameter("@goodsbillid", data.GetValue<string>("goodsbillnumberid", ""));
                db.AddParameter("@moneybillid", data.GetValue<string>("moneybillnumberid", ""));
                db.ExecuteNonQuerySQL("delete CompleteGoodTotal where GoodsBillID = @goodsbillid and MoneyBillID = @moneybillid and Draft = 1");
            }
        }
    }
    #endregion
}
