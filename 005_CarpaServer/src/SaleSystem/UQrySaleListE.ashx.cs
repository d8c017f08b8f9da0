/*
 * Serves a product sales statistics report. Initialize exposes the date range as a "start至end"
 * caption, the cost mask text and the print right, and registers UQrySaleListEDataSource over
 * PageParams. On query, the helper calls FN_FZDJTJGetAllVchLbk in mode E with the filters from
 * queryParams. FormatData then appends margin, sales-share and margin-share columns computed over
 * the whole result; mltotal, one of those added columns, is also among the summary items.
 */
using System;
using System.Web;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Common;

namespace CarpaServer.SaleSystem
{
    public class UQrySaleListEService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["QueryDate"] = this.PageParams["startdate"] + "至" + this.PageParams["enddate"];
            this.Context["UQrySaleListEDataSource"] = new UQrySaleListEDataSource(this.PageParams);
            this.Context["ReplaceText"] = (UserLimit.XSPHB_CBCK ? "" : "****");
            this.Context["enablePrint"] = UserLimit.XSPHB_DY;
            AppUtils.GetDigits(Context);
        }
    }

    [Serializable]
    public class UQrySaleListEDataSource : XWDbPagerDataSource
    {
        public UQrySaleListEDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UQrySaleListEDataSourceHelper helper = new UQrySaleListEDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("BeginDiscountTotal");
            items.Add("Total");
            items.Add("SaleDiscountTotal");
            items.Add("TaxTotal");
            items.Add("Tax_Total");
            items.Add("CostTotal");
            items.Add("mltotal");
        }
    }
    public class UQrySaleListEDataSourceHelper
    {
        private DbHelper dbHelper;

        public UQrySaleListEDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {

            dbHelper.AddParameter("@cMode", "E");//E:商品销售统计；B:客户销售排行
            dbHelper.AddParameter("@szAtypeId", string.Empty);
            dbHelper.AddParameter("@szPtypeId", queryParams["ptypeid"]);
            dbHelper.AddParameter("@szBtypeId", queryParams["btypeid"]);
            // parid must be non-null because ToString is called on it; the value "00000" is sent
            // as an empty string, and any other value is passed through unchanged.
            dbHelper.AddParameter("@szEtypeId", queryParams["parid"].ToString()=="00000"?"":queryParams["parid"]);
            dbHelper.AddParameter("@szKtypeId", queryParams["ktypeid"]);
            dbHelper.AddParameter("@szBranchId", queryParams["ctypeid"]);
            dbHelper.AddParameter("@szInputno", string.Empty);
            dbHelper.AddParameter("@szBeginData", queryParams["startdate"]);
            dbHelper.AddParameter("@szEndData", queryParams["enddate"]);
            dbHelper.AddParameter("@szKtypeIdOut", string.Empty);
            dbHelper.AddParameter("@ifjs", 0);
            dbHelper.AddParameter("@PriceMode", string.Empty);
            dbHelper.AddParameter("@szCategory", 0);
            dbHelper.AddParameter("@szSeason", 0);
            // A missing vchtype is sent as an empty string.
            dbHelper.AddParameter("@vchtype", queryParams.GetValue<string>("vchtype",""));
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());

            DataTable dt = new DataTable();
            dt = dbHelper.ExecuteProcedure("FN_FZDJTJGetAllVchLbk");
            return FormatData(dt);
        }
        /// <summary>
        /// Two passes are needed because each row's shares depend on grand totals: the first pass
        /// sums total and CostTotal over all rows, the second fills the new columns. Example: rows
        /// (total 200, cost 150) and (total 300, cost 200) give grand totals 500 and 350. Row one
        /// gets mltotal 50, xsbz 40 and mlbz 33.33; row two gets mltotal 100, xsbz 60 and mlbz
        /// 66.67. A zero grand total, or a zero overall margin, stores DBNull instead of dividing.
        /// </summary>
        private DataTable FormatData(DataTable table)
        {
            decimal mltotal = 0;
            decimal total = 0;
            decimal costtotal = 0;
            table.Columns.Add("mltotal", typeof(Decimal));
            table.Columns.Add("xsbz", typeof(Decimal));
            table.Columns.Add("mlbz", typeof(Decimal));
            foreach (DataRow dr in table.Rows)
            {
                // Convert.ToDecimal throws on DBNull, so total and CostTotal must be non-null in
                // every row.
                total += Convert.ToDecimal(dr["total"]);
                costtotal += Convert.ToDecimal(dr["CostTotal"]);
            }
            foreach (DataRow dr in table.Rows)
            {
                 mltotal =Convert.ToDecimal(dr["total"])-  Convert.ToDecimal(dr["CostTotal"]);
                dr["mltotal"] =mltotal ;
            
                if (total == 0)
                {
                    dr["xsbz"] = System.DBNull.Value;
                }
                else
                {
                    dr["xsbz"] = NumberUtils.Round(Convert.ToDecimal(dr["total"]) / total*100,2);
                }
                if ( (total-costtotal) == 0)
                {
                    dr["mlbz"] = System.DBNull.Value;
                }
                else
                {
                    dr["mlbz"] = NumberUtils.Round(mltotal / (total-costtotal)*100,2);
                }
            }
            return table;
        }
    }
}
