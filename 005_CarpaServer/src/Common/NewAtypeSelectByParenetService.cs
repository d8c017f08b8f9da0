/*
 * Sets up a login-only page by putting into the page context a data source built from the page
 * parameters, the user's PublicManAty value and the ifmult page parameter.
 */
namespace CarpaServer.Common
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;

    [NeedLogin]
    public class NewAtypeSelectByParenetService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["atypeDataSource"] = new AC_NewAtypeByParenetDataSource(base.PageParams);
            base.Context["mAty"] = UserInfo.PublicManAty;
            base.Context["ifmult"] = base.PageParams.GetValue<string>("ifmult");
        }
    }
}
