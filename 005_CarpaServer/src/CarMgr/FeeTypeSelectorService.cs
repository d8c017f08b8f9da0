/*
 * Fee type selector page. FeeTypeSource runs Web_GetFeeType with the page parameters, and Context
 * also carries a fixed sysCount of 5 for the page script.
 */
using System;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.CarMgr
{
	[NeedLogin]
	public class FeeTypeSelectorService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			Context["sysCount"] = 5;
			Context["FeeTypeSource"] = new FeeTypeSource(PageParams);
		}
	}
	
	[Serializable]
	public class FeeTypeSource : XWDbPagerDataSource 
	{
        public FeeTypeSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // A missing, null or empty filter is written back as an empty string, so the key is
            // always present when the procedure runs.
            if(string.IsNullOrEmpty(queryParams.GetValue<string>("filter")))
                queryParams["filter"] = "";
            else
                queryParams["filter"] = pageParams["filter"];
        }
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_GetFeeType", queryParams);
        }
	}
}
