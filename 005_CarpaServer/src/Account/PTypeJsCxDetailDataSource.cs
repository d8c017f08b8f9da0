/*
 * Supplies detail rows for the goods settlement report. The constructor rewrites the incoming page
 * parameters into the stored procedure's parameter names, and DoQuery passes that same hash to the
 * procedure unchanged.
 */
namespace CarpaServer.Account
{
    using System;
    using System.Data;
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;

    [Serializable]
    public class PTypeJsCxDetailDataSource : XWDbPagerDataSource
    {
        public PTypeJsCxDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // This stores a reference, not a copy, so the keys added below also appear in the
            // caller's PageParams.
            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
            queryParams["GBTypeId"] = queryParams["btypeid"];
            // Only ntype "0" maps to query type 0; any other value, such as "1", maps to 1.
            queryParams["QueryType"] = queryParams["ntype"].ToString() == "0" ? 0 : 1;
            queryParams["BillTypeId"] = queryParams["billtypes"];
            queryParams["OrderField"] = "billdate";
            queryParams["OrderType"] = "asc";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_QueryGoodCompleteTotalBill", queryParams);
            return dt;
        }
    }
}
