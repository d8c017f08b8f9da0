/*
 * Prepares the context for the 品牌补货 page. It sets default document and jh date ranges and a
 * preselected branch, adds print and cost-display permission flags and the digit and operation
 * settings for printing, and hands the page parameters to NBPHPtypeOrderDataSource.
 */
using System.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.PH
{
    /// <summary>
    /// 品牌补货
    /// </summary>
	public class NBPHPtypeOrderService : PageService
	{
        public override void Initialize()
        {
            base.Initialize();
            IHashObject info = new HashObject();

            info["startdate"] = AppUtils.CheckMonthProcDate();
            info["enddate"] = AppUtils.GetCruDate();
            info["jhstartdate"] = AppUtils.CheckMonthProcDate();
            info["jhenddate"] = AppUtils.GetCruDate();
            // The branch comes from the branchid page parameter when present. Otherwise, operators
            // with IsJmOperator set get their own branch and everyone else gets an empty value.
            // The nested conditionals group right to left, and cfullname on the next line follows
            // the same order.
            info["ctypeid"] = this.PageParams.ContainsKey("branchid") ? this.PageParams.GetValue<string>("branchid").ToString() : AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID : "";
            info["cfullname"] = this.PageParams.ContainsKey("branchid_bcfullname") ? this.PageParams.GetValue<string>("branchid_bcfullname").ToString() : AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchName : "";
            Context["info"] = info;
            Context["NBPHPtypeOrderDataSource"] = new NBPHPtypeOrderDataSource(this.PageParams);
            Context["enablePrint"] = UserLimit.NBSPSQTJ_DY;
            // Without the NBSPSQTJ_CBCK permission the replacement text is ****; with it, the text
            // is empty.
            Context["ReplaceText"] = UserLimit.NBSPSQTJ_CBCK ? "" : "****";

            Context["enableLinkPage"] = UserLimit.NBJGSQTJ ;


            AppUtils.GetDigits(Context);//以下打印格式化配置
            Context["Opid1"] = CarpaServer.vch.VchServiceUtils_Config.GetOperationInfos(222, "00001");//铺货
            Context["Opid3"] = CarpaServer.vch.VchServiceUtils_Config.GetOperationInfos(224, "00001");//补货

        }
	}
}
