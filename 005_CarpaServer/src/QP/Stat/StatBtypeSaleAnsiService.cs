/*
 * Serves a login-only statistics page whose data source runs the Qp_QueryBTypeAnsi procedure with
 * the page parameters, the current user's ID and a unit-conversion setting, and totals a fixed set
 * of quantity and money columns.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Common;

namespace CarpaServer.QP.Stat
{ 
    [NeedLogin]
    public class StatBtypeSaleAnsiService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["StatBtypeSaleAnsiDataSource"] = new StatBtypeSaleAnsiDataSource(PageParams);
        }
    }

    [Serializable]
    public class StatBtypeSaleAnsiDataSource : XWDbPagerDataSource
    {
        public StatBtypeSaleAnsiDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // queryParams is the page's own parameter object, so the keys set below are also
            // written into PageParams.
            queryParams = pageParams;
            queryParams["OperatorID"] = UserInfo.UserID;
            // When unitconvert is absent it becomes "3"; when present, GetValue falls back to "3"
            // for a missing value.
            queryParams["unitconvert"] = (queryParams.ContainsKey("unitconvert") ? queryParams.GetValue<string>("unitconvert", "3") : "3");
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Qp_QueryBTypeAnsi", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // These eight columns are the ones summed for the summary row; each must exist in the
            // procedure's result.
            items.Add("cgqty");
            items.Add("xsqty");
            items.Add("costtotal");
            items.Add("total");
            items.Add("taxtotal");
            items.Add("maoli");
            items.Add("cgnqty");
            items.Add("xsnqty");
        }
    }
}
