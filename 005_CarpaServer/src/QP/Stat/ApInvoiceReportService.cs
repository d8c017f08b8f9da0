/*
 * Produces a receipts and payments summary report. The page service stores an
 * ApInvoiceReportDataSource and builds a hint text from the page's date range. When the pager
 * runs, the data source passes the parameters to ApInvoiceReportDataSourceHelper. The helper calls
 * QP_ApInvoiceReport with the user id, dates, btypeid and chk, and returns the table unchanged
 * through GetResultTable. No summary columns are registered.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Base;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Stat
{   
    [NeedLogin]
    public class ApInvoiceReportService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["ApInvoiceReportDataSource"] = new ApInvoiceReportDataSource(base.PageParams);

            // startdate and enddate must both be present, since ToString is called on each. Dates
            // "A" and "B" give the hint "A至B".
            Context["hint"] = PageParams["startdate"].ToString() + "至" + PageParams["enddate"].ToString();
        
        }
    }

    [Serializable()]
    public class ApInvoiceReportDataSource : XWDbPagerDataSource
    {
        public ApInvoiceReportDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
         
        }


        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            ApInvoiceReportDataSourceHelper helper = new ApInvoiceReportDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);

        }

        /// <summary>
        /// Registers no summary columns.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
          
        }
    }

    /// <summary>
    /// 收付款汇总表 数据源 Helper
    /// </summary>
    public class ApInvoiceReportDataSourceHelper
    {
        private DbHelper dbHelper;
        public ApInvoiceReportDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            
            // The arguments are passed by position, so their order must match the procedure's
            // parameters, with the current user id first.
            return GetResultTable(dbHelper.ExecuteProcedure("QP_ApInvoiceReport", new object[]
            {
                UserInfo.UserID,
                queryParams["startdate"],
                queryParams["enddate"],
                queryParams["btypeid"],
                queryParams["chk"]
 
            }));
    
        }
        public DataTable GetResultTable(DataTable dt)
        {
          
            // Returns the procedure's table as it came.
            return dt;

        }

    }


}
