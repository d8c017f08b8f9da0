/*
 * Generates lists of date ranges between minDate and maxDate, by day, week, month, quarter or
 * year. queryType selects the unit, from 0 for days to 4 for years. Each item has "name",
 * "startdate" and "enddate", the same range shape that GetNewDateFields in the date distribution
 * helper reads. GetItemList ignores first and count and returns the whole list, while GetItemCount
 * always reports 1. Each generator advances queryParams.minDate in place, and the month, quarter
 * and year generators also rewrite maxDate. The dates must therefore be set again through the
 * constructor or SetQueryParams before another list is built.
 */
using System;
using System.Security.Permissions;
using Galbenia.Web;
using Galbenia.Web.Script;

namespace Galbenia.Web.UI
{
    /// <summary>
    /// 用于显示按日期分组的PagerGridView
    /// </summary>
    [Serializable]
    public class GroupDateDataPagerSource : PagerDataSource<GroupDateQueryParams>, IPagerDataSourceGetQueryParams
    {
        public GroupDateDataPagerSource(DateTime minDate, DateTime maxDate, int queryType)
        {
            this.queryParams.minDate = minDate;
            this.queryParams.maxDate = maxDate;
            this.queryParams.queryType = queryType;
        }

        /// <summary>
        /// 重写汇总计算
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            base.AddSummaryItems(items);
        }

        /// <summary>
        /// The count is fixed at 1, whatever the number of ranges.
        /// </summary>
        public override int GetItemCount()
        {
            return 1;
        }

        /// <summary>
        /// 获取记录列表,根据查询参数的查询类型,返回不同数据
        /// </summary>
        public override object GetItemList(int first, int count)
        {
            // A queryType outside 0 to 4 gives null.
            if (queryParams.queryType == 0)
            {
                return this.GetDays();
            }
            if (queryParams.queryType == 1)
            {
                return this.GetWeeks();
            }
            if (queryParams.queryType == 2)
            {
                return this.GetMonths();
            }
            if (queryParams.queryType == 3)
            {
                return this.GetQuarters();
            }
            if (queryParams.queryType == 4)
            {
                return this.GetYears();
            }
            return null;
        }

        /// <summary>
        /// 根据查询参数,获取日分组数据集
        /// </summary>
        private IHashObjectList GetDays()
        {
            IHashObjectList groupList = new HashObjectList();
            int index = 0;
            // Both ends are inclusive and each day starts and ends on the same date. For example,
            // Jan 30 to Feb 1 gives 第1天, 第2天 and 第3天.
            while (this.queryParams.minDate <= this.queryParams.maxDate)
            {
                index++;
                IHashObject jsonObject = new HashObject();
                jsonObject.Add("name", "第" + index.ToString() + "天");

                jsonObject.Add("startdate", this.queryParams.minDate);
                jsonObject.Add("enddate", this.queryParams.minDate);
                this.queryParams.minDate = this.queryParams.minDate.AddDays(1);

                groupList.Add(jsonObject);
            }
            return groupList;
        }

        /// <summary>
        /// 根据查询参数,获取周分数数据集
        /// </summary>
        private IHashObjectList GetWeeks()
        {
            IHashObjectList groupList = new HashObjectList();
            int index = 0;
            // Moves back to Monday: DayOfWeek counts Sunday as 0, so Wednesday 2024-01-03 minus 2
            // days gives Monday 2024-01-01. Sunday moves back six days to the previous Monday.
            queryParams.minDate = queryParams.minDate.AddDays(-1 * (((int)queryParams.minDate.DayOfWeek + 6) % 7));
            // Uses less-than-or-equal, so a week that starts exactly on maxDate is produced.
            while (queryParams.minDate <= queryParams.maxDate)
            {
                index++;
                IHashObject jsonObject = new HashObject();
                jsonObject.Add("name", "第" + index.ToString() + "周");

                jsonObject.Add("startdate", this.queryParams.minDate);
                // The end is six days after the start and the next start is seven days after it;
                // for example, 2024-01-01 ends on 01-07 and the next week starts on 01-08.
                this.queryParams.minDate = this.queryParams.minDate.AddDays(6);
                jsonObject.Add("enddate", this.queryParams.minDate);
                this.queryParams.minDate = this.queryParams.minDate.AddDays(1);

                groupList.Add(jsonObject);
            }
            return groupList;
        }

