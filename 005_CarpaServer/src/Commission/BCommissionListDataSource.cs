/*
 * Pager data source for a commission list. The constructor completes the query parameters, DoQuery
 * runs Web_BCommissionListQuery with them, and AddSummaryItems chooses which columns are totalled
 * according to type.
 */
using System;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

using System.Data;

namespace CarpaServer.Commission
{
    [Serializable]
    public class BCommissionListDataSource : XWDbPagerDataSource
    {
        public BCommissionListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;

            // With no dealbtypeid, the default depends on type. For "WB" or "WK" it is "00000"
            // when GetBtypeAll("1") returns "3", otherwise "00001". For any other type,
            // GetBtypeAll("cg") chooses between "00000" and "00002".
            if (this.queryParams["dealbtypeid"].ToString() == "")
            {
                this.queryParams["dealbtypeid"] = (this.queryParams["type"].ToString() == "WB" ||
                    this.queryParams["type"].ToString() == "WK")
                    ? AppUtils.GetBtypeAll("1") == "3" ? "00000" : "00001"
                    : AppUtils.GetBtypeAll("cg") == "3" ? "00000" : "00002";
            }

            this.queryParams["OperatorID"] = UserInfo.UserID;
            // mtype is a copy of type, so the procedure receives the list type under both keys.
            this.queryParams["mtype"] = this.queryParams["type"];
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_BCommissionListQuery", this.queryParams);
        }

        public override void AddSummaryItems(Galbenia.Web.Script.SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("total");

            // costtotal is summed only for types WB and WK.
            if (this.queryParams["type"].ToString() == "WB" || this.queryParams["type"].ToString() == "WK")
            {
                items.Add("costtotal");
            }
        }
    }
}
