/*
 * A paged data source for repair vehicle records. The constructor stamps the operator id and gives
 * stypeid a fallback from the user's StypeID. DoQuery passes the same parameter object to a
 * helper, which also turns a null or empty platenumber into an empty string, then runs
 * QP_Web_GetRepairAutoInfo on the supplied DbHelper.
 */
using System;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.QP.Vch
{
    [Serializable]
    public class GetRepairAutoDatSource : XWDbPagerDataSource
    {
        public GetRepairAutoDatSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString) 
        {
            queryParams = pageParams;
            queryParams["operatorid"] = UserInfo.UserID;
            // Whatever GetValue returns is stored back, and the helper later replaces a null or
            // empty value with an empty string.
            queryParams["platenumber"] = queryParams.GetValue<string>("platenumber");
            // A null or empty stypeid falls back to the logged-in user's StypeID; for example,
            // stypeid "" becomes UserInfo.StypeID.
            queryParams["stypeid"] = string.IsNullOrEmpty(queryParams.GetValue<string>("stypeid"))?UserInfo.StypeID:queryParams.GetValue<string>("stypeid");
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            GetRepairAutoDatSourceHelper helper =
                new GetRepairAutoDatSourceHelper(dbHelper, queryParams);
            return helper.DoQuery();
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            base.AddSummaryItems(items);
        }
    }
    
    internal class GetRepairAutoDatSourceHelper
    {
        private DbHelper dbHelper;
        private IHashObject queryParams;
        
        public GetRepairAutoDatSourceHelper(DbHelper dbHelper, IHashObject queryParams)
        {
            this.dbHelper = dbHelper;
            this.queryParams = queryParams;
            // Normalizes platenumber so the procedure receives an empty string instead of null.
            if (string.IsNullOrEmpty(queryParams.GetValue<string>("platenumber", null)))
                queryParams["platenumber"] = "";
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
            
        }

        internal System.Data.DataTable DoQuery()
        {
            return dbHelper.ExecuteProcedure("QP_Web_GetRepairAutoInfo", queryParams);
        }

        
    }
}
