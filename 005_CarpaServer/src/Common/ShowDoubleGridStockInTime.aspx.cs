/*
 * Serves a page showing two stock grids side by side, one for an in-side product and warehouse and
 * one for an out-side pair. Initialize reads the in and out parameters, builds one paged data
 * source per side, and varies the cargo arguments and cargo-space flags by bill type, with 173,
 * 174 and 175 handled specially. Each data source stores its arguments in a serializable parameter
 * object and passes them in a fixed order to the stored procedure GP_QuerystockQuantity. The page
 * also gets price-masking strings, a read-only flag for bqty taken from the operator's bill
 * authority, and the list of columns to total.
 */
namespace CarpaServer.Common
{
	using System;
	using System.Data;
	using System.Collections.Generic;
	using Galbenia.Web.Ajax;
	using Galbenia.Web.Script;
	using Galbenia.XiWa.Script;
	

	[NeedLogin]	// 用于指明当前页面是否需要登录
	public class ShowDoubleGridStockInTimeService : PageService
	{
		// 页面初始化函数，在页面首次加载时被调用
		public override void Initialize()
		{
			base.Initialize();
			// These keys are read through the indexer and ToString, so each must be present with a
			// non-null value; the keys read with GetValue below fall back to an empty string when
			// absent.
			string usercodein=((IDictionary<string,object>)PageParams)["usercodein"].ToString();
			string qtyin=((IDictionary<string,object>)PageParams)["qtyin"].ToString();
			string isunittwoin=((IDictionary<string,object>)PageParams)["isunittwoin"].ToString();
			string ktypeidin=((IDictionary<string,object>)PageParams)["ktypeidin"].ToString();
			
			string usercodeout=((IDictionary<string,object>)PageParams)["usercodeout"].ToString();
			string qtyout=((IDictionary<string,object>)PageParams)["qtyout"].ToString();
			string isunittwoout=((IDictionary<string,object>)PageParams)["isunittwoout"].ToString();
			string ktypeidout=((IDictionary<string,object>)PageParams)["ktypeidout"].ToString();
			string vbilltype=((IDictionary<string,object>)PageParams)["billtype"].ToString();

            string vptypeidin = ((IDictionary<string, object>)PageParams)["ptypeidin"].ToString();
            string vptypeidout = ((IDictionary<string, object>)PageParams)["ptypeidout"].ToString();
            string stypeid=PageParams.GetValue<string>("stypeid","");
			
			string cargoidin=((IDictionary<string,object>)PageParams)["incargoid"].ToString();
			string cargofullnamein=PageParams.GetValue<string>("incargofullname","");
			
			string outcargoid=((IDictionary<string,object>)PageParams)["outcargoid"].ToString();
			string outcargofullname=PageParams.GetValue<string>("outcargofullname","");

            string ingoodsnumbers = PageParams.GetValue<string>("ingoodsnumbers", "");
            string inProduceDates = PageParams.GetValue<string>("inProduceDates", "");
            string inValidDates = PageParams.GetValue<string>("inValidDates", "");
            string inItemIDs = PageParams.GetValue<string>("inItemIDs", "");
            string inIsCombineds = PageParams.GetValue<string>("inIsCombineds", "");

            string outgoodsnumbers = PageParams.GetValue<string>("outgoodsnumbers", "");
            string outProduceDates = PageParams.GetValue<string>("outProduceDates", "");
            string outValidDates = PageParams.GetValue<string>("outValidDates", "");
            string outItemIDs = PageParams.GetValue<string>("outItemIDs", "");
            string outIsCombineds = PageParams.GetValue<string>("outIsCombineds", "");
            
			// Warehouse names are wrapped in 【】 for display; the third argument "1" is passed as
			// is to GetBaseInfoNoOrder.
			Context["inkfullname"]="【"+CarpaServer.Stock.StockUtils.GetBaseInfoNoOrder("stock",ktypeidin,"1") +"】";
			Context["outkfullname"]="【"+CarpaServer.Stock.StockUtils.GetBaseInfoNoOrder("stock",ktypeidout ,"1") +"】";
			Context["userDeRowCount"]=UserInfo.UserDeRowCount;
			// For bill type 173 the in-side grid gets empty strings for all four cargo arguments;
			// other types pass the received cargo ids and names.
			if(vbilltype=="173")
			{
                Context["InStockInTimeDataSource"]=new InStockInTimeDataSource(vptypeidin,qtyin,isunittwoin,ktypeidin,stypeid,"","","","", ingoodsnumbers, inProduceDates, inValidDates, inItemIDs, inIsCombineds);
			} 
			else
			{

                Context["InStockInTimeDataSource"] = new InStockInTimeDataSource(vptypeidin, qtyin, isunittwoin, ktypeidin, stypeid, cargoidin, cargofullnamein, outcargoid, outcargofullname, ingoodsnumbers, inProduceDates, inValidDates, inItemIDs, inIsCombineds);
			}
			// For 174 the out-side grid gets empty cargo arguments. For 173 only the in-side cargo
			// id and name are blanked and the out-side cargo values still pass through. Any other
			// type passes all four.
			if(vbilltype=="174")
			{

                Context["OutStockInTimeDataSource"] = new OutStockInTimeDataSource(vptypeidout, qtyout, isunittwoout, ktypeidout, stypeid, "", "", "", "", outgoodsnumbers, outProduceDates, outValidDates, outItemIDs, outIsCombineds);
			} 
			else
			{
				if(vbilltype=="173")
				{
					// These locals are cleared after the in-side source was already built, so they
					// affect only the out-side source.
					cargoidin="";
					cargofullnamein="";

                    Context["OutStockInTimeDataSource"] = new OutStockInTimeDataSource(vptypeidout, qtyout, isunittwoout, ktypeidout, stypeid, cargoidin, cargofullnamein, outcargoid, outcargofullname, outgoodsnumbers, outProduceDates, outValidDates, outItemIDs, outIsCombineds);
				}
				else
                    Context["OutStockInTimeDataSource"] = new OutStockInTimeDataSource(vptypeidout, qtyout, isunittwoout, ktypeidout, stypeid, cargoidin, cargofullnamein, outcargoid, outcargofullname, outgoodsnumbers, outProduceDates, outValidDates, outItemIDs, outIsCombineds);
			}

            // Each price column shows its real value when the matching limit is granted and the
            // mask **** when it is not; an empty string means no mask.
            Context["showPrice1"] = Limit.LIMIT_DEFAULT_SALEPRICE1 ? "" : "****";
            Context["showPrice2"] = Limit.LIMIT_DEFAULT_SALEPRICE2 ? "" : "****";
            Context["showPrice3"] = Limit.LIMIT_DEFAULT_SALEPRICE3 ? "" : "****";
            Context["showPrice4"] = Limit.LIMIT_DEFAULT_SALEPRICE4 ? "" : "****";
            Context["showCostPrice"] = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Context["showRecPrice"] = Limit.LIMIT_CHECKRECPRICE ? "" : "****";
		    // The wxqty column is shown only for bill types 165 to 175, and only when the product
		    // name is V3 or A8.
		    Context["showwxqty"]=(AppUtils.ListContains("165,166,167,168,169,170,171,172,173,174,175",vbilltype) && (AppUtils.productName=="V3"||AppUtils.productName=="A8"));
			// Bill type 160 is looked up in the authority table as 160Out; every other type uses
			// its own code.
			CarpaServer.Service.OperatorBillAuthority auth=new CarpaServer.Service.OperatorBillAuthority(UserInfo.UserID,vbilltype.Equals("160")?"160Out":vbilltype);
			// bqty is read-only when the page is opened with _auditFlag set or when the operator's
			// authority marks mqty read-only.
			Context["bqtyReadOnly"] = PageParams.GetValue<bool>("_auditFlag",false) || auth.CanReadonly("mqty") ;
			// Bill type 175 turns off cargo space on both sides. Otherwise both sides follow the
			// mngcargospace setting, with 173 turning off the in side and 174 the out side.
			if (vbilltype=="175")
			{
				Context["IfUseCargoSpacein"]=false;
                Context["IfUseCargoSpaceout"] = false;
			}
			else
			{
				Context["IfUseCargoSpacein"]=UserConfig.mngcargospace;
                Context["IfUseCargoSpaceout"] = UserConfig.mngcargospace;
				if (vbilltype=="173")
				{
					Context["IfUseCargoSpacein"]=false;
				}
                if (vbilltype == "174")
				{
					Context["IfUseCargoSpaceout"]=false;
				}
                
			}
		}
	}
	
