/*
 * Serves the retail-sale-by-bill detail page. Initialize copies each filter from PageParams into
 * Context["info"], substituting empty strings or the default date range when a value is missing.
 * The deferred data source hands PageParams to a helper, which normalises ochildfullname and fills
 * the FN_SaleBillDetail procedure parameters. Unless ifshowred is true, the helper then returns a
 * copy of the result without rows whose RedOld is 'T'. OutStock, Instock and Total are the summary
 * columns.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Web.Services;
namespace CarpaServer.SaleSystem
{


    public class UQueryRetailSaleForBillDetailService : PageService
    {


        override public void Initialize()
        {
            base.Initialize();
            // A missing key or a null value falls back to the default; any other value, including
            // an empty string, is kept as given.
            string startdate = PageParams.ContainsKey("startdate") && PageParams["startdate"] != null ? PageParams["startdate"].ToString() : AppUtils.CheckMonthProcDate();
            string enddate = PageParams.ContainsKey("enddate") && PageParams["enddate"] != null ? PageParams["enddate"].ToString() : AppUtils.GetCruDate(); 

            IHashObject info = new HashObject(); 
            info["ptypeid"] = PageParams.ContainsKey("ptypeid") && PageParams["ptypeid"] != null ? PageParams["ptypeid"].ToString() : ""; 
            info["pfullname"] = PageParams.ContainsKey("pfullname") && PageParams["pfullname"] != null ? PageParams["pfullname"].ToString() : ""; 
            info["ctypeid"] = PageParams.ContainsKey("ctypeid") && PageParams["ctypeid"] != null ? PageParams["ctypeid"].ToString() : ""; 
            info["cfullname"] = PageParams.ContainsKey("cfullname") && PageParams["cfullname"] != null ? PageParams["cfullname"].ToString() : ""; 
            info["ktypeid"] = PageParams.ContainsKey("ktypeid") && PageParams["ktypeid"] != null ? PageParams["ktypeid"].ToString() : ""; 
            info["kfullname"] = PageParams.ContainsKey("kfullname") && PageParams["kfullname"] != null ? PageParams["kfullname"].ToString() : ""; 
            info["btypeid"] = PageParams.ContainsKey("btypeid") && PageParams["btypeid"] != null ? PageParams["btypeid"].ToString() : ""; 
            info["bfullname"] = PageParams.ContainsKey("bfullname") && PageParams["bfullname"] != null ? PageParams["bfullname"].ToString() : ""; 
            info["ifstop"] = PageParams.ContainsKey("ifstop") && PageParams["ifstop"] != null ? PageParams["ifstop"] : 1; 
            info["startdate"] = startdate; 
            info["enddate"] = enddate;
            info["ifstop"] = PageParams.ContainsKey("ifstop") && PageParams["ifstop"] != null ? PageParams["ifstop"].ToString() : ""; 
            info["ifxiaopiao"] = PageParams.ContainsKey("ifxiaopiao") && PageParams["ifxiaopiao"] != null ? PageParams["ifxiaopiao"].ToString() : ""; 
            info["ifdraft"] = PageParams.ContainsKey("ifdraft") && PageParams["ifdraft"] != null ? PageParams["ifdraft"].ToString() : ""; 
            Context["info"] = info; 
            // The query is driven by PageParams itself; info is stored in Context separately.
            Context["UQueryRetailSaleForBillDetailDataSource"] = new UQueryRetailSaleForBillDetailDataSource(PageParams);
           Context["PrintEnable"] = UserLimit.LSXSTJ_DY;
        }


    }

    [DelayQuery()]
    [Serializable]
    public class UQueryRetailSaleForBillDetailDataSource : XWDbPagerDataSource
    {
        public UQueryRetailSaleForBillDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams; 
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UQueryRetailSaleForBillDetailDataSourceHelper helper=new UQueryRetailSaleForBillDetailDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
        /// <summary>
        /// Only these three columns are added; the base class's summary items are not requested
        /// here.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("OutStock");
            items.Add("Instock");
            items.Add("Total");
        }
    }

    public class UQueryRetailSaleForBillDetailDataSourceHelper
    {
        private DbHelper dbHelper;
        public UQueryRetailSaleForBillDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams)
        {


            // A missing key and a null or empty value are both replaced by "全部", so @SaleTraitname
            // always receives a non-empty string.
            if (!queryParams.ContainsKey("ochildfullname"))
            {
                queryParams["ochildfullname"] = "全部";
            }
            else
            {
                if (queryParams["ochildfullname"] == null || queryParams["ochildfullname"].ToString() == "")
                {
                    queryParams["ochildfullname"] = "全部";
                }
            }

            // ifshowred must hold a boxed bool, because a null or non-bool value makes this cast
            // throw before any parameter is added.
            bool showred = (bool)queryParams["ifshowred"];

            // @Mode is fixed to "lsxstj" for this report.
            dbHelper.AddParameter("@Mode", "lsxstj");
            dbHelper.AddParameter("@startdate", queryParams["startdate"]);
            dbHelper.AddParameter("@enddate", queryParams["enddate"]);
            dbHelper.AddParameter("@PtypeId",  queryParams["ptypeid"]);
            dbHelper.AddParameter("@BtypeId",  queryParams["btypeid"]);
            // @EtypeId and @dtypeId are always sent as empty strings; this query offers no filter
            // for them.
            dbHelper.AddParameter("@EtypeId", "");
            dbHelper.AddParameter("@KtypeId",  queryParams["ktypeid"]);
            dbHelper.AddParameter("@Branchid", queryParams["ctypeid"]);
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            dbHelper.AddParameter("@dtypeId", "");
            dbHelper.AddParameter("@SaleTraitname", queryParams["ochildfullname"]);
            dbHelper.AddParameter("@IsStop",  queryParams["ifstop"]);
            dbHelper.AddParameter("@ifxiaopiao",  queryParams["ifxiaopiao"]);
            dbHelper.AddParameter("@ifdraft",  queryParams["ifdraft"]);

  

            DataTable dt = dbHelper.ExecuteProcedure("FN_SaleBillDetail");


            // With showred true, the procedure's table is returned untouched. Otherwise it is
            // replaced by the filtered copy from FormatData.
            if (!showred)
            {

                dt = FormatData(dt);
            }

            return dt;

        }

     

        private DataTable FormatData(DataTable  table)
        {
            DataView dv = table.DefaultView;
            // The row filter keeps only rows whose RedOld column differs from 'T'.
            dv.RowFilter = "RedOld <>'T' ";
            // ToTable copies the rows that pass the filter into a new DataTable. The caller
            // therefore gets a table that holds only those rows, not a filtered view over the
            // original.
            table = dv.ToTable();
             
            return table;
        }
    }

}
