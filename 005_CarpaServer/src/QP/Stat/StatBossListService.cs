/*
 * Supplies a page with a paged data source. StatBossListService puts a BossListSource built from
 * the page parameters into Context. The source then runs the QP_Query_BossList stored procedure
 * with those parameters against the logged-in user's connection string.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using Carpa;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

using CarpaServer.Common;

namespace CarpaServer.QP.Stat
{
    [NeedLogin]
    public class StatBossListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["BossListSource"] = new BossListSource(PageParams);
        }
    }

    /// <summary>
    /// BOSS财务智能视图数据源
    /// </summary>
    [Serializable]
    public class BossListSource : XWDbPagerDataSource
    {
        public BossListSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // This is written after the assignment, so any OperatorID sent by the page is replaced
            // by the logged-in user's ID.
            queryParams["OperatorID"] = UserInfo.UserID;
        }

        /// <summary>
        /// 执行存储过程
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The dbHelper argument is not used; the procedure runs through AppUtilsFunction with
            // the stored queryParams.
            return AppUtilsFunction.ExecuteProcedure("QP_Query_BossList", queryParams);
        }

    }
}
