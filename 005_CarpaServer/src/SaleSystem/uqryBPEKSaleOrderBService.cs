/*
 * Sets up the mode "B" page. Default dates and branch go into info, the KHXSPXB permission flags
 * set ReplaceText and enablePrint, and the data source is built from the page parameters.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Common;
 
namespace CarpaServer.SaleSystem
{
    public class UQryBPEKSaleOrderBService : PageService
    {
      
        public override void Initialize()
        {
            base.Initialize();
          
            IHashObject info = new HashObject();
            info["startdate"] = AppUtils.CheckMonthProcDate();
            info["enddate"] = AppUtils.GetCruDate();
            // Operators with IsJmOperator get their own branch ID and its full name; all others
            // get "00001" shown as "内部机构".
            info["ctypeid"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : "00001";
            info["cfullname"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString()) : "内部机构";

            Context["info"] = info;
            Context["ReplaceText"] = UserLimit.KHXSPXB_CBCK ? "" : "****";
            Context["enablePrint"] = UserLimit.KHXSPXB_DY;
            Context["UQryBPEKSaleOrderBDataSource"] = new UQryBPEKSaleOrderBDataSource(PageParams);

            // 数量小数位数
            AppUtils.GetDigits(Context);
        }


    }
}
