/*
 * Backs a picker page with a paged list fetched by the TCGetOtypeList stored procedure for the
 * current user. The search type and search text come from the page parameters, defaulting to 0 and
 * an empty string, while OtherType is fixed at 10 and AssistType is fixed as empty.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.SaleSystem;
using System;
using System.Web;
using System.Data;

namespace CarpaServer.Service
{
    public class SelectPhoneService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["PhoneDataSource"] = new SelectPhoneDataSource(this.PageParams);
        }
    }

    [Serializable]
    public class SelectPhoneDataSource : XWDbPagerDataSource
    {
        public SelectPhoneDataSource(IHashObject pageParams) : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            // Defaults are written into queryParams itself, so the shared parameter hash keeps
            // them for any later query.
            if(!queryParams.ContainsKey("searchtype"))
                queryParams["searchtype"] = 0;
            
            if(!queryParams.ContainsKey("seastr"))
                queryParams["seastr"] = "";

            dbHelper.AddParameter("@nsearchtype", queryParams["searchtype"]);
            dbHelper.AddParameter("@seaStr", queryParams["seastr"]);
            dbHelper.AddParameter("@OtherType",10);
            dbHelper.AddParameter("@AssistType", "");
            dbHelper.AddParameter("@OperatorID", AppUtils.UserInfo.UserID);

            DataTable dt = dbHelper.ExecuteProcedure("TCGetOtypeList");
            return dt;
        }
    }

}
