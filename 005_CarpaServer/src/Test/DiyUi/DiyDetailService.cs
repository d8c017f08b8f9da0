/*
 * Serves the Diy detail pages. Initialize gives the list a paged data source that runs
 * Web_Diy_FindDiyDetail with the page parameters, with billnumberid copied into a BillNumberId
 * key. A web method runs the same procedure directly for a single billnumberid.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer;
using Galbenia.Web;
using System.Data;

namespace CarpaServer.Test.DiyUi
{
    /// <summary>
    /// Represents a DiyDetailService.
    /// </summary>
    /// <remarks>在 DiyDetailInput_Div.htm、DiyDetailDisplay_List.htm 中定义。</remarks>
    [NeedLogin]
    public class DiyDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["DiyDetailSource"] = new DIYDtailDateSource(PageParams);
        }

        [Serializable]

        public class DIYDtailDateSource : XWDbPagerDataSource
        {
            public DIYDtailDateSource(IHashObject pageParams)
                : base(UserInfo.ConnectionString)
            {

                this.queryParams = pageParams;
                // The page must pass billnumberid, because its value is converted with ToString
                // without a null check.
                queryParams["BillNumberId"] = pageParams["billnumberid"].ToString();
            }
            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                //Web_Diy_FindDiyDetail
                return dbHelper.ExecuteProcedure("Web_Diy_FindDiyDetail", queryParams);
            }
        }

        /// <summary>
        /// Used only inside FindAllProductByFullName, where the using block disposes it at the end
        /// of each call.
        /// </summary>
        DbHelper dbHelper;

        /// <summary>
        /// 通过单据编号查询组合明细数据。
        /// </summary>
        /// <param name="billnumberid">单据编号。</param>
        /// <returns>符合条件的组合数据。</returns>
        [WebMethod, NeedSyncProxy]
        public DataTable FindAllProductByFullName(string billnumberid)
        {
            using (this.dbHelper = AppUtils.CreateDbHelper())
            {
                this.dbHelper.AddParameter("@BillNumberId", billnumberid);
                return dbHelper.ExecuteProcedure("Web_Diy_FindDiyDetail");
            }
        }
    }
}
