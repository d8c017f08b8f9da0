/*
 * Prepares the retail receiver report page by filling default filters in info, creating the data
 * source from the raw page parameters and exposing the print right.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
namespace CarpaServer.SaleSystem
{
    public class URetailReceiverReportService : PageService
    {
        
        public override void Initialize()
        {
            base.Initialize();
            IHashObject info = new HashObject();
            info["startdate"] = AppUtils.CheckMonthProcDate();
            info["enddate"] = AppUtils.GetCruDate();
            // A branch operator is pinned to their own branch id and name. Everyone else defaults
            // to branch 00001 with a fixed name.
            info["ctypeid"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : "00001";
            info["cfullname"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString()) : "内部机构";
            Context["info"] = info;

           Context["URetailReceiverReportDataSource"] = new URetailReceiverReportDataSource(PageParams);
           Context["printEnabled"] = UserLimit.LSSYBB_DY;
         }
    }
}
