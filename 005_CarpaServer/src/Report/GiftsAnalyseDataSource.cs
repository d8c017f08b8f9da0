/*
 * Builds the gift analysis report. DoQuery resets the field layout from the query parameters and
 * fetches one page through ReportQueryWrapper, while GetItemsCount and GetSummary run the count
 * and summary procedures on their own wrappers. The summary sums qty, bargaintotal, dhreftotal,
 * costtotal and stockqty, the same five columns InitField registers as qty fields.
 */
using Galbenia.Web.Script;
using CarpaServer;
using CarpaServer.DbPage;
using CarpaServer.SysUtils;
using System;
using System.Data;
using System.Text;
using CarpaClient.SysUtils;
using Carpa;

namespace CarpaServer.Report
{
    /// <summary>
    /// 赠品分析
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class GiftsAnalyseDataSource : SpDrpDbPagerDataSource, IReportTemplate
    {
        /// <summary>
        /// Carries the print right and the ZPFX_CBCK right to the report template.
        /// </summary>
        public IHashObject ReportPowerList
        {
            get
            {
                IHashObject po = new HashObject();
                po.Add("ReportPrintEnable", UserLimit.ZPFX_DY);
                po.Add("ZPFX_CBCK", UserLimit.ZPFX_CBCK);
                return po;
            }
        }
        public GiftsAnalyseDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {
        }

        public override object GetQueryParams()
        {
            return base.GetQueryParams();
        }

        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
           IHashObject queryData= QueryParams(this.queryParams);
            InitField(queryData);
            using (DbHelper dbHelperTemp = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper reportQuery = GetReportQueryWrapper(true, null);
                // Rows first+1 to first+count are requested, e.g. first 0 and count 50 gives rows
                // 1 to 50.
                reportQuery.AddDataRecodeRange(first + 1, first + count);

                return reportQuery.ExecuteDataProc(dbHelperTemp);
            }
        }

        protected override int GetItemsCount()
        {
            using (DbHelper dbHelperTemp = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper reportQuery = GetReportQueryWrapper(true, null);
                return reportQuery.ExecuteDataCountProc(dbHelperTemp);
            }
        }

        protected override System.Data.DataTable GetSummary()
        {
            using (DbHelper dbHelperTemp = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper reportQuery = GetReportQueryWrapper(true, null);
                reportQuery.AddSummaryParam(new string[] { "qty", "bargaintotal", "dhreftotal", "costtotal", "stockqty" });
                return reportQuery.ExecuteDataSummaryProc(dbHelperTemp);
            }
        }
        /// <summary>
        /// Clears every field set, including the master sort field, before adding the five value
        /// columns and the fields chosen in dlistfield.
        /// </summary>
        private void InitField(IHashObject queryData)
        {
            #region 修改需要显示的字段
            ClearDimensionField();
            ClearAssistantKeyFields();
            ClearOtherFields();
            ClearQtyFields();
            ClearTotalFields();
            ClearMasterSortField();
            AddQtyField("qty");
            AddQtyField("bargaintotal");
            AddQtyField("dhreftotal");
            AddQtyField("costtotal");
            AddQtyField("stockqty");
            #endregion
            #region 设置分类
            // Example: ptypecategory "a,b,c" gives "ptypeid1,ptypeid2,ptypeid3,", which is
            // appended to dlistfield when it names ptypecategory. Removing "ptypecategory," then
            // leaves only the expanded fields in its place.
            string scale = queryData.GetValue<string>("ptypecategory", "");
            int cclength = scale.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Length;
            StringBuilder ctypeFiled = new StringBuilder();
            for (int i = 1; i <= cclength; i++) ctypeFiled.Append("ptypeid" + i + ",");
            string dlistField = queryData.GetValue<string>("dlistfield", "");
            dlistField = string.Format("{0},{1}", dlistField, dlistField.IndexOf("ptypecategory") != -1 ? string.IsNullOrEmpty(ctypeFiled.ToString()) ? "ptypeid1" : ctypeFiled.ToString() : "");
            dlistField = dlistField.Replace("ptypecategory,", "");
            string[] fieldArr = dlistField.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            int i1 = 0;
            foreach (string field in fieldArr)
            {
                if (i1 == 0) AddMasterSortField(field);
                else AddAssistantKeyField(field);
            }
            #endregion
            #region 设置默认的小计字段
            // A new default subtotal is chosen when none is set or CheckFieldExists finds it
            // missing from the selected fields. The choice follows the first raw dlistfield entry:
            // ptypecategory maps to ptypeid1_pusercode, branchid maps to branchid_bcfullname, and
            // an unlisted entry leaves field null.
            if (string.IsNullOrEmpty(SubtotalField) || !CheckFieldExists(queryData))//这只默认小计字段的规则,如果没有小计字段或是小计字段与主表类型字段不符合时按此规则//
            {
                string temp = queryData.GetValue<string>("dlistfield", "");
                string firstField = temp.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[0];
                string field = null;
                switch (firstField)
                {
                    case "ptypecategory": field = "ptypeid1_pusercode"; break;
                    case "branchid": field = "branchid_bcfullname"; break;
                    case "ptypeid": field = "ptypeid_pusercode"; break;
                    case "colorid": field = "colorid_pcusercode"; break;
                    case "sizeid": field = "sizeid_psusercode"; break;
                    case "assist1": field = "assist1"; break;
                    case "assist2": field = "assist2"; break;
                    case "assist3": field = "assist3"; break;
                    case "assist4": field = "assist4"; break;
                    case "assist5": field = "assist5"; break;
                    case "assist6": field = "assist6"; break;
                    case "assist7": field = "assist7"; break;
                    case "assist8": field = "assist8"; break;
                }
                SetDefaultSubTotalField(field);
            }
            #endregion
        }
        /// <summary>
        /// //检查小计字段是否有效
        /// </summary>
        private bool CheckFieldExists(IHashObject queryData)
        {
            // Expands ptypecategory into ",ptypeid1,..." for the number of category levels, using
            // one level when the parameter is absent. It then tests whether the part of
            // SubtotalField before its first underscore occurs anywhere in the result. Example:
            // SubtotalField ptypeid2_pusercode, dlistfield "ptypecategory,colorid" and two levels
            // give ",ptypeid1,ptypeid2,colorid", which contains ptypeid2, so the result is true.
            string field = queryData.GetValue<string>("dlistfield", "");
            string scale=queryData.GetValue<string>("ptypecategory","1");
            int cclength = scale.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Length;
            string ctypeFiled = string.Empty; ;
            for (int i = 1; i <= cclength; i++)
            {
                ctypeFiled = string.Format("{0}{1}{2}", ctypeFiled, ",ptypeid", i.ToString());
            };
            field = field.Replace("ptypecategory", ctypeFiled);
            // This is a substring test, so a name contained in a longer field name also counts as
            // found.
            return field.IndexOf(SubtotalField.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries)[0], 0) != -1 ? true : false;
        }

    }
}
