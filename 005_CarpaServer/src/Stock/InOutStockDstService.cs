/*
 * Sets up the context for the product in/out distribution page. When the user is a JM operator,
 * the branch filter is preset to the user's own branch and locked. Otherwise it starts empty and
 * can be edited. It also sets the default date range, the data source built from the page
 * parameters and the print permission.
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
    public class InOutStockDstService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            this.Context["title"] = "商品出入库分布";

            IHashObject info = new HashObject();
            bool isJmOperator = AppUtils.UserInfo.IsJmOperator;
            string cruBranchID = AppUtils.UserInfo.BranchID.ToString();
            // Example: a JM operator in branch 12 gets ctypeid "12" and that branch's full name.
            // Any other user gets "" for both.
            info["ctypeid"] = isJmOperator ? cruBranchID : "";
            info["cfullname"] = isJmOperator ? AppUtils.GetBaseFullName("Branch", cruBranchID) : "";
            Context["BranchIsEnabled"] = !isJmOperator;

            info["StartDate"] = AppUtils.CheckMonthProcDate();
            info["Enddate"] = AppUtils.GetCruDate();
            this.Context["info"] = info;
            this.Context["InOutStockDstDataSource"] = new InOutStockDstDataSource(this.PageParams);
            this.Context["enablePrint"] = UserLimit.SPCRKFB_DY;
        }
    }

}
