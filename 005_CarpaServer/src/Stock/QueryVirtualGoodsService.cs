/*
 * Prepares the available stock query page: default filter values in info, branch and column flags
 * for Jm operators, the data source that runs the query and the print permission.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.vch;

namespace CarpaServer.Stock
{
    public class QueryVirtualGoodsService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["title"] = "可用库存查询";
            IHashObject w_info = new HashObject();
            bool isJmOperator = AppUtils.UserInfo.IsJmOperator;
            string branchID = AppUtils.UserInfo.BranchID.ToString();
            // Jm operators are locked to their own branch: it is prefilled, the branch filter is
            // disabled and the ColIsVisable flag is false.
            w_info["ctypeid"] = isJmOperator ? branchID : "";
            w_info["cfullname"] = isJmOperator ? AppUtils.GetBaseFullName("Branch", branchID) : "";
            Context["BranchIsEnabled"] = !isJmOperator;
            Context["ColIsVisable"] = !isJmOperator;
            // A wide fixed default date range is placed in info, so the first query covers both
            // ends of the range without the user entering dates.
            w_info["StartDate"] = "2000-01-01";
            w_info["Enddate"] = "2050-01-01";
            Context["info"] = w_info;
            Context["QueryVirtualGoodsDataSource"] = new QueryVirtualGoodsDataSource(PageParams);
            Context["enablePrint"] = UserLimit.KYKCCX_DY;

        }
    }
   
}
