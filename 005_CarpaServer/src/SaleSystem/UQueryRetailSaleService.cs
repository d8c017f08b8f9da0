/*
 * Sets up the retail-sales query page by putting default dates, a branch filter, the data source
 * and two permission flags into the page context. When UserInfo.IsJmOperator is true, the branch
 * defaults to the user's own BranchID and its full name. Otherwise it is the fixed id "00001"
 * labelled 内部机构.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.SaleSystem
{
	public class UQueryRetailSaleService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();

            IHashObject newInfo = new HashObject();
            newInfo["startdate"] = AppUtils.CheckMonthProcDate();
            newInfo["enddate"] = AppUtils.GetCruDate();
            newInfo["ctypeid"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : "00001";
            newInfo["cfullname"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString()) : "内部机构";
            this.Context["info"] = newInfo;

			// The data source is given PageParams, not newInfo, so these defaults are not part of
			// what it is constructed with.
			this.Context["UQueryRetailSaleDataSource"] = new UQueryRetailSaleDataSource(this.PageParams);
            this.Context["ShowRetail"] = UserLimit.SJQX_LSJ ? "" : "****";
            this.Context["PrintEnable"] = UserLimit.LSXSTJ_DY;
		}
	}
}
