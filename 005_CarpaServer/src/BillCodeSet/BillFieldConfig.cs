/*
 * Backs the custom bill field configuration page. Initialize puts a title and two data sources
 * into the page context. One data source lists the CustomField rows, and the other lists the
 * CustomFieldDetail values for the CustFieldId in the query params. DeleteData passes four strings
 * to the FZSetCustomField procedure inside a transaction. Each data source builds a helper around
 * the DbHelper it is given, runs SQL through it and returns the table unchanged.
 */
using System;
using System.Linq;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer.Base;
using Galbenia.XiWa.Script;

namespace CarpaServer.BillCodeSet
{
    public class BillFieldConfigService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["title"] = "单据自定义列配置";
            // Both data sources receive this.PageParams.
            this.Context["FieldDataSource"] = new BillFieldConfigDataSource(this.PageParams);
            this.Context["DetailDataSource"] = new BillFieldDetailDataSource(this.PageParams);

        }

        [WebMethod]
        public int DeleteData(string SetType, string SetFileValue, string SetFileId,string ForeFileValue)
        {
            int count;//记录调用函数的返回值
            // Created before the try, so the finally block disposes it on both the success and the
            // failure path.
            DbHelper dbhelper = AppUtils.CreateDbHelper();
            try
            {
                dbhelper.BeginTransaction();
                dbhelper.AddParameter("SetType", SetType);
                dbhelper.AddParameter("SetFileValue", SetFileValue);
                dbhelper.AddParameter("SetFileId", SetFileId);
                dbhelper.AddParameter("ForeFileValue", ForeFileValue);
                // The procedure's return value is returned only after the commit succeeds. Any
                // exception rolls back and rethrows, so the caller never gets a count for undone
                // work.
                count = dbhelper.ExecuteReturnValueProcedure("FZSetCustomField");
                dbhelper.CommitTransaction();
                return count;
            }
            catch (Exception)
            {
                dbhelper.RollbackTransaction();
                throw;
            }
            finally
            {
                if (dbhelper != null)
                    dbhelper.Dispose();
            }
        }
    }

    [Serializable]
    public class BillFieldConfigDataSource : DbPagerDataSource
    {
        public BillFieldConfigDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // Forces CustFieldId to "0" after taking the params, whatever value the page passed.
            this.queryParams["CustFieldId"] = "0";

        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            BillFieldConfigDataSourceHelper helper = new BillFieldConfigDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }

    public class BillFieldConfigDataSourceHelper
    {
        private Galbenia.Web.Script.DbHelper dbHelper;

        public BillFieldConfigDataSourceHelper(Galbenia.Web.Script.DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // Ignores queryParams and always returns every field, ordered by id.
            return GetResultDataTable(dbHelper.ExecuteSQL("select CustFieldId,CustFieldName from CustomField order by CustFieldId"));
        }

        /// <summary>
        /// Returns the table as given.
        /// </summary>
        public DataTable GetResultDataTable(DataTable dt)
        {
            return dt;
        }
    }


    [Serializable]
    public class BillFieldDetailDataSource : DbPagerDataSource
    {
        public BillFieldDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            BillFieldDetailDataSourceHelper helper = new BillFieldDetailDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }

    public class BillFieldDetailDataSourceHelper
    {
        private Galbenia.Web.Script.DbHelper dbHelper;

        public BillFieldDetailDataSourceHelper(Galbenia.Web.Script.DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            long custFieldId;
            // TryParse leaves custFieldId at 0 when the value is missing or not a whole number.
            // The concatenated SQL therefore always holds a number: "12" gives "where CustFieldId
            // = 12", and "abc" gives "= 0".
            long.TryParse(Convert.ToString(queryParams["CustFieldId"]), out custFieldId);
            return GetResultDataTable(dbHelper.ExecuteSQL("select CustFieldId,CustFieldValue from CustomFieldDetail where CustFieldId = " + custFieldId + " order by CustFieldValue"));
        }

        public DataTable GetResultDataTable(DataTable dt)
        {
            return dt;
        }
    }
}
