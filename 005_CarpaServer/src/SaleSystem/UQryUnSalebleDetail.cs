/*
 * Prepares a paged, subtotalled detail report for a product over a date range. Initialize fills in
 * missing start and end dates and writes them back into PageParams. It copies product and date
 * values into an "info" object for the client, then builds the data source over that same bag.
 * Because the write-back happens before the data source is built, DoQuery always reads resolved
 * dates. DoQuery binds warehouse, product, dates, branch and operator values to one stored
 * procedure.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.SaleSystem
{
    /// <summary>
    /// 库存成销存明细表的服务端
    /// </summary>
    public class UQryUnSalebleDetailService : Galbenia.Web.Ajax.PageService
    {
        /// <summary>
        /// 初始化状态包，这是取得客户端请求时的参数的时刻，对状态包的操作都将转换为对客户端页   面元素的操作。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // A request value is kept whenever the key exists and is non-null, so an empty string
            // is passed on as is; only a missing or null value falls back to
            // AppUtils.CheckMonthProcDate.
            String sDate = (this.PageParams.ContainsKey("startdate") && this.PageParams["startdate"] != null) ? this.PageParams["startdate"].ToString() : AppUtils.CheckMonthProcDate();
            String eDate = (this.PageParams.ContainsKey("enddate") && this.PageParams["enddate"] != null) ? this.PageParams["enddate"].ToString() : AppUtils.GetCruDate();
            HashObject info = new HashObject();
            info["ptypeid"] = (this.PageParams.ContainsKey("ptypeid") && this.PageParams["ptypeid"] != null) ? this.PageParams["ptypeid"].ToString() : "";
            info["pfullname"] = (this.PageParams.ContainsKey("pfullname") && this.PageParams["pfullname"] != null) ? this.PageParams["pfullname"].ToString() : "";
            info["startdate"] = sDate;
            info["enddate"] = eDate;
            // DoQuery reads startdate and enddate from this same bag, so without this write-back a
            // request lacking dates would not see the defaults.
            this.PageParams["startdate"] = sDate;
            this.PageParams["enddate"] = eDate;
            Context["info"] = info;

            // mode defaults to an empty string and only reaches the client context; the query does
            // not read it.
            String mode = PageParams.GetValue<String>("mode", "");
            Context["mode"] = mode;
            Context["UQryUnSalebleDetailDataSource"] = new UQryUnSalebleDetailDataSource(this.PageParams);
        }

    }

    /// <summary>
    /// UQryUnSalebleDetailDataSource的摘要说明。
    /// </summary>
    [Serializable]
    public class UQryUnSalebleDetailDataSource : DressDbPagerDataSource
    {
        /// <summary>
        /// Tells the base class which result columns hold the ptypeid, pctypeid and pstypeid values
        /// and the quantity, and marks qty for subtotals.
        /// </summary>
        public UQryUnSalebleDetailDataSource(IHashObject pageParams)
            : base(AppUtils.ConnectionString)
        {
            this.queryParams = pageParams;

            FieldSettings.PtypeIdField = "ptypeid";
            FieldSettings.ColorIdField = "pctypeid";
            FieldSettings.SizeIdField = "pstypeid";
            FieldSettings.QtyField = "qty";

            NeedSubtotalFields.Add("qty");
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
        }

        /// <summary>
        /// ktypeid and ctypeid are read straight from the request bag; Initialize gives them no
        /// defaults.
        /// </summary>
        protected override System.Data.DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            dbHelper.AddParameter("KtypeId", this.queryParams["ktypeid"]);
            dbHelper.AddParameter("Ptypeid", this.queryParams["ptypeid"]);
            dbHelper.AddParameter("StartDate", this.queryParams["startdate"]);
            dbHelper.AddParameter("EndDate", this.queryParams["enddate"]);
            dbHelper.AddParameter("cMode", '0');
            // The branch comes from the request's ctypeid key, not from the logged-in user.
            dbHelper.AddParameter("BranchId", this.queryParams["ctypeid"]);
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            DataTable dt = dbHelper.ExecuteProcedure("FZSalabilityAndUnsalableDetailNEW");
            return dt;
        }
    }
}
