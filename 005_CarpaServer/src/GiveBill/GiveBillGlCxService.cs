/*
 * Serves a paged list of gift records taken from sales or purchase bills. The page service puts
 * the data source into the context. The data source runs GP_QueryGiveFromSaleOrBuy with the page
 * parameters plus the logged-in user's ID, then adds two label columns to every row.
 */
using System;
using System.Data;


using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.GiveBill
{
    [NeedLogin]
    public class GiveBillGlCxService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["GiveBillGlCxDataSource"] = new GiveBillGlCxDataSource(this.PageParams);

        }
    }

    [Serializable]
    public class GiveBillGlCxDataSource : XWDbPagerDataSource
    {
        public GiveBillGlCxDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // This writes into the page parameters object itself, so any OperatorID the client
            // sent is replaced by the current user.
            this.queryParams["OperatorID"] = UserInfo.UserID;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            DataTable dt=AppUtilsFunction.ExecuteProcedure("GP_QueryGiveFromSaleOrBuy", queryParams);
            //类型只能为销售和采购，不再详细分类
            dt.Columns.Add("col1" ,typeof(string));
            dt.Columns.Add("col2", typeof(string));
            foreach (DataRow dr in dt.Rows)
            {
                // Rows whose billtype is "11" get the sale labels. Every other billtype falls into
                // the purchase labels.
                if (dr["billtype"].ToString() == "11")
                {
                    dr["col1"] = "销售出库单";
                    dr["col2"] = "赠送单";
                }
                else
                {
                    dr["col1"] = "采购入库单";
                    dr["col2"] = "获赠单";
                }
            }
            return dt;

        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Only billcount is totalled in the summary row.
            items.Add("billcount");
        }
    }
}
