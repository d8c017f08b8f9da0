/*
 * Feeds a paged report of sale and stock quantities per ptypeid and colorid, spread over sizeid
 * columns that each carry saleqty and stockqty values. The constructor sets this layout on the
 * base pager. DoQuery, GetItemsCount and GetSummary each build their own query wrapper and open a
 * DbHelper from AppUtils.CreateDbHelper, ignoring the one passed in. DoAfterLoad then adds a
 * sale-to-stock percentage to every row that has stock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web;
using Galbenia.Web.UI;
using CarpaServer;
using System.Data.SqlClient;
using CarpaServer.DbPage;
using CarpaClient.SysUtils;
using System.Linq;
using System.Collections;
using CarpaServer.SysUtils;

namespace CarpaServer.Report
{
    [Serializable]
    [DelayQuery]
    public class PosSaleTrackDataSource : SpDrpDbPagerDataSource, IReportTemplate 
    {
        public PosSaleTrackDataSource() : base(AppUtils.UserInfo.ConnectionString)
        {
            this.ClearChildFields();
            this.DistributingColumn = "DistributingExpand";
            this.DistributingField = "sizeid";
            this.DistributingBaseTypeName = "pstype";
            this.AddChildField("saleqty");
            this.AddChildField("stockqty");
            this.AddDimensionField("ptypeid");
            this.AddAssistantKeyField("colorid");
            this.ShowDistributingTotal = true;
        }

        public override object GetQueryParams()
        {
            return base.GetQueryParams();
        }



        public override void SetQueryParams(IHashObject queryParams)
        {
            base.SetQueryParams(queryParams);
        }

        protected  override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            // The DbHelper argument is unused; the using block disposes this separately created
            // helper.
            using (DbHelper dbHelper_Main = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper queryWrapper = this.GetReportQueryWrapper(true, null);
                IList<string> sizeIdFilterList = new List<string>();
                foreach (DataRow dr in queryWrapper.ParamTable.Rows)
                {

                    // Only the first DistributingKeys parameter row is used. Its empty entries are
                    // dropped.
                    if (dr["ParaField"].ToString().Equals("DistributingKeys"))
                    {
                        
                        sizeIdFilterList = dr["ParaValue"].ToString().Split(',').Where(f => !string.IsNullOrEmpty(f)).ToList();
                        break;
                    }
                }
                if (sizeIdFilterList.Count > 0)
                {
                    for (int i = 0; i < sizeIdFilterList.Count; i++)
                        sizeIdFilterList[i] = sizeIdFilterList[i].PadLeft(5, '0');
                    this.DistributingKeys=sizeIdFilterList;

                }
                // The range is 1-based and inclusive, so first 0 and count 20 request rows 1 to
                // 20.
                queryWrapper.AddDataRecodeRange(first + 1, first + count);
                return queryWrapper.ExecuteDataProc(dbHelper_Main);
            }
        }

        protected  override int GetItemsCount()
        {
            using (DbHelper dbHelper_Main = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper queryWrapper = this.GetReportQueryWrapper(true, null);
                return queryWrapper.ExecuteDataCountProc(dbHelper_Main);
            }
        }

        protected  override DataTable GetSummary()
        {
            using (DbHelper dbHelper_Main = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper queryWrapper = this.GetReportQueryWrapper(true, null);
                // Totals saleqty and stockqty for each sizeid.
                queryWrapper.AddSummaryParam("sizeid", new[] { "saleqty", "stockqty" });
                return queryWrapper.ExecuteDataSummaryProc(dbHelper_Main);
            }
        }

        protected override DataTable DoAfterLoad(DataTable table)
        {
            DataTable dt = base.DoAfterLoad(table);
            //售进百分比


            string SaleQtyFormat = string.Empty;
            string StockQtyFormat = string.Empty;
            // When several columns end with these suffixes, the last one found wins.
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                string columnName = dt.Columns[i].ColumnName;
                if (columnName.EndsWith("_saleqty"))
                    SaleQtyFormat = columnName;
                if (columnName.EndsWith("_stockqty"))
                    StockQtyFormat = columnName;
            }
            decimal SaleQty;
            decimal StockQty;
            foreach (DataRow dr in dt.Rows)
            {
                // Empty or DBNull cells count as 0.
                SaleQty = string.IsNullOrEmpty(dr[SaleQtyFormat].ToString()) ? 0 : Convert.ToDecimal(dr[SaleQtyFormat]);
                StockQty = string.IsNullOrEmpty(dr[StockQtyFormat].ToString()) ? 0 : Convert.ToDecimal(dr[StockQtyFormat]);
                // Rows with zero stock keep their existing ssPercent. Sale 3 and stock 8 give
                // 37.5, stored as text.
                if (StockQty != 0)
                    dr["ssPercent"] = Math.Round(SaleQty / StockQty * 100, 2).ToString();

            }
            return dt;


        }
        #region IReportTemplate 成员
        public  IHashObject ReportPowerList
        {
            get {
                IHashObject data = new HashObject();
                data.Add("ReportPrintEnable", UserLimit.POSXCDTGZ_DY);
                return data; }
        }
        #endregion
    }
}
