/*
 * Prepares a date-grouping page. Initialize reads a pager ID, a data field and a handle from the
 * page parameters and collects the non-empty values of that field from the pager's current query
 * view. It puts the earliest and latest dates, a span category and the handle into the context.
 * GroupDateQueryParams is a serializable holder for the same three values.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script.UI;
using Galbenia.XiWa.Script;
using System.Data;
using Galbenia.XiWa.Script.Internal;
using System.Collections;

namespace Galbenia.Web.UI
{
    public class DateGroupService : DbPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string pagerID = PageParams.GetValue<string>("pagerID");
            string dataField = PageParams.GetValue<string>("dataField");
            string handle = PageParams.GetValue<string>("handle");

            DbPagerDataSourceBase pagerDs = (DbPagerDataSourceBase)GetPagerDataSource(pagerID);
            DataTable table=pagerDs.QueryData.DefaultView.ToTable();
            ArrayList dateList = new ArrayList();
            foreach (DataRow row in table.Rows)
            {
                // DBNull converts to an empty string, so null cells are skipped along with blank
                // ones.
                if (!String.IsNullOrEmpty(row[dataField].ToString()))
                {
                    dateList.Add(row[dataField]);
                }
            }
            dateList.Sort();
            if (dateList.Count == 0) throw new Exception("当前列时间列表为空，不能进行分组、分布或合并！");
            // After the ascending sort the first item is the earliest date, so the variable
            // maxDate holds the earliest value and minDate the latest. The span computed from them
            // is never negative.
            DateTime maxDate = Convert.ToDateTime(dateList[0]);
            DateTime minDate = Convert.ToDateTime(dateList[dateList.Count - 1]);
            TimeSpan ts = minDate.Subtract(maxDate);
            int diffDay=(int)ts.TotalDays;
            int queryType = GetQueryType(diffDay);
            Context["mindate"] = maxDate.ToString("yyyy-MM-dd");
            Context["maxdate"] = minDate.ToString("yyyy-MM-dd");
            Context["querytype"] = queryType;
            Context["handle"] = handle;
        }

        //处理时间范围跨度问题
        private int GetQueryType(int diffDays)
        {
            // Bands the span in whole days, truncated: 7 or fewer give 0, 8 to 30 give 1, 31 to 90
            // give 2, 91 to 365 give 3, and above 365 gives 4. A 45-day span returns 2.
            if (diffDays <= 30 && diffDays > 7)
            {
                return 1;
            }
            if (diffDays <= 90 && diffDays > 30)
            {
                return 2;
            }
            if (diffDays <= 365 && diffDays > 90)
            {
                return 3;
            }
            if (diffDays > 365)
            {
                return 4;
            }
            return 0;
        }
    }

    [Serializable]
    public class GroupDateQueryParams
    {
        public DateTime minDate;
        public DateTime maxDate;
        public int queryType;
    }    
}
