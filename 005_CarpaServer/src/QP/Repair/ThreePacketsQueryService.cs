/*
 * Configures a generic query page for a stored-procedure report. Initialize names the data source
 * and the procedure, lists the columns to total and adds the operator id. It also installs a
 * processor whose after-join step does nothing.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System;
using System.Data;


namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class ThreePacketsQueryService : XWDbQueryPageService
    {
        #region 方法

        public override void Initialize()
        {
            base.Initialize();

            #region 填充单据参数

            PagerDataSourceName = "ThreePacketsQueryDataSource";
            ProcedureName = "Web_QueryThreePacketsQuery";
            SummaryFields = "gstotal,cltotal,sumtotal";
            QueryParams["OperatorId"] = UserInfo.UserID;

            #endregion

            PagerDataProcessor = new ThreePacketsQueryXWDbPagerDataProcessor();
        }
        #endregion
    }
    [Serializable]
    public class ThreePacketsQueryXWDbPagerDataProcessor : XWDbPagerDataProcessor
    {
        #region 方法

        /// <summary>
        /// The empty override replaces the base after-join step, so rows stay as the procedure
        /// returns them.
        /// </summary>
        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
        {
        }

        #endregion
    }
}
