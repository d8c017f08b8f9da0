/*
 * Sets up a business composite query page that runs Web_QueryBusinessComSynthesis into the
 * BusinessComSynthesisDataSource pager and totals the qty and costtotal columns. It also defines a
 * condition page that needs no login and does only base setup.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class BusinessComSynthesisService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.PagerDataSourceName = "BusinessComSynthesisDataSource";
            base.ProcedureName = "Web_QueryBusinessComSynthesis";

            base.SummaryFields = "qty, costtotal";

            // All twelve query parameters set here start out holding the current user ID. That
            // includes the begin and end dates, the sort field, and the receivable, payable and
            // credit limit ranges.
            this.QueryParams["OperatorId"] = UserInfo.UserID;
            this.QueryParams["BEGINDate"] = UserInfo.UserID;
            this.QueryParams["EndDate"] = UserInfo.UserID;
            this.QueryParams["sortField"] = UserInfo.UserID;
            this.QueryParams["Stypeid"] = UserInfo.UserID;
            this.QueryParams["btypeid"] = UserInfo.UserID;
            this.QueryParams["limitsArFrom"] = UserInfo.UserID;
            this.QueryParams["limitsArTo"] = UserInfo.UserID;
            this.QueryParams["limitsApFrom"] = UserInfo.UserID;
            this.QueryParams["limitsApTo"] = UserInfo.UserID;
            this.QueryParams["limitsCreditFrom"] = UserInfo.UserID;
            this.QueryParams["limitsCreditTo"] = UserInfo.UserID;
           
            // The pager's context entry starts as an empty DataTable.
            this.Context["BusinessComSynthesisDataSource"] = new System.Data.DataTable();
            this.PagerDataProcessor = new BusinessComSynthesisXWDbPagerDataProcessor();
        }
    }

    [Serializable]
    public class BusinessComSynthesisXWDbPagerDataProcessor : Galbenia.XiWa.Script.XWDbPagerDataProcessor
    {
        /// <summary>
        /// Leaves the joined table unchanged after the base join.
        /// </summary>
        protected override void DoAfterJoin(Galbenia.Web.Script.DbHelper dbHelper, System.Data.DataTable table)
        {
            
        }
    }

    [NoNeedLogin]
    public class BusinessComSynthesisConditionService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
