/*
 * Paged repair-material source marked DelayQuery. The constructor stores the page params and sets
 * billnumberid to "-1" in them. DoQuery runs Web_RepairOperationMaterialQuery with those params
 * without using its dbHelper argument, and qty, ptotal and pdiscounttotal are summed.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Base
{
    [Serializable]
    [DelayQuery()]
    public class RepairMaterialDataSource : XWDbPagerDataSource
    {
        public RepairMaterialDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;

            queryParams["billnumberid"] = "-1";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_RepairOperationMaterialQuery", queryParams); ;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("ptotal");
            items.Add("pdiscounttotal");
        }
    }
}
