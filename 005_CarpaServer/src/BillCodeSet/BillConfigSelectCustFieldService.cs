/*
 * Lists every custom field for a column-picker page. The page service puts a title and a data
 * source in its context. When the pager queries, the data source hands its DbHelper to a helper,
 * which reads CustFieldId and CustFieldName from CustomField ordered by id. The page parameters
 * are stored and passed along, but the query never reads them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.BillCodeSet
{
    public class BillConfigSelectCustFieldService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "选择你需要的列";
            Context["FieldDataSource"] = new BillConfigSelectCustFieldDataSource(PageParams);
        }
    }

    [Serializable]
    public class BillConfigSelectCustFieldDataSource : DbPagerDataSource
    {
        /// <summary>
        /// The connection string is read from the current user's info when the data source is
        /// built, not each time it queries.
        /// </summary>
        public BillConfigSelectCustFieldDataSource(IHashObject pageParams) : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            BillConfigSelectCustFieldDataSourceHelper helper = new BillConfigSelectCustFieldDataSourceHelper(dbHelper);

            return helper.DoQuery(queryParams);
        }
    }

    public class BillConfigSelectCustFieldDataSourceHelper
    {
        private DbHelper dbHelper;

        public BillConfigSelectCustFieldDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // The SQL has no filter, so every CustomField row is returned in CustFieldId order.
            return GetResultDataTable(dbHelper.ExecuteSQL("select CustFieldId,CustFieldName from CustomField order by CustFieldId"));
        }

        /// <summary>
        /// Returns the same table instance it is given, with no changes.
        /// </summary>
        public DataTable GetResultDataTable(DataTable dt)
        {            
            return dt;
        }
    }
}
