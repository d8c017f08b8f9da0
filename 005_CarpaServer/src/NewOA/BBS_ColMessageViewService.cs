/*
 * Serves the message list page: Initialize fills in a default for every filter parameter the
 * request left out, builds a paging data source over those parameters, and copies the same values
 * into Context so the page can show the filters in use. The data source keeps the parameter object
 * and, whenever a page of rows is needed, passes it to BBS_ColMessageDataSourceHelper to run the
 * query. DoDel deletes one OA_Message row by its numeric id.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.NewOA
{
    /// <summary>
    /// BBS_ColMessageView 服务端脚本
    /// </summary>
    [NeedLogin]
    public class BBS_ColMessageViewService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The defaults must be in place before the data source is built below, because it
            // reads these same keys; a request without szFilteID filters on the current user's
            // code.
            if (!PageParams.ContainsKey("szmessagetype"))
            {PageParams["szmessagetype"] = "All";}
            if (!PageParams.ContainsKey("szmessagertypeid"))
            {PageParams["szmessagertypeid"] = "All";}
            if (!PageParams.ContainsKey("szFilteID"))
            {PageParams["szFilteID"] = UserInfo.UserCode;}
            if (!PageParams.ContainsKey("szFilteFullName"))
            {PageParams["szFilteFullName"] = "";}
            if (!PageParams.ContainsKey("szContent"))
            {PageParams["szContent"] = "";}
            
            Context["messagelist"] = new BBS_ColMessageViewDataSource(PageParams);
            Context["szmessagetype"] = PageParams["szmessagetype"];
            Context["szmessagertypeid"] = PageParams["szmessagertypeid"];
            Context["szFilteID"] = PageParams["szFilteID"];
            Context["szFilteFullName"] = PageParams["szFilteFullName"];
            Context["szContent"] = PageParams["szContent"];
        }
        [WebMethod]
        public void DoDel(int id)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // id is an int, so the text appended here is only digits and an optional minus
                // sign.
                string sql = "DELETE FROM [OA_Message] WHERE [ID] = " + id;
                dbHelper.ExecuteNonQuerySQL(sql);
            }
        }
    }

    [Serializable]
    public class BBS_ColMessageViewDataSource : XWDbPagerDataSource
    {
        public BBS_ColMessageViewDataSource(IHashObject pageParams)
            : base(AppUtils.ConnectionString)
        {
            // The page parameter object itself is kept, so values set on PageParams before a query
            // runs are seen by that query.
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            BBS_ColMessageDataSourceHelper helper = new BBS_ColMessageDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }
}
