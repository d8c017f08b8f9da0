/*
 * Paged list page: Initialize registers a data source that runs Qp_QueryRepairAutoInfoLine with
 * the page parameters plus the current user ID under operatorid.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.QP.Base
{
    #region  Service代码
    [NeedLogin]
    public class RepairAutoInfoLineService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["RepairAutoInfoLineDataSource"] = new RepairAutoInfoLineDataSource(this.PageParams);
        }
    }

    [Serializable]
    public class RepairAutoInfoLineDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// Built from the session connection string and session user, so it needs a logged-in
        /// session when the page initialises.
        /// </summary>
        public RepairAutoInfoLineDataSource(IHashObject pageParams)
            :
            base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["operatorid"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Qp_QueryRepairAutoInfoLine", queryParams);
        }
    }
    #endregion
}
