/*
 * Supplies the paged grid data for the sales analysis chart page. DoQuery hands the stored query
 * parameters to USaleAnalyseCharDataSourceHelper. ExpandColumn then reads the resulting QueryData
 * to describe up to six extra grid columns: column 1 is captioned from the AssistType table and
 * the others through a fixed lookup. AddSummaryItems names the four amount columns to total.
 */
using System;
using System.Collections;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using System.Collections.Generic;

namespace CarpaServer.SaleSystem
{
    /// <summary>
    /// USaleAnalyseCharDataSource 的摘要说明
    /// </summary>
    [Serializable]
    public class USaleAnalyseCharDataSource : XWDbPagerDataSource, IPagerDataColumnExpand
    {
        /// <summary>
        /// queryParams keeps the page parameters so later DoQuery calls can use them, and the
        /// connection string comes from the logged-in user's info.
        /// </summary>
        public USaleAnalyseCharDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            USaleAnalyseCharDataSourceHelper dataHelper = new USaleAnalyseCharDataSourceHelper(dbHelper);
            return dataHelper.DoQuery(queryParams);

        }

        #region IPagerDataColumnExpand 成员

        /// <summary>
        /// Reads QueryData, so it only describes real columns after a query has filled it. Column 0
        /// is skipped, and the loop returns after column 6 is added.
        /// </summary>
        public void ExpandColumn(ColumnExpandInfo info)
        {
            DataTable dt = this.QueryData;
            info.Name = "Customer";
            string coltemp;
            for (int i = 1; i < dt.Columns.Count; i++)
            {
                coltemp = dt.Columns[i].Caption.ToString();

                #region 加载字段
                if (i == 1)
                {
                    using (DbHelper dbhelper = AppUtils.CreateDbHelper())
                    {
                        // The last character of the column caption is used as the TypeOrder; for
                        // example, a caption ending in "3" looks up TypeOrder 3.
                        dbhelper.AddParameter("@TypeOrder", coltemp.Substring(coltemp.Length - 1, 1));
                        IHashObject hs = dbhelper.SelectFirstRow("SELECT  TypeName from AssistType where choose=1 AND TypeOrder=@TypeOrder ");
                        // If no chosen AssistType row matches, the caption is left empty but the
                        // column is still added.
                        info.Captions.Add(hs == null ? "" : hs["typename"].ToString());
                        info.DataFields.Add(coltemp);
                    }
                }
                else
                {
                    info.Captions.Add(_GetShowName(coltemp));
                    info.DataFields.Add(coltemp);
                }

                if (i == 6) return;
                #endregion
            }
        }

        /// <summary>
        /// Maps a column name to its display caption; the match is case-sensitive, and any name not
        /// in the table gets "defaultName".
        /// </summary>
        private string _GetShowName(string colname)
        {
            IDictionary<String, String> hs = new Dictionary<String, String>();
            hs.Add("qty", "销售数量");
            hs.Add("total", "销售金额");
            hs.Add("taxtotal", "税额");
            hs.Add("tax_total", "价税合计");
            hs.Add("qtyBFB", "销售数量百分比");
            hs.Add("totalBFB", "销售金额百分比");
            hs.Add("taxtotalBFB", "税额百分比");
            hs.Add("tax_totalBFB", "价税合计百分比");

            string res = "";

            if (!hs.TryGetValue(colname, out res))
            {
                res = "defaultName";
            }

            return res;
        }

        #endregion

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("total");
            items.Add("taxtotal");
            items.Add("tax_total");
        }
    }
}
