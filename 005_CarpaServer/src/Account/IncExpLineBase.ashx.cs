/*
 * Serves an income or expense listing. The page service sets a title from the type parameter and
 * exposes an InExpLineDataSource. That data source's DoQuery hands the shared parameter dictionary
 * to InExpLineHelper, which calls the Web_IncExpLineQuery procedure. The data source also declares
 * three summed columns for the pager.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class IncExpLineBaseService : PageService  
    {
        public override void Initialize()
        {
            base.Initialize();
            HashObject hobj = new HashObject();
            base.Context["InExpLineDataSource"] = new InExpLineDataSource(base.PageParams);

            // Any type other than "income", including an empty one, selects the expense title.
            base.Context["title"] = base.PageParams["type"].ToString() == "income" ? "收入" : "费用支出";
            base.Context["obj"] = hobj;
        }
    }

    [Serializable]
    public class InExpLineDataSource : XWDbPagerDataSource 
    {
        public InExpLineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // queryParams is the same object as the page parameters, so the two keys blanked below
            // are also changed for the page.
            this.queryParams = pageParams;
            queryParams["usercode"] = "";
            queryParams["fullname"] = "";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            InExpLineHelper helper = new InExpLineHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("bytotal");
            items.Add("ljtotal");
            items.Add("kztotal");
        }
    }

    public class InExpLineHelper
    {
        private DbHelper dbHelper;
        public InExpLineHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            DataTable dt = new DataTable();

            // The type flag is 0 for "income" and 1 for anything else. usercode and fullname
            // always arrive empty because the data source constructor clears them, and the user id
            // comes from UserInfo, not the request.
            dt = dbHelper.ExecuteProcedure("Web_IncExpLineQuery",
                                           queryParams["type"].ToString() == "income" ? 0 : 1,
                                           queryParams["atypeid"],
                                           queryParams["startdate"],
                                           queryParams["enddate"],
                                           queryParams["btypeid"],
                                           queryParams["etypeid"],
                                           queryParams["stypeid"],
                                           UserInfo.UserID,
                                           queryParams["usercode"],
                                           queryParams["fullname"]
                                         );
            return dt;

        }
    }
}
