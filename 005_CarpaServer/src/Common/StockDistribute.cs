/*
 * Serves a stock distribution page for one product. Initialize copies the product's name, code and
 * id into the context, hands PageParams to a paged data source, and sets column visibility from
 * the operator's stockDistributing authority. The data source delegates its query to a helper that
 * calls Web_BillStockDistributing and returns the resulting table unchanged. A web method looks up
 * a product's usercode by typeid.
 */
namespace CarpaServer.Common
{
	using System;
	using System.Data;
	using Galbenia.Web.Ajax;
	using Galbenia.Web.Script;
	using Galbenia.XiWa.Script;
	
	[NeedLogin]	// 用于指明当前页面是否需要登录
	public class StockDistributeService : PageService
	{
		// 页面初始化函数，在页面首次加载时被调用
		public override void Initialize()
		{
			base.Initialize();
			Context["StockDistributeDataSource"] = new FillStockDistributeDataSource(PageParams);
			// pfullname, pusercode and ptypeid must all be present; they are exposed both singly
			// and together as the pds object.
			Context["pfullname"] = PageParams["pfullname"].ToString();
			Context["pusercode"] = PageParams["pusercode"].ToString();
			Context["ptypeid"] = PageParams["ptypeid"].ToString();
			IHashObject queryParams = new HashObject();
			queryParams["pfullname"] = PageParams["pfullname"].ToString();
			queryParams["pusercode"] = PageParams["pusercode"].ToString();
			queryParams["ptypeid"] = PageParams["ptypeid"].ToString();
			Context["pds"] = queryParams;
			
			CarpaServer.Service.OperatorBillAuthority auth=new CarpaServer.Service.OperatorBillAuthority(UserInfo.UserID,"stockDistributing");
            Context["dwgxVisible"] = auth.CanShow("dwgx");
            Context["qtyVisible"] = auth.CanShow("qty");
            Context["fzslVisible"] = auth.CanShow("fzsl");
            Context["priceVisible"] = auth.CanShow("price");
            Context["totalVisible"] = auth.CanShow("total");
		}

		[NeedSyncProxy]
		[WebMethod]
		public string GetPUserCode(string ptypeid)
		{
			// The typeid is sent as a query parameter rather than joined into the SQL text, and
			// only the first row's usercode is returned.
			using(DbHelper helper=AppUtils.CreateDbHelper())
			{
				helper.AddParameter("@typeid", ptypeid);
				IHashObject row=helper.SelectFirstRow("select usercode from ptype where typeid=@typeid");
				return row["usercode"].ToString();
			}
		}
	}

	[Serializable]
    public class FillStockDistributeDataSource : XWDbPagerDataSource
	{
        public FillStockDistributeDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // Keeps the PageParams reference, so DoQuery reads ptypeid and stypeid from the page's
            // own parameters.
            queryParams = pageParams;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("virtualqtysql");
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            FillStockDistributeDataSourceHelper helper = new FillStockDistributeDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
	}
	
    public class FillStockDistributeDataSourceHelper
    {
        private DbHelper dbHelper;
        public FillStockDistributeDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(System.Collections.Generic.IDictionary<string, object> queryParams)
        {
            // Apart from the user, product and stypeid, the arguments are fixed: 00000, then six
            // empty strings, then the configured VirtualQtySQL.
            return GetResultTable(dbHelper.ExecuteProcedure("Web_BillStockDistributing", UserInfo.UserID,
                                                     queryParams["ptypeid"], queryParams["stypeid"],
                                                     ("00000"),"", "","","","","",UserConfig.VirtualQtySQL));
        }

        /// <summary>
        /// Passes the table through unchanged.
        /// </summary>
        public DataTable GetResultTable(DataTable dt)
        {
            return dt;
        }
    }
}
