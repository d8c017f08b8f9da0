/*
 * Prepares the sales distribution page. Initialize sets default dates and the branch in info,
 * loads the operation-type list and the operation list for that branch, and preselects the first
 * operation's opid. When that list is null or empty, info gets no opid. The data source is built
 * from the raw page parameters, not from info.
 */
using System.Collections;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
namespace CarpaServer.SaleSystem
{
    public class USaleDistributeService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject info = new HashObject();
            info["startdate"] = AppUtils.CheckMonthProcDate();
            info["enddate"] = AppUtils.GetCruDate();
            info["ctypeid"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : "00001";
            info["cfullname"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString()) : "内部机构";
            Context["ddlOpTypeSource"] = SalePageHelper.GetOpTypeBy13();
            IList ddlOpSource = SalePageHelper.GetOperationListByOp("", info["ctypeid"].ToString());
            Context["ddlOpSource"] = ddlOpSource;
            if (ddlOpSource != null && ddlOpSource.Count >= 1)
            {
                info["opid"] = ((HashObject)ddlOpSource[0]).GetValue<string>("opid");
            }
            Context["info"] = info;
           
            Context["USaleDistributeDataSource"] = new USaleDistributeDataSource(PageParams);
            Context["SalePrintEnable"] = UserLimit.JGXSFBHZTJ_DY;
        }

        /// <summary>
        /// Lets the page reload the operation list after the operation type or branch changes.
        /// </summary>
        [WebMethod]
        public IList GetOperationList(string opType, string branchId)
        {
            return SalePageHelper.GetOperationListByOp(opType, branchId);
        }
    }
}
