/*
 * Serves a transport selector page that can be opened without login, exposing a paged data source
 * that searches QP_Transport.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.Common
{
    [NoNeedLogin]
    public class TransPortModalService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["TransPortModalDataSource"] = new TransPortModalDataSource(PageParams);
        }

        #region TransPortModalDataSource
        [Serializable]
        public class TransPortModalDataSource : XWDbPagerDataSource
        {
            public TransPortModalDataSource(IHashObject pageParams)
                : base(UserInfo.ConnectionString)
            {
                queryParams = pageParams;
            }

            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                dbHelper.AddParameter("@filterstr", AppUtils.GetDoubleLikeStr(queryParams["filterstr"]));
                return dbHelper.ExecuteSQL("SELECT * FROM QP_Transport WHERE usercode LIKE @filterstr OR FullName LIKE @filterstr OR PyCode LIKE @filterstr");
            }

        }
        #endregion

    }
}