	/// <summary>
	/// Serializable holder of the in-side arguments that DoQuery passes to the procedure.
	/// </summary>
	[Serializable]
    public class QueryInStockInTimeDataParams
	{
		public string usercode;
		public string qty;
		public string isunittwo;
		public string ktypeid;
		public string ptypeid;
		public string stypeid;
		public string cargoidin;
		public string cargofullnamein;
		public string outcargoid;
		public string outcargofullname;
        public string ingoodsnumbers;
        public string inProduceDates;
        public string inValidDates;
        public string inItemIDs;
        public string inIsCombineds;
	}

	

	[Serializable]
    public class InStockInTimeDataSource : XWDbPagerDataSource<QueryInStockInTimeDataParams>
	{
        public InStockInTimeDataSource(string ptypeid, string qty, string isunittwo, string ktypeid, string stypeid, string cargoidin, string cargofullnamein, string outcargoid, string outcargofullname,
            string ingoodsnumbers, string inProduceDates, string inValidDates, string inItemIDs, string inIsCombineds)
			: base(UserInfo.ConnectionString)
		{
			queryParams.qty=qty;
			queryParams.isunittwo=isunittwo;
			queryParams.ktypeid=ktypeid;
			queryParams.ptypeid=ptypeid;
			queryParams.stypeid=stypeid;
			queryParams.cargoidin=cargoidin;
			queryParams.cargofullnamein=cargofullnamein;
			queryParams.outcargoid=outcargoid;
			queryParams.outcargofullname=outcargofullname;
            queryParams.ingoodsnumbers = ingoodsnumbers;
            queryParams.inProduceDates = inProduceDates;
            queryParams.inValidDates = inValidDates;
            queryParams.inItemIDs = inItemIDs;
            queryParams.inIsCombineds = inIsCombineds;
		}
		
