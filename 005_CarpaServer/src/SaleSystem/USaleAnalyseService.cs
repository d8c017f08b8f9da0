/*
 * Sets up the sales analysis report grouped by customer type. Initialize picks the default dates
 * and branch, loads the operation type and operation lists, preselects the first operation and
 * publishes permission flags. The data source blanks its filter keys when it is built and hands
 * each query to USaleAnalyseDataSourceHelper, which reads those keys. It totals the quantity,
 * amount, cost and profit columns.
 */
using System.Data;
using System;
using Galbenia.Common;
using System.Collections;
using Galbenia.Web.Script;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using System.Collections.Generic;

namespace CarpaServer.SaleSystem
{
    /// <summary>
    /// 销售统计分析报表- 按客户类别
    /// </summary>
    public class USaleAnalyseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
			IHashObject info = new HashObject();
            info["startdate"] = AppUtils.CheckMonthProcDate();
            info["enddate"] = AppUtils.GetCruDate();
            // A JmOperator is locked to their own branch. Everyone else defaults to "00001", with
            // the matching name on the next line.
            info["ctypeid"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : "00001";
            info["cfullname"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString()) : "内部机构";
            Context["ddlOpTypeSource"] = SalePageHelper.GetOpTypeBy13();
            // Passes an empty string as the operation type; GetOperationList below also takes the
            // type as a string.
            IList dt1 = SalePageHelper.GetOperationListByOp("", info["ctypeid"].ToString());
            Context["ddlOpSource"] = dt1;
            // opid is set only when the list has at least one entry; otherwise info has no opid.
            if (dt1 != null && dt1.Count >= 1)
            {
                info["opid"] = ((HashObject)dt1[0]).GetValue<string>("opid");
            }
            Context["info"] = info;
            
            this.Context["USaleAnalyseDataSource"] = new USaleAnalyseDataSource(this.PageParams);

            Context["ReplaceText"] = UserLimit.SPXSFX_CBCK ? "" : "****";
            Context["SaleInfoEnable"] = UserLimit.SPXSFX_KHXSXQQX;
            Context["enablePrint"] = UserLimit.SPXSFX_DY;
        }

        [WebMethod]
        public IList GetOperationList(string opType, string branchId)
        {
            return SalePageHelper.GetOperationListByOp(opType, branchId);
        }
    }

    /// <summary>
    /// 销售统计分析报表- 按客户类别   DataSorce
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class USaleAnalyseDataSource : XWDbPagerDataSource
    {
        public USaleAnalyseDataSource(IHashObject pageParams) : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // Overwrites these six keys with empty strings on the parameter object it was given,
            // replacing any value the page passed for them.
            queryParams["ptypeid"] = "";
            queryParams["btypeid"] = "";
            queryParams["etypeid"] = "";
            queryParams["ktypeid"] = "";
            queryParams["startdate"] = "";
            queryParams["enddate"] = "";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            USaleAnalyseDataSourceHelper helper = new USaleAnalyseDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("Total");
            items.Add("BSumQty");
            items.Add("BSumTotal");
            items.Add("Sqty");
            items.Add("STotal");
            items.Add("CostTotal");
            items.Add("Profittotal");
			
        }
    }
}
