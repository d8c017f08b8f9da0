/*
 * Backs a drill-down page for one employee over a date range and an optional branch. Initialize
 * reads the employee id from parid and builds display info, and the data source hands the raw page
 * parameters to a helper that runs FZQueryConBtype.
 */
using System;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.SaleSystem
{
    public class UQueryConBtypeService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject info = new HashObject();
            // parid is read with no presence or null check, so the page must be opened with it;
            // ctypeid and cfullname instead fall back to empty strings.
            info["etypeid"] = PageParams["parid"].ToString();
            info["efullname"] = AppUtils.GetBaseFullName("employee", PageParams["parid"].ToString());
            info["ctypeid"] = PageParams.ContainsKey("ctypeid") && PageParams["ctypeid"] != null ? PageParams["ctypeid"].ToString() : "";
            info["cfullname"] = PageParams.ContainsKey("cfullname") && PageParams["cfullname"] != null ? PageParams["cfullname"].ToString() : "";
            // Joins the two dates with a separator for display only; a null date contributes an
            // empty string to the concatenation.
            info["QueryDate"] = PageParams["startdate"] + "  至  " + PageParams["enddate"];
            info["etypename"] = AppUtils.GetBaseFullName("employee", PageParams["parid"].ToString());
            this.Context["info"] = info;
            this.Context["UQueryConBtypeDataSource"] = new UQueryConBtypeDataSource(PageParams);
            this.Context["enablePrint"] = UserLimit.ZYYWTJ_DY;
        }
    }

    [Serializable]
    public class UQueryConBtypeDataSource : XWDbPagerDataSource
    {
        public UQueryConBtypeDataSource(IHashObject pageParams): base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UQueryConBtypeDataSourceHelper helper = new UQueryConBtypeDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("artotal");
            items.Add("aptotal");
            items.Add("backtotal");
        }
    }

    public class UQueryConBtypeDataSourceHelper
    {
        private DbHelper dbHelper;

        public UQueryConBtypeDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // The four values go as an ordered array rather than as named parameters, so their
            // order (parid, startdate, enddate, ctypeid) is what pairs each one with a procedure
            // argument.
            return dbHelper.ExecuteProcedure("FZQueryConBtype", new object[]{
                queryParams["parid"], queryParams["startdate"], queryParams["enddate"], queryParams["ctypeid"]
            });
        }
    }
}
