/*
 * Supplies a report data source whose query resets the field lists, makes ptypeid the dimension,
 * and turns each name in the ddistdetailfield parameter into a quantity field. It then has the
 * helper run the FZBuySuggest stored procedure and caches the result. The helper first reads the
 * current user's stored formula from SuggestExpression and stops with an error message when that
 * formula is empty; otherwise it maps the query parameters onto procedure parameters.
 */
using System;
using System.Data;
using CarpaServer.DbPage;
using System.Web.Security;
using System.Security.Permissions;
using CarpaServer.SysUtils;
using Galbenia.Web.Script;
using Galbenia.Web;
using Galbenia.Web.Ajax;

namespace CarpaServer.Report
{
    [Serializable]
    [Galbenia.Web.Script.DelayQueryAttribute]
    public class BuySuggestNewDataSource : DrpDbPagerDataSource, IReportTemplate
    {
        /// <summary>
        /// Builds a new object on each read, with printing set to 1 rather than taken from a
        /// permission flag.
        /// </summary>
        public Galbenia.Web.Script.IHashObject ReportPowerList
        {
            get
            {
                Galbenia.Web.Script.IHashObject ReportPowerList = new Galbenia.Web.Script.HashObject();
                ReportPowerList.Add("ReportPrintEnable", 1);
                return ReportPowerList;
            }
        }

        public BuySuggestNewDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            Galbenia.Web.Script.IHashObject param = this.QueryParams(this.queryParams);

            InitField(param);

            BuySuggestNewDataSourceHelper helper = new BuySuggestNewDataSourceHelper(dbHelper);

            DataTable tbl = helper.DoQuery(param);

            this.CacheDataTable(tbl);

            return tbl;
        }

        private void InitField(Galbenia.Web.Script.IHashObject queryData)
        {
            this.ClearDimensionField();
            this.ClearOtherFields();
            this.AddDimensionField("ptypeid");
            this.SetDefaultSubTotalField("ptypeid_pusercode");
            this.AddOtherField("IssueDate");
            this.AddOtherField("pctypeid");
            this.AddOtherField("pstypeid");

            this.ClearQtyFields();
            this.ClearTotalFields();

            // ddistdetailfield is a comma list with empty entries dropped, so an empty parameter
            // adds no quantity fields, and "a,,b" adds a and b.
            string strfield = queryData.GetValue<string>("ddistdetailfield", "");

            string[] fields = strfield.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string field in fields)
            {
                this.AddQtyField(field);
            }
        }
    }

    public class BuySuggestNewDataSourceHelper
    {
        private DbHelper dbHelper;

        public BuySuggestNewDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(Galbenia.Web.Script.IHashObject queryParams)
        {
            // Single quotes in the user id are doubled so the value stays inside the SQL string
            // literal.
            string sql = "SELECT ExpressionContent FROM dbo.SuggestExpression WHERE ETypeId='" + Convert.ToString(AppUtils.UserInfo.UserID).Replace("'", "''") + "'";
            object expression = dbHelper.ExecuteScalerSQL(sql);
            // Only an empty formula stops the query: CheckError is called with true and the method
            // returns null. A null scalar, as when no row matches, goes on to the procedure.
            if (expression != null && expression.ToString() == "")
            {
                AppUtils.CheckError(true, "您还未设置采购建议量计算公式,无法计算");
                return null;
            }
            // When no ctypeid is supplied, the fixed code 00001 is passed as @BranchId.
            string ctypeid = queryParams.GetValue<string>("ctypeid", "");
            if (string.IsNullOrEmpty(ctypeid))
            { ctypeid = "00001"; }
           
            // Both dates are sent as yyyy-MM-dd text rather than as DateTime values.
            dbHelper.AddParameter("@StartDate", queryParams.GetValue<DateTime>("billdate_s").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("@EndDate", queryParams.GetValue<DateTime>("billdate_e").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("@BranchId", ctypeid);
            dbHelper.AddParameter("@KtypeId", queryParams.GetValue<string>("ktypeid", ""));
            dbHelper.AddParameter("@EtypeId", AppUtils.UserInfo.UserID);
            dbHelper.AddParameter("@BTypeId", queryParams.GetValue<string>("btypeid", ""));
            dbHelper.AddParameter("@PTypeId", queryParams.GetValue<string>("ptypeid", ""));
            dbHelper.AddParameter("@SaleTypeIds", queryParams.GetValue<string>("opid", ""));
            // Missing values fall back to the given defaults: 0 days, stopped items included
            // (true), and empty strings for the ids.
            dbHelper.AddParameter("@JunliangDay", queryParams.GetValue<int>("basenum", 0));
            dbHelper.AddParameter("@IsStop", queryParams.GetValue<bool>("containsstop", true));
            dbHelper.AddParameter("@CustomFieldValue", queryParams.GetValue<string>("definename", ""));
            // The eight assist filters come from parameters keyed "1" to "8", read as integers
            // that default to 0.
            dbHelper.AddParameter("@Assist1", queryParams.GetValue<int>("1", 0));
            dbHelper.AddParameter("@Assist2", queryParams.GetValue<int>("2", 0));
            dbHelper.AddParameter("@Assist3", queryParams.GetValue<int>("3", 0));
            dbHelper.AddParameter("@Assist4", queryParams.GetValue<int>("4", 0));
            dbHelper.AddParameter("@Assist5", queryParams.GetValue<int>("5", 0));
            dbHelper.AddParameter("@Assist6", queryParams.GetValue<int>("6", 0));
            dbHelper.AddParameter("@Assist7", queryParams.GetValue<int>("7", 0));
            dbHelper.AddParameter("@Assist8", queryParams.GetValue<int>("8", 0));
            return dbHelper.ExecuteProcedure("FZBuySuggest");
        }
    }
}
