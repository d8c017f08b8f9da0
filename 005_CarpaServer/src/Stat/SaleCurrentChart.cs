/*
 * Builds a sales trend chart for one or more ptypes. SaleCurrentChartBaseService creates
 * SaleCurrentChartDataSource, whose constructor sets the measure to quantity and immediately calls
 * DoRefresh. The service then fills the context with the measure options and titles. DoRefresh
 * turns up to six date ranges into a single chvDate string and calls Web_SaleCurrentChartQuery
 * once. It then adds one chart series for each requested ptype id, and FillChartItem picks each
 * series' points from the shared result by typeid, using the column that matches the selected
 * measure.
 */
using System;
using System.Data;
using CarpaServer.Base;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.Script.UI;
using Galbenia.Web.UI;

namespace CarpaServer.Stat
{
    [NeedLogin]
    public class SaleCurrentChartBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The data source shares PageParams and sets its type to the quantity label, so the
            // yTitle read in SetContext sees that value; this is why the data source must be
            // created first.
            Context["DataSource"] = new SaleCurrentChartDataSource(PageParams);
            SetContext(PageParams);
        }

        private void SetContext(IHashObject PageParams)
        {
            string ptypeId = PageParams["ptypeid"].ToString();
            HashObject obj = new HashObject();
            obj["totalType"] = 0;
            // Option 2, the cost amount, is offered only when LIMIT_CHECKCOSTPRICE is set.
            Context["totalTypeTitle"] = Limit.LIMIT_CHECKCOSTPRICE ? "0=数量,1=销售金额,2=成本金额" : "0=数量,1=销售金额";
            Context["obj"] = obj;
            Context["yTitle"] = PageParams["type"].ToString();
            // A single or empty ptypeid puts pfullname before the title, or the all-goods label
            // when pfullname is absent, followed by --. A comma-separated list leaves the prefix
            // empty.
            Context["titlepype"] = PageParams.GetValue<string>("ptypeid", "").IndexOf(",")==-1?PageParams.GetValue<string>("pfullname", "全部商品") + "--":"";
        }
    }

    [Serializable]
    public class SaleCurrentChartDataSource : ChartDataSource, IChartParamsInit
    {

        public SaleCurrentChartDataSource(IHashObject pageParams)
            : base(true)
        {
            queryParams = pageParams;
            queryParams["type"] = "数量";
            DoRefresh();
        }

        #region IChartParamsInit 成员

        void IChartParamsInit.SetChartParams(Galbenia.Web.Script.ChartParams chartParams)
        {
            // The Y-axis title follows the current type, which also selects the measure in
            // FillChartItem.
            chartParams.AxisYTitle = queryParams["type"].ToString();
        }

        #endregion

        protected override void DoRefresh()
        {
            string condition = string.Empty;
            // chvFlag 1 builds chvDate from the custom ranges, 2 clears it, and any other value
            // leaves chvDate as received.
            if (queryParams["chvFlag"].ToString() == "1")
            {
                for (int i = 1; i <= 6; i++)
                {
                    queryParams["startDate" + i.ToString()] = AppUtils.DateToStr(queryParams["startDate" + i.ToString()], string.Empty);
                    queryParams["endDate" + i.ToString()] = AppUtils.DateToStr(queryParams["endDate" + i.ToString()], string.Empty);
                    // Only ranges with both ends set are kept. Example: with ranges 1 and 3
                    // complete and the rest blank, the result is s1,e1,s3,e3 once the trailing
                    // comma is cut.
                    if (!string.IsNullOrEmpty(queryParams["startDate" + i.ToString()] as string) && !string.IsNullOrEmpty(queryParams["endDate" + i.ToString()] as string))
                    {
                        condition = condition + queryParams["startDate" + i.ToString()] + "," + queryParams["endDate" + i.ToString()] + ",";
                    }
                }
                if (condition.Length > 0)
                {
                    condition = condition.Substring(0, condition.LastIndexOf(","));
                }
                queryParams["chvDate"] = condition;
            }
            if (queryParams["chvFlag"].ToString() == "2")
            {
                queryParams["chvDate"] = "";
            }
            ClearItems();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The flag argument is chvFlag plus one, passed as text, so a chvFlag of 1 is sent
                // as 2.
                DataTable dt = dbHelper.ExecuteProcedure("Web_SaleCurrentChartQuery",
                    queryParams["chvDate"],
                     queryParams["ptypeid"],
                     queryParams["btypeid"],
                     queryParams["etypeid"],
                    queryParams["ktypeid"],
                    UserInfo.UserID,
                    Convert.ToString(Convert.ToInt16(queryParams["chvFlag"]) + 1),
                    queryParams["stypeid"]);
                string ptypeNames = queryParams["ptypeid"].ToString();
                if (string.IsNullOrEmpty(ptypeNames))
                {
                    // An empty ptypeid becomes the 00000 marker and is drawn as one all-goods
                    // series; only rows whose typeid is 00000 supply its points.
                    ptypeNames = "00000";
                }
                string[] ptypeIds = ptypeNames.Split(',');
                for (int i = 0; i < ptypeIds.Length; i++)
                {
                    string name = ptypeIds[i] == "00000" ? "全部商品" : AppUtils.GetBaseFullName("ptype", ptypeIds[i]);
                    // Every series scans all result rows.
                    FillChartItem(AddItem(name), dt.Select(), ptypeIds[i]);
                }
            }
        }

        private void FillChartItem(ChartItem chartItem, DataRow[] rows, string ptypeid)
        {
            foreach (DataRow row in rows)
            {
                if (row["typeid"].ToString() == ptypeid)
                {
                    // Quantity uses sum_qty, the sales-amount label uses sum_total, and any other
                    // type falls through to sum_costtotal.
                    if (queryParams["type"].ToString() == "数量")
                    {
                        chartItem.AddCoordinate(row["querytime"].ToString(), Convert.ToDecimal(row["sum_qty"]));
                    }
                    else if (queryParams["type"].ToString() == "销售金额")
                    {
                        chartItem.AddCoordinate(row["querytime"].ToString(), Convert.ToDecimal(row["sum_total"]));
                    }
                    else
                    {
                        chartItem.AddCoordinate(row["querytime"].ToString(), Convert.ToDecimal(row["sum_costtotal"]));
                    }
                }
            }
        }
    }
}