        /// <summary>
        /// 根据查询参数,获取月分组数据集
        /// </summary>
        private IHashObjectList GetMonths()
        {
            IHashObjectList groupList = new HashObjectList();
            int index = 0;
            // minDate moves to the first of its month, and maxDate to the first of the month after
            // its own. The strict loop test below therefore still includes maxDate's month. For
            // example, 2024-01-15 to 2024-03-10 gives January, February and March 2024.
            queryParams.minDate = Convert.ToDateTime(queryParams.minDate.Year.ToString() + "-" + queryParams.minDate.Month.ToString("00") + "-01");
            queryParams.maxDate = Convert.ToDateTime(queryParams.maxDate.Year.ToString() + "-" + queryParams.maxDate.Month.ToString("00") + "-01").AddMonths(1);
            string name;
            while (queryParams.minDate < queryParams.maxDate)
            {

                index++;
                name = queryParams.minDate.ToString("yyyy年MM月");
                IHashObject jsonObject = new HashObject();
                jsonObject.Add("name", name);
                jsonObject.Add("startdate", this.queryParams.minDate);
                // Adding a month and stepping back a day gives the month's last day, such as
                // 2024-02-29. The next day is the first of the following month.
                this.queryParams.minDate = this.queryParams.minDate.AddMonths(1).AddDays(-1);
                jsonObject.Add("enddate", this.queryParams.minDate);
                this.queryParams.minDate = this.queryParams.minDate.AddDays(1);
                groupList.Add(jsonObject);
            }
            return groupList;
        }

        /// <summary>
        /// 根据查询参数,获取季度数据集
        /// </summary>
        private IHashObjectList GetQuarters()
        {
            IHashObjectList groupList = new HashObjectList();
            // The quarter index is 0-based; for example, May gives (5-1)/3 = 1.
            int minIndex = (queryParams.minDate.Month - 1) / 3;
            int maxIndex = (queryParams.maxDate.Month - 1) / 3;
            // The start moves to the first month of its quarter; for index 1 that is month 1*3+1,
            // April.
            queryParams.minDate = Convert.ToDateTime(queryParams.minDate.Year.ToString() + "-" + (minIndex * 3 + 1).ToString("00") + "-01");
            //当前季度的最后一天即下一季度的第一天
            queryParams.maxDate = Convert.ToDateTime(queryParams.maxDate.Year.ToString() + "-" + (maxIndex * 3 + 1).ToString("00") + "-01").AddMonths(3);
            string name;
            while (queryParams.minDate < queryParams.maxDate)
            {
                // The index is raised before naming, so labels are 1-based. It only exceeds 4 when
                // it reaches 5, and 5/4 resets it to 1 for the next year. For example, a start in
                // 2023-11 gives 2023 Q4, then 2024 Q1.
                minIndex++;
                if (minIndex > 4)
                {
                    minIndex /= 4;
                }
                name = queryParams.minDate.ToString("yyyy年") + "第" + minIndex.ToString() + "季度";
                IHashObject jsonObject = new HashObject();
                jsonObject.Add("name", name);
                jsonObject.Add("startdate", this.queryParams.minDate);
                // Three months on, less a day, gives the quarter's last day; for example, 04-01
                // ends on 06-30.
                this.queryParams.minDate = this.queryParams.minDate.AddMonths(3).AddDays(-1);
                jsonObject.Add("enddate", this.queryParams.minDate);
                this.queryParams.minDate = this.queryParams.minDate.AddDays(1);
                groupList.Add(jsonObject);
            }
            return groupList;
        }

        /// <summary>
        /// 根据查询参数,获取年份数据集
        /// </summary>
        private IHashObjectList GetYears()
        {
            IHashObjectList groupList = new HashObjectList();
            // For example, 2022-06 to 2024-02 becomes 2022-01-01 up to 2025-01-01, giving 2022年,
            // 2023年 and 2024年, each running from Jan 1 to Dec 31.
            queryParams.minDate = Convert.ToDateTime(queryParams.minDate.Year.ToString() + "-01-01");
            queryParams.maxDate = Convert.ToDateTime(queryParams.maxDate.Year.ToString() + "-01-01").AddYears(1);
            string name;
            while (queryParams.minDate < queryParams.maxDate)
            {
                name = queryParams.minDate.ToString("yyyy年");
                IHashObject jsonObject = new HashObject();
                jsonObject.Add("name", name);
                jsonObject.Add("startdate", this.queryParams.minDate);
                this.queryParams.minDate = this.queryParams.minDate.AddYears(1).AddDays(-1);
                jsonObject.Add("enddate", this.queryParams.minDate);
                this.queryParams.minDate = this.queryParams.minDate.AddDays(1);
                groupList.Add(jsonObject);
            }
            return groupList;
        }

        /// <summary>
        /// Callers going through this interface receive no query parameters.
        /// </summary>
        object IPagerDataSourceGetQueryParams.GetQueryParams()
        {
            return null;
        }

        /// <summary>
        /// queryType is unboxed with a direct cast, so it must arrive as a boxed int. Either date
        /// can be a DateTime or a string that Convert.ToDateTime can parse.
        /// </summary>
        public override void SetQueryParams(IHashObject queryParams)
        {
            this.queryParams.queryType = (int)queryParams["queryType"];
            this.queryParams.minDate = Convert.ToDateTime(queryParams["minDate"]);
            this.queryParams.maxDate = Convert.ToDateTime(queryParams["maxDate"]);
        }

    }
}
