/*
 * Builds a paged query of product lend/borrow records. ProductQueryService fills defaults into the
 * page parameters and stores a ProductQueryListDataSource in the page context. The data source
 * keeps that same parameter object and overwrites several query settings. When the pager calls
 * DoQuery, it creates ProductQueryListDataSourceHelper, which runs GP_GetLendBorrowFromPtype with
 * fifteen positional arguments and post-processes the rows when the line type is "2".
 * LendBorrowSearchFilterService is separate and only supplies the default date range for the
 * filter page.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Base;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.LendBorrow
{
    /// <summary>
    /// 读取产品的基本信息列表
    /// </summary>
    [NeedLogin]
    public class ProductQueryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // When no product id is passed, the query is scoped to UserInfo.PublicManPty.
            if (!PageParams.ContainsKey("ptypeid")) PageParams.Add("ptypeid", UserInfo.PublicManPty);

           // An empty billtype is replaced by "%", and any other value is kept. A null billtype
           // would throw at ToString().
           PageParams["billtype"]=  PageParams["billtype"].ToString() == "" ? "%":PageParams["billtype"];

           Context["ProductQueryListDataSource"] = new ProductQueryListDataSource(base.PageParams);
           
        }
    }

    /// <summary>
    /// 查询 数据源
    /// </summary>
    [Serializable()]
    public class ProductQueryListDataSource : XWDbPagerDataSource
    {
        public ProductQueryListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // queryParams is the same object as the page parameters, so the fixed values set below
            // also overwrite what the page sent.
            queryParams = pageParams;

            // These settings are fixed for every query: detail lines only (linetype 0), no child
            // products, ascending by qty, and zero-quantity rows shown.
            queryParams["linetype"] = 0;//按行查询时     行类型0 明细1 小计2 合计3
            queryParams["isson"] = 0;    //0不包含下级产品 
            queryParams["sortfield"] = "qty";
            queryParams["sorttype"] = "asc";
            queryParams["showzero"] = 1;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            ProductQueryListDataSourceHelper helper = new ProductQueryListDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Only qty gets a summary total.
            items.Add("qty");
        }
    }

    /// <summary>
    /// 查询 数据源 Helper
    /// </summary>
    public class ProductQueryListDataSourceHelper
    {
        private DbHelper dbHelper;
        public ProductQueryListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        /// <summary>
        /// The arguments are passed by position, so their order must match the procedure's
        /// parameters, with the current user id first. linetype is passed on as a string to decide
        /// the post-processing.
        /// </summary>
        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            return GetResultTable(dbHelper.ExecuteProcedure("GP_GetLendBorrowFromPtype", new object[]
            {
                UserInfo.UserID,
                queryParams["startdate"],
                queryParams["enddate"],
                queryParams["ptypeid"],
                queryParams["btypeid"],
                queryParams["etypeid"],
                queryParams["ktypeid"],
                queryParams["linetype"],
                queryParams["isson"],
                queryParams["sortfield"],
                queryParams["sorttype"],
                queryParams["showzero"],
                queryParams["billtype"],
                queryParams["billcode"],
                queryParams["stypeid"]
            }), queryParams["linetype"].ToString());
        }
        public DataTable GetResultTable(DataTable dt, string linetype)
        {
            // Only the line type "2" rows gain a billname column from AppUtils.ChkBillInfo and
            // have qty reformatted by FormatNumberZeroQty with 4. Any other line type, including
            // the 0 that the data source always sets, returns the table untouched.
            if (linetype == "2")
            {
                dt.Columns.Add("billname");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dt.Rows[i]["billname"] = AppUtils.ChkBillInfo(dt.Rows[i]["billtype"].ToString());
                    dt.Rows[i]["qty"] = AppUtils.FormatNumberZeroQty(dt.Rows[i]["qty"], 4);
                }
            }
            return dt;

        }

    }

    /// <summary>
    /// 产品收发流水查询 条件过滤项 Service
    /// </summary>
    [NeedLogin]
    public class LendBorrowSearchFilterService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The default filter range runs from SysData.MothFirstDay to the current date given by
            // AppUtils.GetCruDate.
            Context["dateFrom"] = SysData.MothFirstDay;
            Context["dateTo"] = AppUtils.GetCruDate();
        }
    }
}
