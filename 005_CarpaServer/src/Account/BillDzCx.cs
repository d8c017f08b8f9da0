/*
 * Sets up the bill offset page. The service puts a paged data source, the bill type list and the
 * foreign-currency flag into the page context. The data source copies incoming page filters to the
 * parameter names used by the stored procedure Web_QueryAccountSaleNew. The footer totals are
 * chosen per query, and the n-prefixed amount columns are added only in the cases the currency
 * check allows.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using System.Data;
namespace CarpaServer.Account
{
    /// <summary>
    /// 单据对冲
    /// </summary>
    [NeedLogin]
    public class BillDzCxService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["BillDzCxDataSource"] = new BillDzCxDataSource(PageParams);
            //billTypeList 用于下拉框，控制前台显示的单据类型。
            Context["billTypes"] = AppUtils.GetBillTypeList();
            Context["IsForeignCurrency"] = SysData.IsForeignCurrency;
        }
    }

    [Serializable]
    public class BillDzCxDataSource : XWDbPagerDataSource
    {
        public BillDzCxDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // The page parameter object itself is kept, not a copy, so the keys added below are
            // also visible through PageParams. The page keys jsfs, jszt and billtype are copied to
            // the procedure names and stay in place.
            this.queryParams = pageParams;
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["chrjsStyle"] = queryParams["jsfs"];
            queryParams["chrjsState"] = queryParams["jszt"]; 
            queryParams["chvSelBill"] = queryParams["billtype"];
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryAccountSaleNew", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("totalqty");
            items.Add("totalmoney");
            items.Add("preferencemoney");
            items.Add("completegoodqty");
            items.Add("completetotal");
            items.Add("nocompletegoodqty");
            items.Add("nocompleteTotal");
            // The n-prefixed totals are summed when a nonzero cid is given, or whenever foreign
            // currency is off. With foreign currency on and cid missing or 0, they are left out.
            if (queryParams.GetValue<int>("cid", 0) != 0 || !SysData.IsForeignCurrency)
            {
                items.Add("ntotalmoney");
                items.Add("npreferencemoney");
                items.Add("ncompletetotal");
                items.Add("nnocompleteTotal");
            }
        }
    }
}
