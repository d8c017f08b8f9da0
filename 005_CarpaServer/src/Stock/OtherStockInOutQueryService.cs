/*
 * Sets up the other stock in/out query page with its title, print and cost-view permissions, a
 * PageDataSource on the page parameters, and default filter values in info.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.XiWa;

namespace CarpaServer.Stock
{
    public class OtherStockInOutQueryService : PageService
    {
        public override void  Initialize()
        {
            base.Initialize();
            
            Context["title"] = PageParams["title"].ToString();
            Context["enablePrint"] = UserLimit.QTCRKDTJ_DY;
            Context["PageDataSource"] = new PageDataSource(PageParams);
            
            // When the user lacks the cost-view limit the value is "****"; otherwise it is empty.
            Context["stockOut"] = UserLimit.QTCKD_CBCK ? "" : "****";
            Context["stockIn"] = UserLimit.QTRKD_CBCK ? "" : "****";
            Context["BranchIsEnabled"] = !AppUtils.UserInfo.IsJmOperator;
            IHashObject Info = new HashObject();
            bool jm = AppUtils.UserInfo.IsJmOperator;
            string branchId=AppUtils.UserInfo.BranchID.ToString();
            // For a user flagged IsJmOperator the warehouse filter is preset to their own branch
            // id and name and the branch field is disabled; for other users these start empty.
            Info["ctypeid"] = jm ? branchId : "";
            Info["cfullname"] = jm ? AppUtils.GetBaseFullName("Branch",branchId) : "";
            Info["startdate"] = AppUtils.CheckMonthProcDate();
            Info["enddate"] = AppUtils.GetCruDate();
            Context["info"] = Info;
        }
    }
}
