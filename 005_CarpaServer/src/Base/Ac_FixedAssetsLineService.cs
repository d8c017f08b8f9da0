/*
 * Supplies a logged-in page with a paged list of fixed-asset lines. The list source fills each
 * page by running the Web_QueryAcFixedAssetsLine procedure with the page parameters. Before that,
 * it adds two entries to those parameters.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Base
{
    [NeedLogin]
    public class Ac_FixedAssetsLineService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["list"] = new AcFixedAssetsLine(this.PageParams);
        }
    }

    [Serializable]
    public class AcFixedAssetsLine : XWDbPagerDataSource
    {
        public AcFixedAssetsLine(IHashObject pageParams) : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            this.queryParams["operatorid"] = UserInfo.UserID;
            // The parameters object is the page's own, so these writes change it in place.
            // operatorid is always overwritten with the logged-in user, and parid copies the
            // Ac_FixedAssets value (null when absent).
            this.queryParams["parid"] = this.queryParams["Ac_FixedAssets"];
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryAcFixedAssetsLine",queryParams);
        }

    }
}