		/// <summary>
		/// Arguments are positional: the operator id, then product, warehouse, quantity, unit flag
		/// and stypeid, then the four cargo values, then the five strings from ingoodsnumbers to
		/// inIsCombineds. Their order must match the procedure's parameter list.
		/// </summary>
		protected override DataTable DoQuery(DbHelper dbHelper)
		{
			return dbHelper.ExecuteProcedure("GP_QuerystockQuantity",UserInfo.UserID,queryParams.ptypeid ,
                queryParams.ktypeid, queryParams.qty, queryParams.isunittwo
                , queryParams.stypeid, queryParams.cargoidin, queryParams.cargofullnamein, queryParams.outcargoid
                , queryParams.outcargofullname, queryParams.ingoodsnumbers, queryParams.inProduceDates, queryParams.inValidDates, queryParams.inItemIDs, queryParams.inIsCombineds);
		}

		/// <summary>
		/// Columns totalled in the grid's summary row; the out-side source uses the same ten.
		/// </summary>
		public override void AddSummaryItems(SummaryItemCollection items)
		{
			items.Add("qty");
            items.Add("factqty");
			items.Add("rqty");
			items.Add("cqty");
            items.Add("kfhqty");
			items.Add("bqty");
			items.Add("buyorderqty");
			items.Add("saleorderqty");
			items.Add("salecanqty");
			items.Add("wxqty");
		}
	}

	/// <summary>
	/// Same shape as the in-side parameters minus ptypeid; the product id travels in usercode
	/// instead.
	/// </summary>
	[Serializable]
    public class QueryOutStockInTimeDataParams
	{
		public string usercode;
		public string qty;
		public string isunittwo;
		public string ktypeid;
		public string stypeid;
		public string cargoidin;
		public string cargofullnamein;
		public string outcargoid;
		public string outcargofullname;

		public string outgoodsnumbers;
        public string outProduceDates;
        public string outValidDates;
        public string outItemIDs;
        public string outIsCombineds;
	}

	[Serializable]
    public class OutStockInTimeDataSource : XWDbPagerDataSource<QueryOutStockInTimeDataParams>
	{
		/// <summary>
		/// Initialize passes the out-side product id as the first argument, so usercode here holds
		/// a ptypeid value.
		/// </summary>
		public OutStockInTimeDataSource(string usercode,string qty,string isunittwo,string ktypeid,string stypeid,string cargoidin,string cargofullnamein,string outcargoid,string outcargofullname,
		                                string outgoodsnumbers , string outProduceDates , string outValidDates , string outItemIDs , string outIsCombineds )
			: base(UserInfo.ConnectionString)
		{
			queryParams.usercode=usercode;
			queryParams.qty=qty;
			queryParams.isunittwo=isunittwo;
			queryParams.ktypeid=ktypeid;
			queryParams.stypeid=stypeid;
			queryParams.cargoidin=cargoidin;
			queryParams.cargofullnamein=cargofullnamein;
			queryParams.outcargoid=outcargoid;
			queryParams.outcargofullname=outcargofullname;
			queryParams.outgoodsnumbers = outgoodsnumbers;
            queryParams.outProduceDates = outProduceDates;
            queryParams.outValidDates = outValidDates;
            queryParams.outItemIDs = outItemIDs;
            queryParams.outIsCombineds = outIsCombineds;
		}
		
		/// <summary>
		/// usercode fills the same procedure position that the in-side source fills with ptypeid,
		/// so both grids run the same query shape with their own side's values.
		/// </summary>
		protected override DataTable DoQuery(DbHelper dbHelper)
		{
			return dbHelper.ExecuteProcedure("GP_QuerystockQuantity",UserInfo.UserID,queryParams.usercode ,queryParams.ktypeid, queryParams.qty, queryParams.isunittwo
			 ,queryParams.stypeid,queryParams.cargoidin,queryParams.cargofullnamein, queryParams.outcargoid
			,queryParams.outcargofullname, queryParams.outgoodsnumbers , queryParams.outProduceDates , queryParams.outValidDates , queryParams.outItemIDs , queryParams.outIsCombineds );
		}

		public override void AddSummaryItems(SummaryItemCollection items)
		{
			items.Add("qty");
            items.Add("factqty");
			items.Add("rqty");
			items.Add("cqty");
            items.Add("kfhqty"); 
			items.Add("bqty");
			items.Add("buyorderqty");
			items.Add("saleorderqty");
			items.Add("salecanqty");
			items.Add("wxqty");
		}
	}
}
