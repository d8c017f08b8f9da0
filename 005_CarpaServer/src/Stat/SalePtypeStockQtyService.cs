/*
 * Holds the sales goods in/out stock statistics page and a page service that does only base
 * initialization. The statistics page exposes a pager source and the double-unit setting. The
 * source copies page filters into the chv-prefixed keys that Web_SalePtypeStockQtyQuery reads. It
 * sums quantity, stock, amount and profit columns.
 */
using System;
using System.Data;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Service;
using Galbenia.XiWa.Script;


namespace CarpaServer.Stat
{
    /// <summary>
    /// 3.6.1.31	销售商品出入库统计
    /// </summary>
    [NeedLogin]
    public class SalePtypeStockQtyService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["datasource"] = new SalePtypeStockQtyDataSource(base.PageParams);
            Context["isvisable"] = UserConfig.DoubleUnit;
        }

       
    }

    [Serializable]
    public class SalePtypeStockQtyDataSource : XWDbPagerDataSource
    {
        public SalePtypeStockQtyDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;

            // The filter values are copied once here, when the source is built. The original keys
            // stay in the dictionary alongside the copies.
            queryParams["chvStartDate"] = queryParams["startDate"];
            queryParams["chvEndDate"] = queryParams["endDate"];
            queryParams["chvPTypeID"] = queryParams["ptypeid"];
            queryParams["chvBTypeID"] = queryParams["btypeid"];
            queryParams["chvETypeID"] = queryParams["etypeid"];
            queryParams["chvDTypeID"] = queryParams["dtypeid"];
            queryParams["chvKTypeID"] = queryParams["ktypeid"];
            queryParams["chvBilltype"] = queryParams["billtype"];
            queryParams["chvOperatorID"] = UserInfo.UserID;
            // Unit conversion is fixed at 3, and the operator is always the logged-in user.
            queryParams["unitconvert"] = 3;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            //7.0.9.13
            return AppUtilsFunction.ExecuteProcedure("Web_SalePtypeStockQtyQuery", queryParams);
        }

        /// <summary>
        /// Summary rows total the base-unit columns and their n-prefixed counterparts.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("saleqty");
            items.Add("stockqty");
            items.Add("stocktotal");
            items.Add("saletaxtotal");
            items.Add("maoli");
            items.Add("nsaleqty");
            items.Add("nstockqty");
        }
    }

    /// <summary>
    /// 3.6.1.10	盘点单制单小计平均长度查询
    /// </summary>
    [NeedLogin]
    public class OrderByService : PageService
    {
        /// <summary>
        /// Runs only base initialization and adds nothing to the context.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
