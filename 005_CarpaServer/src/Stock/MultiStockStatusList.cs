/*
 * Drives the multi-warehouse stock status page. Initialize clears the start date and builds a
 * pager data source over the same page parameter object. It then sets one visibility flag per
 * stock column from the operator's stockStatus column settings. The data source blanks its text
 * filters once at construction. On each query it adds the operator, start date and product id,
 * then calls Gp_QueryMultiStockList.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class MultiStockStatusListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["IsVisibleDetail"] = Limit.LIMIT_MUTI_GOODS_SEAL_DETAIL_QUERY;
            // The data source holds this same object, so the empty start date reaches the query.
            PageParams["startdate"] = "";
            Context["MultiStockStatusListDataSource"] = new MultiStockStatusListDataSource(PageParams);
            // The operator id serves as the etypeid key in LoginUserCol. Each flag below is true
            // unless that column has a row with Display other than 1.
            CarpaServer.Service.OperatorBillAuthority OBA = new CarpaServer.Service.OperatorBillAuthority(UserInfo.UserID, "stockStatus");
            Context["qtyVisible"] = OBA.CanShow("qty");
            Context["fzslVisible"] = OBA.CanShow("fzsl");
            Context["dwgxVisible"] = OBA.CanShow("dwgx");
            Context["virtualqtyVisible"] = OBA.CanShow("virtualqty");
            Context["jjVisible"] = OBA.CanShow("jj");
            Context["jcVisible"] = OBA.CanShow("jc");
            Context["sjczkcVisible"] = OBA.CanShow("sjczkc");
            Context["rkqtyVisible"] = OBA.CanShow("rkqty");
            Context["ckqtyVisible"] = OBA.CanShow("ckqty");
            Context["kfhdqtyVisible"] = OBA.CanShow("kfhdqty");
            Context["ycgdhqtyVisible"] = OBA.CanShow("ycgdhqty");
            Context["yxsdhqtyVisible"] = OBA.CanShow("yxsdhqty");
            Context["priceVisible"] = OBA.CanShow("price");
            Context["totalVisible"] = OBA.CanShow("total");
        }

        [WebMethod]
        public string ShowCheckStock(IHashObject data)
        {
            string Str = "";
            using (DbHelper dbHelp = AppUtils.CreateDbHelper())
            {
                DataTable dt = dbHelp.ExecuteProcedure("Web_QueryStockListCount", data["stocklist"], UserInfo.UserID, data["stypeid"]);//检查库存超出提示
                int i = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    Str += dr["FullName"].ToString() + "\n";
                    // At most 19 names are listed: i starts at 1, so after the 19th row it reaches
                    // 20 and the loop stops.
                    if ((++i) >= 20)
                    {
                        break;
                    }
                }
                // The ellipsis is appended whenever the loop stopped that way.
                return Str + (i > 19 ? "......" : "");
            }
        }
    }

    /// <summary>
    /// 库存状况数据列表数据源
    /// </summary>
    [Serializable]
    public class MultiStockStatusListDataSource : XWDbPagerDataSource
    {
        public MultiStockStatusListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {

            queryParams = pageParams;
            // Text filters are reset once here; later queries reuse the cleared values unless
            // something sets them again.
            queryParams["usercode"] = "";
            queryParams["fullname"] = "";
            queryParams["entrycode"] = "";
            queryParams["standard"] = "";
            queryParams["type"] = ""; //型号
            queryParams["area"] = ""; //产地
            queryParams["ktypename"] = pageParams["ktypename"].ToString();
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams.CheckSetValue("startdate", "");
            // The procedure takes the product id as PTypeID, copied from the typeid key.
            queryParams["PTypeID"] = queryParams["typeid"];
            // Runs through AppUtilsFunction with the parameter dictionary rather than with the
            // dbHelper argument.
            return AppUtilsFunction.ExecuteProcedure("Gp_QueryMultiStockList", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("borrowqty");
            items.Add("lendqty");
            items.Add("sjczqty");
            items.Add("total");
        }
    }
}
