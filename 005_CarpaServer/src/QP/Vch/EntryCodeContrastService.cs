/*
 * Login-only page that passes the details array from the page parameters straight to the context
 * as PagerDataSource, without running any database query.
 */
using System.Web;
using System.Web.SessionState;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.QP.Vch
{
    #region 入厂登记页面 入厂单和单据明细回写

    [NeedLogin]
    public class EntryCodeContrastService : PageService
    {
        #region PageService Members

        public override void Initialize()
        {
            base.Initialize();
            Context["PagerDataSource"] = PageParams.GetValue<object[]>("details");
        }
        #endregion
    }

    #endregion

}
