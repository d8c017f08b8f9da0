/*
 * Sets up the mode "E" page in the same way as the mode "B" page, but the ZYXSPXB permission flags
 * set ReplaceText and enablePrint. The data source is built from the page parameters.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Common;

namespace CarpaServer.SaleSystem
{
    public class UQryBPEKSaleOrderEService : PageService
    {
      
        public override void Initialize()
        {
            base.Initialize();
          
            IHashObject info = new HashObject();
            info["startdate"] = AppUtils.CheckMonthProcDate();
            info["enddate"] = AppUtils.GetCruDate();
            // Operators with IsJmOperator get their own branch; all others get "00001" and "内部机构".
            info["ctypeid"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : "00001";
            info["cfullname"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString()) : "内部机构";
            
            Context["info"] = info;
            // ReplaceText is an empty string when ZYXSPXB_CBCK is granted and "****" otherwise.
            Context["ReplaceText"] = UserLimit.ZYXSPXB_CBCK ? "" : "****";
            Context["enablePrint"] = UserLimit.ZYXSPXB_DY;
            Context["UQryBPEKSaleOrderEDataSource"] = new UQryBPEKSaleOrderEDataSource(PageParams);
            // 数量小数位数
            AppUtils.GetDigits(Context);
        }


    }
}
