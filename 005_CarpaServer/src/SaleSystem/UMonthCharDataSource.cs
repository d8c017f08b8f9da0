/*
 * Turns one or two grid rows of monthly figures into chart series: the first row becomes a 数量
 * (quantity) series and the second, when present, a 金额 (amount) series. The constructor stores the
 * page params and calls DoRefresh at once. DoRefresh reads griddata and builds a table of month
 * label, value and series name, then hands each series' rows to FillChartItem, which adds the
 * chart coordinates.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data;
using System.Collections;
using CarpaServer.Service;

namespace CarpaServer.SaleSystem
{
    [Serializable]
    public class UMonthCharDataSource : ChartDataSource
    {
        public UMonthCharDataSource(IHashObject pageParams)
        {
            this.queryParams = pageParams;
            this.DoRefresh();
        }

        protected override void DoRefresh()
        {
            // When griddata is missing or empty, DoRefresh returns after creating the columns and
            // adds no series.
            IList gridData = queryParams["griddata"] as IList;
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("QueryTime",typeof(string));
            dataTable.Columns.Add("sum_qty", typeof(decimal));
            dataTable.Columns.Add("fullname", typeof(string));
            if ( gridData==null || gridData.Count == 0) return;
            IHashObject hashObj = gridData[0] as HashObject;
            int i = 1;
            // The loop runs from 1 to Count minus 1, so a row with 13 fields yields months 1
            // through 12. Keys are zero-padded below 10: i = 3 gives sale03 and i = 11 gives
            // sale11.
            for (; i < hashObj.Count; i++)
            {
                DataRow row = dataTable.NewRow();
                string m_string;
                if (i < 10)
                {
                    m_string = "sale0" + i.ToString();
                }
                else
                {
                    m_string = "sale" + i.ToString();
                }
                string m_Month=i.ToString()+"月";
                row[0]=m_Month;
                // A missing month value becomes 0 instead of a null in the decimal column.
                row[1] = hashObj[m_string] == null ? (object)0 : hashObj[m_string];
                row[2] = "数量";
                dataTable.Rows.Add(row);
            }
            // Rows for both series share one table, so each series is selected by its name before
            // its points are added.
            this.FillChartItem(AddItem("数量"), dataTable.Select("FullName='数量'"));
            if (gridData.Count > 1)
            {
                hashObj = gridData[1] as HashObject;
                i = 1;
                for (; i < hashObj.Count; i++)
                {
                    DataRow row = dataTable.NewRow();
                    string m_string;
                    if (i < 10)
                    {
                        m_string = "sale0" + i.ToString();
                    }
                    else
                    {
                        m_string = "sale" + i.ToString();
                    }
                    string m_Month = i.ToString() + "月";
                    row[0] = m_Month;
                    // Same null-to-zero rule as the first series, written with ??.
                    row[1] = hashObj[m_string] ?? (object)0;
                    row[2] = "金额";
                    dataTable.Rows.Add(row);
                }
                this.FillChartItem(AddItem("金额"), dataTable.Select("FullName='金额'"));
            }
        }

        /// <summary>
        /// Each row becomes one point, with the month label as X and sum_qty converted to double as
        /// Y.
        /// </summary>
        private void FillChartItem(ChartItem chartItem, DataRow[] rows)
        {
            foreach (DataRow row in rows)
            {
                chartItem.AddCoordinate((row["QueryTime"]).ToString(),Convert.ToDouble(row["sum_qty"]));
            }
        }
    }
}
