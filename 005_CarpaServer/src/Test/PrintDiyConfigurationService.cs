/*
 * Holds test page services and a pager source. PrintDiyConfigurationService copies print settings
 * from the page parameters into the page context and echoes a submitted grid back. MyTestService
 * keeps one text value in the TestTable row with TestId 1, which FindAllPoint reads and PoinsSave
 * writes. PagerSource ties the page parameters to a paged query on the user's connection.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Test
{
    [NeedLogin]
    public class PrintDiyConfigurationService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();
            //组织页面数据
            Context["counttotal"] = PageParams.GetValue<string>("counttotal");
            Context["pricetotal"] = PageParams.GetValue<string>("pricetotal");
            Context["comment"] = PageParams.GetValue<string>("comment");
            Context["IndexOrderId"] = PageParams.GetValue<string>("IndexOrderId");
            Context["checke"] = PageParams.GetValue<string>("checke");
            Context["efullname"] = PageParams.GetValue<string>("efullname");
        }

        [WebMethod]
        public IHashObjectList testmethod()
        {
            IHashObjectList hashlist = new HashObjectList();
            // The new HashObjectList above is replaced at once. The explicit cast throws
            // InvalidCastException if "gridlist" holds a list that is not an IHashObjectList, and
            // passes null through unchanged.
            hashlist = (IHashObjectList)PageParams.GetValue<System.Collections.IList>("gridlist");
            string counttotal = PageParams.GetValue<string>("CountTotal");
            return hashlist;
        }
    }

    [Serializable]
    class PagerSource : XWDbPagerDataSource
    {
        /// <summary>
        /// Connects with the logged-in user's connection string and keeps the page parameters as
        /// the query parameters.
        /// </summary>
        public PagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            return null;
        }
    }


    [NeedLogin]
    public class MyTestService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        [WebMethod]
        public IHashObject FindAllPoint()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                IHashObject pointPosition = new HashObject();
                // The scalar comes from the first column of the first row that the query returns
                // for TestId 1, and is sent to the client under "value".
                pointPosition["value"] = db.ExecuteScalerSQL("select TestCotent from TestTable where TestId=1");
                return pointPosition;
            }
        }

        [WebMethod]
        public void PoinsSave(string points)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Each call writes the row with TestId 1, updating it when it already exists.
                string strSql = "insert into TestTable (TestId,TestCotent) values (@TestId,@TestCotent)";
                // The insert or update is chosen before any parameters are added, because both
                // statements use the same @TestId and @TestCotent names.
                if (Convert.ToInt32(db.ExecuteScalerSQL("select count(*) from TestTable where TestId=1")) > 0)
                    strSql = "update TestTable set TestCotent=@TestCotent where TestId=@TestId";

                db.AddParameter("@TestId", "1");
                db.AddParameter("@TestCotent", points);

                int q = db.ExecuteIntSQL(strSql);
            }
        }
    }
}
