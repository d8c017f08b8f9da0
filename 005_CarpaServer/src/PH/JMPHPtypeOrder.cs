/*
 * Backs a branch order-statistics report page: Initialize fills the page context with default date
 * ranges, the selected branch, print and link permissions, and two operation-info lookups. It also
 * creates the paged data source over the same PageParams. The data source's DoQuery hands those
 * parameters to JMPHPtypeOrderDataSourceHelper. It then registers nine quantity and amount columns
 * for totalling.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Services;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;


namespace CarpaServer.PH
{
    public class JMPHPtypeOrderService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            IHashObject info = new HashObject();
            info["startdate"] = AppUtils.CheckMonthProcDate();
            info["enddate"] = AppUtils.GetCruDate();
            info["jhstartdate"] = AppUtils.CheckMonthProcDate();
            info["jhenddate"] = AppUtils.GetCruDate();
            info["ctypeid"] = this.PageParams.ContainsKey("branchid") ? this.PageParams.GetValue<string>("branchid").ToString() : AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID : "";
            info["cfullname"] = this.PageParams.ContainsKey("branchid_bcfullname") ? this.PageParams.GetValue<string>("branchid_bcfullname").ToString() : AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchName : "";
            
            this.Context["info"] = info;
            // Printing is enabled for users who are not JM operators and disabled for JM
            // operators.
            this.Context["isEnablePrint"] = AppUtils.UserInfo.IsJmOperator?false:true;;
            this.Context["JMPHPtypeOrderDataSource"] = new JMPHPtypeOrderDataSource(this.PageParams);
            this.Context["enablePrint"] = UserLimit.JMSSPDHTJ_DY;
            this.Context["enableLinkPage"] = UserLimit.JMSDHTJ;

            AppUtils.GetDigits(this.Context);

            // Both lookups pass the same "00001" argument and differ only in the VchOperateKind
            // value.
            this.Context["Opid1"] = CarpaServer.vch.VchServiceUtils_Config.GetOperationInfos((int)CarpaServer.vch.VchOperateKind.scangodzl_qlyh, "00001");
             this.Context["Opid3"] = CarpaServer.vch.VchServiceUtils_Config.GetOperationInfos((int)CarpaServer.vch.VchOperateKind.PDhTj, "00001");
        }
    }

    [Serializable]
    [DelayQuery]
    public class JMPHPtypeOrderDataSource : XWDbPagerDataSource
    {
        public JMPHPtypeOrderDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // The data source keeps the caller's parameter object itself, so later changes to
            // PageParams are seen when the query runs.
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            JMPHPtypeOrderDataSourceHelper helper = new JMPHPtypeOrderDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // These columns are totalled across the whole result for the summary row.
            items.Add("dhqty");
            items.Add("dhtotal");
            items.Add("wcqty");
            items.Add("wwcqty");
            items.Add("bdhqty");
            items.Add("bdhtotal");
            items.Add("bwcqty");
            items.Add("bwwcqty");
            items.Add("actualqty");
           
        }
    }

    
}
