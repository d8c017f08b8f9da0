/*
 * Builds a trend line chart for a page. The service hands its page parameters to
 * TrendChartDatasourse, which loads data from a stored procedure as soon as it is constructed and
 * turns each returned row into one point. The x value is the row's bill date as a short date
 * string. The y value is either the quantity or the discounted price, chosen by the optype page
 * parameter.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer;

namespace CarpaServer.QP.Vch
{
    [NeedLogin]
    public class TrendAnalysisChartService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            //将页面的参数传递进去PageParams
            Context["chartdatasourse"] = new TrendChartDatasourse(PageParams);
        }
        
    }
    [Serializable]
    public class TrendChartDatasourse : ChartDataSource, IChartParamsInit
    {
        /// <summary>
        /// 数据源初始化
        /// </summary>
        public TrendChartDatasourse(IHashObject pageParams)
            : base(true)
        {
            // queryParams must be assigned before DoRefresh runs, because the refresh reads the
            // dates, goods and store from it.
            queryParams = pageParams;
            DoRefresh();
        }
        /// <summary>
        /// 设置图形参数
        /// </summary>
        /// <param name="chartParams"></param>
        public void SetChartParams(ChartParams chartParams)
        {

        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        protected override void DoRefresh()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@OperatorID", UserInfo.UserID);
                // The keys startdate, enddate, ptypeid and stypeid are read from the page
                // parameters; the operator is always the logged-in user.
                db.AddParameter("@StartDate", ((IDictionary<string,object>)queryParams)["startdate"]);
                db.AddParameter("@EndDate", ((IDictionary<string,object>)queryParams)["enddate"]);
                db.AddParameter("@ptype", ((IDictionary<string,object>)queryParams)["ptypeid"]);
                db.AddParameter("@stypeid", ((IDictionary<string,object>)queryParams)["stypeid"]);
                DataTable dt = db.ExecuteProcedure("QP_Web_BuyPriceAnalysisChart");
                // Items are cleared first, so each refresh leaves one series and does not append
                // another.
                ClearItems();
                FillChartItem(AddItem("趋势分析"), dt);
            }
        }
        /// <summary>
        /// 填充ChartItem
        /// </summary>
        /// <param name="chartItem"></param>
        /// <param name="dt"></param>
        public void FillChartItem(ChartItem chartItem, DataTable dt)
        {
            string billDate;
            foreach (DataRow row in dt.Rows)
            {
                billDate = Convert.ToDateTime(row["billdate"]).ToShortDateString();
                // Only the exact text for quantity selects the qty column. Any other optype value
                // plots discountprice. The setting is read again for every row.
                if (((IDictionary<string,object>)queryParams)["optype"].ToString() == "数量")
                {
                    chartItem.AddCoordinate(billDate, Convert.ToDecimal(row["qty"]));
                }
                else
                {
                    chartItem.AddCoordinate(billDate, Convert.ToDecimal(row["discountprice"]));
                }
            }
        }
    }
}
