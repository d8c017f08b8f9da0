/*
 * Serves a monthly purchase or sale analysis report. CgMonthFxService puts a
 * FillCgMonthFxDataSource built from the page parameters into the context. The data source uses
 * "flag" and "queryType" to choose one of four stored procedures and runs it with the shared
 * queryParams. AddSummaryItems and ExpandColumn then read the result's columns by position, from a
 * start index that depends on the same two parameters, to build totals and per-customer column
 * groups. CgMonthFxConditionInputService fills the default bill types for the condition page.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stat
{
    [NeedLogin]
    public class CgMonthFxService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["FillCgMonthFxDataSource"] = new FillCgMonthFxDataSource(base.PageParams);
            string flag = PageParams["flag"].ToString();
            // Cost figures are masked only for purchase views without the cost-price permission;
            // sales are never masked here.
            this.Context["passWordText"] = (flag == "buy" && !Limit.LIMIT_CHECKCOSTPRICE) ? "****" : "";
            this.Context["showQtyAssi"] = (PageParams["queryType"].ToString() == "p");
        }
    }

    [Serializable]
    public class FillCgMonthFxDataSource : XWDbPagerDataSource, IPagerDataColumnExpand
    {
        /// <summary>
        /// Column position where the per-customer columns begin. AddSummaryItems sets it to 9 for
        /// queryType "p". ExpandColumn sets it to 9 for "p" and to 6 for sales of other query
        /// types. So its value depends on which of these ran last.
        /// </summary>
        private int cCustomerColumnStartIndex = 4;

        public FillCgMonthFxDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // queryParams is the same object as the page parameters, so the defaults written below
            // also appear in PageParams.
            queryParams = pageParams;
            queryParams["Flag"] = "ZH";
            queryParams["mPageNo"] = 1;
            queryParams["mSize"] = 12;
            queryParams["IsPrint"] = 0;
            queryParams["bPageNo"] = 1;
            queryParams["bSize"] = 14;
            queryParams["OperatorId"] = UserInfo.UserID;//操作员权限
            queryParams["unitconvert"] = 3;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            string sProcedure = string.Empty;
            if (queryParams["flag"].ToString() == "sale")
            {
                if (queryParams["queryType"].ToString() == "p")
                {
                    sProcedure = "Web_SalePTypeMonthReport";
                }
                else
                {
                    sProcedure = "Web_SaleBTypeMonthReport";
                }
            }
            else
            {
                if (queryParams["queryType"].ToString() == "p")
                {
                    sProcedure = "Web_BuyPTypeMonthReport";
                }
                else
                {
                    sProcedure = "Web_BuyBTypeMonthReport";
                }
            }
            // For printing or export, the page sizes become 999999 and IsPrint becomes 1, so the
            // procedure returns all rows at once. These values stay in queryParams afterwards.
            if (IsReporting)
            {
                queryParams["mPageNo"] = 1;
                queryParams["mSize"] = 999999;
                queryParams["IsPrint"] = 1;
                queryParams["bPageNo"] = 1;
                queryParams["bSize"] = 999999;
                return AppUtilsFunction.ExecuteProcedure(sProcedure, queryParams);

            }
            else
            {
                DataTable result = AppUtilsFunction.ExecuteProcedure(sProcedure, queryParams);
                return result;
            }
        }
                
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            if (queryParams["queryType"].ToString() == "p")
            {
                cCustomerColumnStartIndex = 9;
            }
            DataTable dt = QueryData;
            // Starts one column before the start index: 3 normally, or 8 for queryType "p".
            // Columns whose name contains the unit-of-measure label are skipped, so they get no
            // total.
            for (int i = cCustomerColumnStartIndex - 1; i < TableColumnCount; i++)
            {
                if (dt.Columns[i].ColumnName.Contains("计量单位")) continue;
                items.Add(dt.Columns[i].ColumnName);
            }
            // "_customercount" is whatever StatUtils.GetTwoDateMonth returns for the start date,
            // end date and current month page number.
            items.Add("_customercount", StatUtils.GetTwoDateMonth(AppUtils.DateToStr(queryParams["startDate"]), AppUtils.DateToStr(queryParams["endDate"]), Convert.ToInt32(queryParams["mPageNo"])));

        }

        public void ExpandColumn(ColumnExpandInfo info)
        {
            DataTable dt = QueryData;
            info.Name = "Customer";
            // iNum is the width of one customer's column group: 3 for queryType "p" and for sales,
            // 2 for purchases of other query types. Stepping by it lands each iteration on a
            // group's first column.
            int iNum = 3;
            if (queryParams["queryType"].ToString() == "p")
            {
                iNum = 3;
                cCustomerColumnStartIndex = 9;
            }
            else
            {
                if (queryParams["flag"].ToString() == "sale")
                {
                    cCustomerColumnStartIndex = 6;
                }
                else
                {
                    iNum = 2;
                }
            }
            for (int i = cCustomerColumnStartIndex; i < TableColumnCount; i += iNum)
            {
                string name = dt.Columns[i].ColumnName;
                // Removes the two-character suffix to get the caption. For example, column "X数量"
                // gives "X", which then names the fields "X数量" and "X金额". A caption already seen
                // is skipped.
                name = name.Substring(0, name.Length - 2);
                if (info.Captions.Contains(name)) continue;
                info.Captions.Add(name);
                info.DataFields.Add(name + "数量");
                // Field order must match the procedure's column order. The floating-quantity field
                // appears only for "p" with double units, and the collection-amount field only for
                // "b" sales.
                if (queryParams["queryType"].ToString() == "p" && UserConfig.DoubleUnit)
                {
                    info.DataFields.Add(name + "浮动数量");
                }
                info.DataFields.Add(name + "金额");
                if (queryParams["queryType"].ToString() == "b" && queryParams["flag"].ToString() == "sale")
                {
                    info.DataFields.Add(name + "回款金额");
                }
                
            }
        }
    }


    [NeedLogin]
    public class CgMonthFxConditionInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            HashObject obj = new HashObject();
            string flag = PageParams["flag"].ToString();
            // Only the exact flag "buy" selects purchase bill types and hides the btype selector.
            // Any other flag gets the sales bill types.
            if (flag == "buy")
            {
                obj["billType"] = "34,6,161,145";
                obj["billTypeName"] = "采购入库单,采购退货单,采购换货单,受托代销结算单 ";
                Context["isshowbtypeid"] = false;
            }
            else
            {
                obj["billType"] = "11,45,160,141,305";
                obj["billTypeName"] = "销售出库单,销售退货单,销售换货单,委托代销结算单,零售单";
                Context["isshowbtypeid"] = true;
            }

            Context["obj"] = obj;
        }
    }
}
