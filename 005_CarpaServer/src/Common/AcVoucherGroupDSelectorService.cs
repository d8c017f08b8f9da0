/*
 * Selector page over Web_QueryAcCurrencyGroup. Initialize publishes a pager source for the first
 * load, and doFilter lets the page run the same procedure again with its own parameter object.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
namespace CarpaServer.Common
{
    [NeedLogin]
   public class AcVoucherGroupDSelectorService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["pagedata"] = new GetAcVoucherGroupDDataSource(this.PageParams);
        }

        [NeedSyncProxy]
        [WebMethod]
        public DataTable doFilter(IHashObject obj)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return dbHelper.ExecuteProcedure("Web_QueryAcCurrencyGroup", obj);
            }
        }
    }
    /// <summary>
    /// 币种辅助分类
    /// </summary>
    [Serializable]
    public class GetAcVoucherGroupDDataSource : XWDbPagerDataSource
    {
        public GetAcVoucherGroupDDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // type is 2 when the page parameters carry a non-empty search value and 0 otherwise.
            // For example, search "US" gives 2, and a missing or empty search gives 0. vgid is
            // always sent as null.
            this.queryParams["type"] = pageParams.ContainsKey("search") && pageParams["search"].ToString() != "" ? 2 : 0;
            this.queryParams["vgid"] = null;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryAcCurrencyGroup", queryParams);
        }
    }
}
