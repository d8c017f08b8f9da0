/*
 * Builds a sales report from the stored procedure FN_FZDJTJGetAllVchLbk, always run in mode "S".
 * The page service puts a date caption, masking text, a print flag and the data source into
 * Context. When the pager queries, the data source passes its DbHelper and the saved page
 * parameters to the helper. The helper binds the procedure inputs, runs the procedure, and then
 * adds margin and share columns computed over the whole result.
 */
using System;
using System.Web.Services;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.Common;
using System.Data;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
    public class UQrySaleListPService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The caption joins the two raw page parameters with "至", so startdate and enddate
            // must both be present; no defaults are filled here.
            Context["QueryDate"] = PageParams["startdate"].ToString() + "至" + PageParams["enddate"].ToString();
            // ReplaceText is an empty string when UserLimit.XSPHB_CBCK holds and "****" otherwise.
            Context["ReplaceText"] = UserLimit.XSPHB_CBCK ? "" : "****";
            Context["enablePrint"] = UserLimit.XSPHB_DY;
            Context["UQrySaleListPDataSource"] = new UQrySaleListPDataSource(PageParams);
            AppUtils.GetDigits(Context);
        }
    }

    [Serializable]
    public class UQrySaleListPDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// pageParams is kept in queryParams, which DoQuery later hands to the helper unchanged.
        /// </summary>
        public UQrySaleListPDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UQrySaleListPDataSourceHelper helper = new UQrySaleListPDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }

        /// <summary>
        /// Each name must match a column of the table DoQuery returns; mltotal exists only because
        /// FormatData adds it after the procedure call.
        /// </summary>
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

    public class UQrySaleListPDataSourceHelper
    {
        private DbHelper dbHelper;
        public UQrySaleListPDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        /// <summary>
        /// The product filter comes from the parid key, not ptypeid, and several procedure inputs
        /// are fixed to empty strings or 0. vchtype falls back to an empty string when missing.
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams)
        {
            dbHelper.AddParameter("@cMode", "S");                                       //查询门市销售退货清单（原:销售零售成本利润表）
            dbHelper.AddParameter("@szAtypeId", string.Empty);                          //账户
            dbHelper.AddParameter("@szPtypeId", queryParams["parid"]);                  //商品
            dbHelper.AddParameter("@szBtypeId", queryParams["btypeid"]);                //往来单位
            dbHelper.AddParameter("@szEtypeId", queryParams["etypeid"]);                //经手人
            dbHelper.AddParameter("@szKtypeId", queryParams["ktypeid"]);                //仓库        
            dbHelper.AddParameter("@szBranchId", queryParams["ctypeid"]);               //机构
            dbHelper.AddParameter("@szInputno", string.Empty);                          //流水1
            dbHelper.AddParameter("@szBeginData", queryParams["startdate"]);            //起始日期
            dbHelper.AddParameter("@szEndData", queryParams["enddate"]);                //截止日期
            dbHelper.AddParameter("@szKtypeIdOut", string.Empty);                       //仓库
            dbHelper.AddParameter("@ifjs", 0);                                          //ifjs
            dbHelper.AddParameter("@PriceMode", string.Empty);
            dbHelper.AddParameter("@szCategory", 0);
            dbHelper.AddParameter("@szSeason", 0);
            dbHelper.AddParameter("@vchtype", queryParams.GetValue<string>("vchtype", "")); //单据类型
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            DataTable temp = new DataTable();
            temp = dbHelper.ExecuteProcedure("FN_FZDJTJGetAllVchLbk");//调用存储过程,查数据               
            return FormatData(temp);
        }
        /// <summary>
        /// Two passes are needed because each row's shares depend on grand totals known only after
        /// every row is read. Example: rows (total 300, cost 200) and (100, 50) give a grand total
        /// of 400 and a grand margin of 150. Row one then gets mltotal 100, xsbz 75 and mlbz 66.67,
        /// and row two gets 50, 25 and 33.33.
        /// </summary>
        private DataTable FormatData(DataTable table)
        {
            decimal xstotal = 0;
            decimal total = 0;
            decimal CostTotal = 0;
            table.Columns.Add("mltotal", typeof(decimal));
            table.Columns.Add("xsbz", typeof(decimal));
            table.Columns.Add("mlbz", typeof(decimal));
            DataRow row;
            foreach (DataRow r in table.Rows)
            {
                row = r;
                // A DBNull in total or CostTotal makes Convert.ToDecimal throw, so the procedure
                // must return numbers in both columns.
                total += Convert.ToDecimal(row["total"]);
                CostTotal += Convert.ToDecimal(row["CostTotal"]);//成本和
            }
            foreach (DataRow r in table.Rows)
            {
                row = r;
                xstotal = Convert.ToDecimal(row["total"]) - Convert.ToDecimal(row["CostTotal"]);
                row["mltotal"] = xstotal;

                // A zero grand total leaves the share as DBNull instead of dividing by zero; mlbz
                // below does the same when the grand margin is zero.
                if (total == 0)
                {
                    row["xsbz"] = DBNull.Value;
                }
                else
                {
                    row["xsbz"] = NumberUtils.Round(Convert.ToDecimal(row["total"]) / (decimal)total * 100, 2);
                }

                if (total - CostTotal == 0)
                {
                    row["mlbz"] = DBNull.Value;
                }
                else
                {
                    row["mlbz"] = NumberUtils.Round(xstotal / ((decimal)total - (decimal)CostTotal) * 100, 2);
                }
            }
            return table;
        }
    }
}
