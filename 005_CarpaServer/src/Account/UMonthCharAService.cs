/*
 * Builds one chart series of monthly amounts from the first row of the grid data that the page
 * posts. The constructor stores the parameters and calls DoRefresh at once, so the series exists
 * as soon as the source is created. DoRefresh lays the row's month columns out in a scratch
 * DataTable, one row per month, and FillChartItem turns each of those rows into a chart
 * coordinate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Account
{
    /// <summary>
    /// 月展示图A
    /// </summary>
    public class UMonthCharAService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["UMonthCharADataSource"] = new UMonthCharADataSource(PageParams);
        }

    }

    [Serializable]
    public class UMonthCharADataSource : ChartDataSource
    {
        public UMonthCharADataSource(IHashObject pageParams)
        {
            queryParams = pageParams;
            DoRefresh();
        }
        protected override void DoRefresh()
        {
            IList gridData = queryParams["griddata"] as IList;
            DataTable dttemp = new DataTable();
            dttemp.Columns.Add("QueryTime", typeof(string));
            dttemp.Columns.Add("sum_qty", typeof(decimal));
            dttemp.Columns.Add("fullname", typeof(string));
            // With no griddata the scratch columns exist but no series is added, so the chart is
            // empty.
            if (gridData == null || gridData.Count == 0)
                return;
            IHashObject firstData = gridData[0] as HashObject;
            // The month count comes from the row's field count, starting at 1: a row with 13
            // fields yields months 1 to 12.
            for (int i = 1; i < firstData.Count; i++)
            {
                DataRow r = dttemp.NewRow();
                string queryTime, colamount;
                // Month numbers below 10 get a leading zero to match two-digit column names: i = 3
                // reads sale03, i = 11 reads sale11.
                if (i < 10)
                {
                    colamount = "sale0" + i.ToString();
                }
                else
                {
                    colamount = "sale" + i.ToString();
                }
                queryTime = i.ToString() + "月";
                r[0] = queryTime;
                r[1] = firstData[colamount];
                r[2] = "发生金额";
                dttemp.Rows.Add(r);
            }

            // Every scratch row carries the same label, so this filter selects all of them for the
            // one series.
            FillChartItem(AddItem("发生金额"), dttemp.Select("FullName='发生金额'"));
        }


        private void FillChartItem(ChartItem chartItem, DataRow[] rows)
        {
            foreach (DataRow r in rows)
            {
                // The month text becomes the x value and the amount, converted to double, the y
                // value.
                chartItem.AddCoordinate(r["QueryTime"].ToString(), Convert.ToDouble(r["sum_qty"]));
            }
        }
    }
}
