/*
 * Builds the chart data for a distribution report page. Initialize reads the grid description and
 * distribution list from the page parameters. It fetches the pager named by pagerID: the category
 * pager when chartType is 0, the date pager otherwise. It copies the pager's subtotal rows into a
 * separate table and puts the view's filter back. It then stores the ExistsCircus flag and a
 * MyChartDataSource in Context. MyChartDataSource turns each visible summed numeric field into one
 * chart series, with one point per distribution entry, taken as a column total over the copied
 * rows.
 */
using System;
using Galbenia.Common;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Security.Principal;

namespace Galbenia.Web.UI
{
    /// <summary>
    ///报表分布加载器
    /// </summary>
    public class DistributingChartService : DbPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string pagerID = PageParams.GetValue<string>("pagerID");
            IHashObject gridInfo = PageParams.GetValue<HashObject>("gridInfo");
            IList distList = PageParams.GetValue<IList>("distList");
            IList hidedFields = PageParams.GetValue<IList>("hidedFields");
            // Defaults to an empty list so the Contains check in GetDecimal works when the page
            // sends nothing.
            IList customerHidedFields = PageParams.GetValue<IList>("customerHidedFields", new List<String>());

            IHashObject numberDecimalScale = PageParams.GetValue<HashObject>("numberDecimalScale");
            string dateField = PageParams.GetValue<String>("dateField");
            int chartType = PageParams.GetValue<int>("chartType");//0 表示  类别分布  1 表示 时间分布 

            Context["dists"] = distList.Count;
            IHashObject numberFields = (IHashObject)(gridInfo["numberFields"]);
            // Read here, before gridInfo["summaryFields"] is replaced below. ExistsCircus
            // therefore sees the page's summary list, while the chart source sees the pager's
            // BaseSummaryFields.
            object[] summaryFields = (object[])(gridInfo["summaryFields"]);
            Context["numberCount"] = numberFields.Count;
            DataTable filteredTable = null;

            if (chartType == 0)
            {
                // The explicit cast throws InvalidCastException if pagerID names a pager of the
                // other kind, so chartType must match the pager registered under pagerID.
                DistributingQueryPager mypager = (DistributingQueryPager)GetPagerDataSource(pagerID);
                gridInfo["summaryFields"] = mypager.BaseSummaryFields;//使用还原前的汇总字段，
                // FilterSumRow saves the view's current RowFilter into this.rowFilter before
                // narrowing it, and the restore on the next line depends on that. The returned
                // table is a copy, so restoring the filter leaves it unchanged.
                filteredTable = FilterSumRow(mypager.QueryData.DefaultView);
                //还原为加载数据前的状态
                mypager.QueryData.DefaultView.RowFilter = this.rowFilter;
            }
            else
            {
                // Same sequence as the category branch, but for the date pager.
                DateDistributingQueryPager mypager = (DateDistributingQueryPager)GetPagerDataSource(pagerID);
                gridInfo["summaryFields"] = mypager.BaseSummaryFields;//使用还原前的汇总字段，
                filteredTable = FilterSumRow(mypager.QueryData.DefaultView);
                //还原为加载数据前的状态
                mypager.QueryData.DefaultView.RowFilter = this.rowFilter;
            }
            
