/*
 * Prepares the year/month/day sales page. It copies the requested type into info and type1, sets
 * default dates and branch, builds the data source from the raw page parameters and exposes the
 * print right.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
namespace CarpaServer.SaleSystem
{
    public class USaleYMDService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject info = new HashObject();
            info["type"] = PageParams["type"];
            info["startdate"] = AppUtils.CheckMonthProcDate();
            info["enddate"] = AppUtils.GetCruDate();
            info["ctypeid"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : "00001";
            info["cfullname"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString()) : "内部机构";
            Context["info"] = info;
            Context["USaleYMDDataSource"] = new USaleYMDDataSource(PageParams);
            // Users without the XSNYRTJ_CBCK right get "****" as ReplaceText; everyone else gets
            // an empty string.
            Context["ReplaceText"] = UserLimit.XSNYRTJ_CBCK ? "" : "****";
            Context["printEnabled"] = UserLimit.XSNYRTJ_DY;
            Context["type1"] = PageParams["type"];

        }
    }
}
