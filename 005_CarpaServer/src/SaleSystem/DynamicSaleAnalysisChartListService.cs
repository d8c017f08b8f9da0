/*
 * Prepares the dynamic sales analysis page: it fills in the branch full name, sets branch flags
 * from the "00001" prefix of the branch ids, stores the operator id in PageParams and creates
 * DSAListDataSource over those parameters.
 */
using System;
using System.Web;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
    public class DynamicSaleAnalysisChartListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            PageParams["cfullname"] = AppUtils.GetBaseFullName("branch", PageParams.GetValue<string>("ctypeid"));
            
            Context["info"] = PageParams;
            // The top-branch choice is on only when the user's branch id starts with "00001".
            Context["topBranchEnabled"] = AppUtils.UserInfo.BranchID.IndexOf("00001") == 0;
            // A ctypeid that starts with "00001" gives isNB and SELECTTYPE "15"; any other value
            // gives isJM and "16". For example, "0000100002" yields "15".
            bool nonJmBranch = PageParams.GetValue<string>("ctypeid").IndexOf("00001") != 0;
            Context["isNB"] = !nonJmBranch;
            Context["isJM"] = nonJmBranch;
            Context["SELECTTYPE"] = nonJmBranch ? "16" : "15";
            // It is stored in PageParams because DSAListDataSource reads operatorID from this same
            // object when it queries.
            PageParams["operatorID"] = AppUtils.UserInfo.UserID;          // 操作人编号
            Context["DSADataSource"] = new DSAListDataSource(PageParams);
            Context["AssisttypeList"] = AppUtils.GetAssisttype();
            Context["printEnable"] = UserLimit.SPDXBFXBB_DY;
            Context["costVisiable"] = UserLimit.SPDXBFXBB_CBCK ? string.Empty : "**";

            AppUtils.GetDigits(Context);
        }
    }
}
