/*
 * Holds a pager source for stock distribution and the service behind a month-end history or
 * monthly report date picker. The pager source sets the parameter names its stored procedure
 * expects before each query and adds qty, plus total when nType is 1, to the summary. The service
 * picks its titles from the flag parameter and builds one radio item per monthProc period.
 * GetMonthInfo tells the page whether a given period exists apart from the 本期 row.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Web;
using System.Data;

using CarpaServer.Service;

using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Base;

namespace CarpaServer.Common
{
    #region 库存分布
    [Serializable]
    class StockDisListPagerSource : XWDbPagerDataSource
    {
        /// <summary>
        /// Marked NonSerialized so the DataTable is left out when the serializable source is
        /// serialized.
        /// </summary>
        [NonSerialized]
        DataTable table = null;
        public StockDisListPagerSource(IHashObject pageParams) :
                        base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["OperatorID"] = UserInfo.UserID;
            // stypeid is handed to CheckSetValue with the user's store as the value, while
            // OperatorID is always overwritten.
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // GP_StockDisByP23_Ini reads parid and EndDatePoint, so the page's ptypeid and endDate
            // are copied under those names before every run.
            queryParams["parid"] = queryParams["ptypeid"];
            queryParams["EndDatePoint"] = queryParams["endDate"];
            try
            {
                table = AppUtilsFunction.ExecuteProcedure("GP_StockDisByP23_Ini", queryParams);
            }
            catch
            {
                // A procedure failure is passed to BaseUtils.CheckError and the query returns null
                // rather than a table.
                BaseUtils.CheckError(true, " 库存分布异常:retValue:{0}", "");
                return null;
            }
            return table;
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            // total is summed only when nType converts to 1; otherwise only qty is summed.
            if (Convert.ToInt32(queryParams["nType"]) == 1)
            {
                items.Add("total");
            }
        }

    }
    #endregion

    #region 月结历史选择
    /// <summary>
    /// 月结历史记录/月报表日期选择
    /// </summary>
    [NeedLogin]
    public class AtypeHistorySelectService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string values = PageParams.GetValue<string>("values", string.Empty);
            string texts = PageParams.GetValue<string>("texts", string.Empty);
            string flag = PageParams.GetValue<string>("flag", string.Empty);
            // An empty or missing flag is treated as "0", so only "1" switches to the monthly
            // report titles and query.
            if (string.IsNullOrEmpty(flag))
            {
                flag = "0";
            }
            string title = flag == "1" ? "月报表" : "月结历史记录";
            string headTitle = flag == "1" ? "选择月报表的日期范围：" : "请选择月结时间：";
            Context["title"] = title;
            Context["headTitle"] = headTitle;
            Context["flag"] = flag;
            Context["commonRadios"] = GetRadioDataSource(values, texts, flag);
        }

        [WebMethod]
        public bool GetMonthInfo(string period)
        {
            int periodNo;
            // A non-numeric period returns false without querying, and because only the parsed int
            // reaches the SQL text, the query contains digits only.
            if (!int.TryParse(period, out periodNo))
            {
                return false;
            }
            DataRow row = AppUtilsFunction.ExecuteFirstRowSQL("select startdate,enddate,monthno from monthproc where MonthNo<>'本期' AND period=" + periodNo);
            return row != null;
        }

        private IHashObjectList GetRadioDataSource(string dataValues, string dataTexts, string flag)
        {
            IHashObjectList list = new HashObjectList();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DataTable months;
                // With flag "1", all periods are listed, including the 本期 row; otherwise that row
                // is excluded.
                if (flag == "1")
                {
                    months = dbHelper.ExecuteSQL("select * from monthProc  order by period");
                }
                else
                {
                    months = dbHelper.ExecuteSQL("select * from monthProc where MonthNo<>'本期' order by period");
                }
                foreach (DataRow row in months.Rows)
                {
                    IHashObject item = new HashObject();
                    item["datafields"] = row["period"].ToString();
                    string text = AppUtils.DateToStr(row["startdate"]) + "  到  ";
                    // An empty enddate shows the current date from AppUtils.GetCruDate as the end
                    // of the range.
                    if (string.IsNullOrEmpty(row["enddate"].ToString()))
                    {
                        text += AppUtils.GetCruDate();
                    }
                    else
                    {
                        text += AppUtils.DateToStr(row["enddate"]);
                    }
                    if (flag == "1")
                    {
                        // Only the monthly report mode appends the monthno in parentheses to each
                        // item text.
                        text += "(" + row["monthno"].ToString() + ")";
                    }
                    item["datatexts"] = text;
                    ((ICollection<IHashObject>)list).Add(item);
                }
            }
            // An empty table yields null rather than an empty list, so callers must handle null.
            if (((ICollection<IHashObject>)list).Count == 0)
            {
                list = null;
            }
            return list;
        }
    }
    #endregion
}