            // Evaluated with the page's summary list captured above, not with BaseSummaryFields.
            Context["ExistsCircus"] = ExistsCircus(chartType, numberFields, summaryFields, distList, filteredTable);
            // The constructor builds every series immediately, reading gridInfo with
            // BaseSummaryFields already in place.
            Context["chart"] = new MyChartDataSource(filteredTable, gridInfo, numberDecimalScale, distList, chartType, hidedFields, customerHidedFields);
        }
        /// <summary>
        /// Returns 1 when at most one summary field is also a numeric field and there are at most
        /// 100 distribution entries; otherwise it returns 0. Example: summaryFields [qty, amount,
        /// memo] with numberFields keys qty and amount counts 2 and returns 0. With only qty summed
        /// and 30 entries it returns 1.
        /// </summary>
        private int ExistsCircus(int chartType, IHashObject numberFields, object[] summaryFields, IList DistList, DataTable dt)
        {
            int hasSummayNumberFields = 0;
            foreach (object summaryField in summaryFields)
            {
                if (numberFields.ContainsKey(summaryField.ToString()))
                {
                    hasSummayNumberFields++;
                }
            }
            if (hasSummayNumberFields > 1)
            {
                return 0;
            }
            if (DistList.Count > 100)
            {
                return 0;
            }
            object[] dists = (object[])DistList;
            return 1;

        }

        /// <summary>
        /// Filter the pager's view had before FilterSumRow changed it. FilterSumRow writes it and
        /// Initialize reads it back to restore the view.
        /// </summary>
        string rowFilter = "";
        /// <summary>
        /// 过滤出小计行数据
        /// </summary>
        /// <param name="dv"></param>
        /// <returns></returns>
        private DataTable FilterSumRow(DataView dv)
        {
            this.rowFilter = dv.RowFilter;

            // Without a SortNo column the earlier filter stays and every currently visible row is
            // copied. With one, the earlier filter is replaced, not combined.
            if (dv.Table.Columns.Contains("SortNo"))
            {
                dv.RowFilter = " SortNo%2=0";//小计sortNo为偶数
            }
            // ToTable copies the rows the view currently shows into a new DataTable.
            return dv.ToTable();
        }
    }

    /// <summary>
    /// 我的ChartDataSource
    /// </summary>
    [Serializable]
    public class MyChartDataSource : ChartDataSource
    {
        /// <summary>
        /// The source table is left out of serialization; only the other fields travel with a
        /// serialized instance.
        /// </summary>
        [NonSerialized]
        DataTable table;//此处不序列化
        /// <summary>
        /// Distribution entries, each becoming one chart point. Category entries supply typeid and
        /// caption; date entries supply name.
        /// </summary>
        IList distList;
        int chartType;
        string distributingTypeName;
        /// <summary>
        /// Maps a numeric column key to a value whose text is the series title and is matched
        /// against hidedFields.
        /// </summary>
        IHashObject numberFields;
        IList summaryFields;
        IList hidedFields;
        IHashObject numberDecimalScale;
        /// <summary>
        /// Column names whose totals GetDecimal leaves at zero.
        /// </summary>
        IList customerHidedFields;
        /// <summary>
        /// Keeps references to the passed table and lists. It calls DoRefresh last because building
        /// the series reads every field assigned above.
        /// </summary>
        public MyChartDataSource(DataTable sourceTable, IHashObject gridInfo, IHashObject numberDecimalScale, IList distList, int charType, IList hidedFields, IList customerHidedFields)
        {
            if (gridInfo.ContainsKey("distributingTypeName"))
            {
                distributingTypeName = gridInfo["distributingTypeName"].ToString();
            }
            this.numberFields = (IHashObject)(gridInfo["numberFields"]);
            this.summaryFields = (IList)(gridInfo["summaryFields"]);
            this.numberDecimalScale = numberDecimalScale;
            this.hidedFields = hidedFields;
            this.distList = distList;
            table = sourceTable;
            chartType = charType;

            this.customerHidedFields = customerHidedFields;

            DoRefresh();
        }



        protected override void DoRefresh()
        {
            // Items are cleared before rebuilding, so each refresh starts from an empty series
            // list.
            base.ClearItems();

            if (chartType == 0)
            {
                Refresh();
            }
            else
            {
                DateRefresh();
            }
        }

        /// <summary>
        /// 根据汇总的数字字段填充ChartItem
        /// </summary>
        private void Refresh()
        {
            string assertedType;
            // Series follow the enumeration order of numberFields. An entry becomes a series only
            // if its key is a summary field and its title is not in hidedFields.
            foreach (KeyValuePair<string, object> item in numberFields)
            {
                if (summaryFields.Contains(item.Key))
                {
                    assertedType = item.Value.ToString();
                    if (hidedFields.Contains(assertedType)) continue;//排除隐藏列
                    FillChartItem(assertedType, item.Key);
                }
            }
        }

        private void FillChartItem(string title, string numField)
        {
            // The cast requires distList to be an array of entries; the date path enumerates
            // distList directly instead.
            object[] dists = (object[])distList;
            ChartItem chartItem = null;

            chartItem = AddItem(title);
            foreach (IHashObject type in dists)
            {
                // Each point is rounded to numberDecimalScale[numField] digits when that entry
                // exists, otherwise to 2.
                int decimalDigitls = 2;
                if (numberDecimalScale.ContainsKey(numField))
                {
                    decimalDigitls = (int)numberDecimalScale[numField];
                }

                // The column read is the field key, an underscore and the entry's typeid; field
                // qty with typeid 7 reads column qty_7.
                var v = GetDecimal(numField + "_" + type["typeid"].ToString(), decimalDigitls);
                string caption = type["caption"].ToString();

                //截取前10个字符
                if (caption.Length > 10)
                {
                    caption = caption.Substring(0, 10);
                }
                decimal d;
                // GetDecimal returns the string "****" for masked data; it fails to parse here, so
                // masked totals are plotted as 0.
                if (!decimal.TryParse(v.ToString(), out d))
                {
                    d = 0;
                }
                chartItem.AddCoordinate(caption, d);
            }
        }

        private void DateRefresh()
        {
            foreach (KeyValuePair<string, object> item in numberFields)
            {
                if (summaryFields.Contains(item.Key))
                {
                    string assertedType = item.Value.ToString();
                    if (hidedFields.Contains(assertedType)) continue;//排除隐藏列
                    DateFillChartItem(assertedType, item.Key);
                }
            }
        }

        /// <summary>
        /// Works like FillChartItem, except the entry's name supplies both the column suffix and
        /// the caption: field qty with name Q1 reads column qty_Q1.
        /// </summary>
        private void DateFillChartItem(string title, string numField)
        {
            ChartItem chartItem = null;

            chartItem = AddItem(title);

            foreach (HashObject type in distList)
            {
                int decimalDigitls = 2;
                if (numberDecimalScale.ContainsKey(numField))
                {
                    decimalDigitls = (int)numberDecimalScale[numField];
                }

                var v = GetDecimal(numField + "_" + (type["name"]).ToString(), decimalDigitls);
                decimal d;
                if (!decimal.TryParse(v.ToString(), out d))
                {
                    d = 0;
                }
                string caption = (type["name"]).ToString();

                //截取前10个字符
                if (caption.Length > 10)
                {
                    caption = caption.Substring(0, 10);
                }

                chartItem.AddCoordinate(caption, d);
            }
        }



        /// <summary>
        /// Sums column numField over every row of the filtered table, skipping DBNull and text that
        /// does not parse as a decimal, then passes the total to NumberUtils.Round with digits.
        /// Example: values 1.5, DBNull and 2.25 give 3.75. A column listed in customerHidedFields
        /// contributes nothing. The first value containing '*' ends the loop and returns "****"
        /// instead of a number.
        /// </summary>
        private object GetDecimal(string numField, int digits)
        {
            decimal d = 0.0M;
            foreach (DataRow r in table.Rows)
            {
                if (r[numField] != DBNull.Value)
                {
                    //排除隐藏字段
                    if (customerHidedFields.Contains(numField))
                    {
                        continue;
                    }
                    string v = r[numField].ToString();
                    if (v.IndexOf('*') > -1)
                        return "****";
                    decimal t = 0.0M;
                    if (decimal.TryParse(v, out t))
                    {
                        d += t;
                    }
                }
            }
            return NumberUtils.Round(d, digits);
        }
    }

}
