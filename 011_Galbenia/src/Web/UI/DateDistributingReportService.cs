/*
 * Prepares the by-date distribution report page. It reads pagerID, gridInfo, dateField and
 * dateList from the page parameters. It checks the source pager's rows for empty dates and, if any
 * exist, adds a "其他" range. It then builds a DateDistributingQueryPager, which it puts in
 * Context["list"], and stores the empty-date flag in Context["ExistsOther"].
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace Galbenia.Web.UI
{
    /// <summary>
    /// 按日期分布报表服务
    /// </summary>
    public class DateDistributingReportService : DbPageService
    {
        /// <summary>
        /// 初始化服务。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            bool existsOther = false;

            string pagerID = this.PageParams.GetValue<string>("pagerID");


            IHashObject gridInfo = this.PageParams.GetValue<HashObject>("gridInfo");

            DbPagerDataSourceBase dataSource = (DbPagerDataSourceBase)this.GetPagerDataSource(pagerID);
            string dateField = this.PageParams.GetValue<string>("dateField");
            // This check has to run before AddDateList, because it decides whether the extra range
            // is added.
            existsOther = this.ExistsOtherDate(dataSource.QueryData.DefaultView.ToTable(), dateField);
            this.AddDateList(this.PageParams.GetValue<IList>("dateList"), existsOther);

            // The source pager must be a CustomDbPagerDataSource so that its connection string can
            // be passed on.
            DateDistributingQueryPager pager = new DateDistributingQueryPager(pagerID, gridInfo, this.dateList, dateField, ((CustomDbPagerDataSource)dataSource).ConnectionString);
            this.Context["list"] = pager;
            this.Context["ExistsOther"] = existsOther;
        }

        /// <summary>
        /// Collects the ranges passed to the pager: the client's ranges in their given order, plus
        /// any "其他" range at the end.
        /// </summary>
        private IList dateList = new HashObjectList();

        void AddDateList(IList ADateList, bool ExistsOther)
        {
            foreach (IHashObject item in ADateList)
            {
                this.dateList.Add(item);
            }
            //当row[dateField]出现dateList里没有的值时，会出现内部错误
            IHashObject otherData;
            if (ExistsOther)
            {
                // The empty start and end dates mean that no dated row falls into this range. Rows
                // with an empty date reach it by its name instead.
                otherData = new HashObject();
                otherData.Add("name", "其他");
                otherData.Add("startdate", "");
                otherData.Add("enddate", "");
                if (!this.dateList.Contains(otherData))
                {
                    this.dateList.Add(otherData);
                }
            }
        }
        /// <summary>
        /// Returns true at the first row whose date value prints as an empty string, which includes
        /// DBNull values.
        /// </summary>
        private bool ExistsOtherDate(DataTable Source, string dateField)
        {
            for (int i = 0; i <= Source.Rows.Count - 1; i++)
            {
                if (Source.Rows[i][dateField].ToString() == "")
                {
                    return true;
                }
            }
            return false;
        }
    }
}
