/*
 * Configures a generic query page for expenses. Initialize names the data source and the
 * Web_QuerySelectExpense procedure, sums the total field, and sets each filter key the procedure
 * uses, with dates based on SysData.CruDate. The processor overrides DoAfterJoin with an empty
 * body.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Stat
{
	/// <summary>
	/// 费用查询服务
	/// </summary>
	[NeedLogin]
	public class SelectExpenseService : XWDbQueryPageService
	{
		public override void Initialize()
		{
			base.Initialize();
			this.PagerDataSourceName = "SelectExpenseDataSource";
			this.ProcedureName = "Web_QuerySelectExpense";
			this.SummaryFields = "total";
			QueryParams["OperatorId"] = UserInfo.UserID;   //加入操作员ID
            QueryParams.CheckSetValue("etypeid", "");//业务员	
            QueryParams.CheckSetValue("dtypeid", ""); //部门		
			QueryParams.CheckSetValue("btypeid", "");//客户	
			QueryParams.CheckSetValue("stypeid", "");//供应商
			QueryParams.CheckSetValue("atypeid", "");   //项目
			QueryParams.CheckSetValue("billcode", "");   //单据代码
			QueryParams.CheckSetValue("startdate", SysData.CruDate);	//开始日期
			QueryParams.CheckSetValue("enddate",SysData.CruDate);						//结束日期

			this.PagerDataProcessor = new SelectExpenseXWDbPagerDataProcessor();
		}
	}
    [Serializable]
    public class SelectExpenseXWDbPagerDataProcessor : XWDbPagerDataProcessor
    {
        /// <summary>
        /// Empty override: no extra work is done on the table after the join step.
        /// </summary>
        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
        {       
        }

    }

}
