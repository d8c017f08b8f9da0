/*
 * Serves paged retail summary analysis rows through ReportQueryWrapper. The constructor registers
 * lsqty and xpqty as quantity fields and total as the amount field. Before each page query,
 * InitField rebuilds the extra fields from the query parameters and settles the subtotal field.
 * Page data, record count and totals each open their own DbHelper and build a wrapper with the
 * same arguments; the summary also asks for sums of the three registered fields.
 */
using System;
using System.Web;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using CarpaServer.DbPage; 

namespace CarpaServer.Retail
{
    /// <summary>
    /// 零售汇总分析数据源
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class StoreRetailAnalyseDataSource : SpDrpDbPagerDataSource, SysUtils.IReportTemplate
    {
        public StoreRetailAnalyseDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {
            AddQtyField("lsqty");
            AddTotalField("total");            
            AddQtyField("xpqty");
        }

        public override object GetQueryParams()
        {
            // This only forwards to the base implementation.
            return base.GetQueryParams();
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <returns></returns>
        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper, int first, int count)
        {
            IHashObject queryData = QueryParams(queryParams);
            this.InitField(queryData); //1.先判断字段合法性

            // A fresh DbHelper is used instead of the dbHelper parameter, and it is disposed once
            // the procedure returns.
            using (DbHelper h = AppUtils.CreateDbHelper())
            {
                global::CarpaClient.SysUtils.ReportQueryWrapper qw = GetReportQueryWrapper(true, null);
                // first is zero-based and the range is one-based and inclusive; for example,
                // first=20 and count=10 request records 21 to 30.
                qw.AddDataRecodeRange(first + 1, first + count);
                return qw.ExecuteDataProc(h);
            }

        }

        /// <summary>
        /// 查询记录数
        /// </summary>
        /// <returns></returns>
        protected override int GetItemsCount()
        {
            using (DbHelper h = AppUtils.CreateDbHelper())
            {
                global::CarpaClient.SysUtils.ReportQueryWrapper qw = GetReportQueryWrapper(true, null);
                // This uses the same wrapper arguments as DoQuery but sets no record range.
                return qw.ExecuteDataCountProc(h);
            }
        }

        /// <summary>
        /// 查询总计
        /// </summary>
        /// <returns></returns>
        protected override DataTable GetSummary()
        {
            using (DbHelper h = AppUtils.CreateDbHelper())
            {
                global::CarpaClient.SysUtils.ReportQueryWrapper qw = GetReportQueryWrapper(true, null);
                qw.AddSummaryParam(new string[] { "lsqty", "total", "xpqty" });
                return qw.ExecuteDataSummaryProc(h);
            }
        }

        private void InitField(IHashObject queryData)
        {
            // Clearing the extra fields first keeps repeated queries from adding duplicates.
            // branchid and etypeid are added only when dlistfield contains them as substrings,
            // while joinrate, avgtotal and avgprice are always added.
            this.ClearOtherFields();
            string dListField = queryData.GetValue<string>("dlistfield", "");
            if (dListField.IndexOf("branchid") != -1) AddOtherField("branchid");
            if (dListField.IndexOf("etypeid") != -1) AddOtherField("etypeid");
            AddOtherField("joinrate");
            AddOtherField("avgtotal");
            AddOtherField("avgprice");

            
            // Builds the lowercase list of queried fields, with the six measure fields appended at
            // the end.
            string checkSubTotalFieldExits = CheckFieldExists(queryData, "", "lsqty,total,xpqty,joinrate,avgprice,avgtotal");
            
            // The current subtotal field is kept when it, or its part before the first '_', is in
            // the list; for example, "etypeid_eusercode" is kept when etypeid is queried.
            if ( string.IsNullOrEmpty(SubtotalField) || !(("," + checkSubTotalFieldExits + ",").Contains("," + SubtotalField + ",") 
                || ("," + checkSubTotalFieldExits + ",").Contains("," + SubtotalField.Split('_')[0] + ",")))
            {
                //如果分计字段为空 或者 不在要查询的字段里，则分计按默认的第一个查询字段。
                //没有分计字段时，则用第一个查询字段作为分计字段
                string defaultSubtotalField = null;
                // Only etypeid and branchid map to a default; any other first field leaves
                // defaultSubtotalField null when it is passed on.
                string tmpfield = checkSubTotalFieldExits.Split(',')[0];
                switch (tmpfield)
                {
                    case "etypeid": defaultSubtotalField = "etypeid_eusercode"; break;
                    case "branchid": defaultSubtotalField = "branchid_bcusercode"; break;
                }
                SetDefaultSubTotalField(defaultSubtotalField);
            }
        }

        /// <summary>
        /// Replaces the word ptypecategory in dlistfield with one ptypeidN entry per category,
        /// counting entries only, then joins all the parts with commas, collapses double commas,
        /// trims and lowercases. Example: dlistfield "branchid,ptypecategory", categories
        /// "class1,class3", extra "lsqty,total" give "branchid,ptypeid1,ptypeid2,lsqty,total".
        /// </summary>
        private string CheckFieldExists(IHashObject queryData, string dlistfieldEx, string ddistdetailfieldEx)
        {
                string retstring = "";
                string dlistfield = queryData.GetValue<string>("dlistfield", ""); ;
                string ptypecategory = queryData.GetValue<string>("ptypecategory", "1");// "class1,class3,class4,class2";
                string ddistdetailfield = queryData.GetValue<string>("ddistdetailfield", "");

                //处理分类  
                string[] list = ptypecategory.Split(',');
                ptypecategory = "";
                for (int i = 0; i < list.Length; i++)
                {
                    ptypecategory = ptypecategory + "ptypeid" + (i + 1) + ",";
                }

                if (dlistfield.Contains("ptypecategory")) dlistfield = dlistfield.Replace("ptypecategory", ptypecategory);
                else ptypecategory = "";

                retstring = string.Format(",{0},{1},{2},{3},", dlistfieldEx, dlistfield, ddistdetailfield, ddistdetailfieldEx);
                while (retstring.Contains(",,")) retstring = retstring.Replace(",,", ",");

                return retstring.Trim(',').ToLower();
        }

        public IHashObject ReportPowerList
        {
            get
            {
                // A new object is built on each read, so the print right is taken from UserLimit
                // at that moment.
                IHashObject hashObject= new HashObject();
                hashObject.Add("ReportPrintEnable", UserLimit.SDLSFX_DY);
                return hashObject;
            }
        }
    }
}
