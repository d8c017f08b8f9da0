/*
 * Produces the StockAnalyseForProvider report with paging. DoQuery fills the field lists from
 * ddistdetailfield and reads one page through a report wrapper. initSource then turns jhbz into
 * each row's percentage of the jhbz sum. GetItemsCount and GetSummary each build their own wrapper
 * and DbHelper, and the summary covers only the numeric fields the user selected. CheckFieldExists
 * flattens the grouping and detail fields into one lowercase list used to test the subtotal field.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using System.Data.SqlClient;
using Galbenia.Common;
using CarpaServer.DbPage;
using CarpaClient.SysUtils;
using CarpaServer.SysUtils;
using Galbenia.Web;

namespace CarpaServer.Report
{
    [Serializable]
    [DelayQuery]
    public class StockAnalyseForProviderDataSource : SpDrpDbPagerDataSource, IReportTemplate
    {
        public StockAnalyseForProviderDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {
        }

        public IHashObject ReportPowerList
        {
            get
            {
                IHashObject hash = new HashObject();
                hash.Add("ReportPrintEnable", UserLimit.GYSGHTJ_DY);
                hash.Add("CBCK", UserLimit.GYSGHTJ_CBCK);
                return hash;
            }
        }

        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            IHashObject queryData = QueryParams(queryParams);
            InitField(queryData);
            DataTable dt = new DataTable();
            using (DbHelper tempDbHelper = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper reportWrapper = GetReportQueryWrapper(true, null);
                // Records are requested one-based and inclusive, so first=40, count=20 gives
                // records 41 to 60.
                reportWrapper.AddDataRecodeRange(first + 1, first + count);
                dt = reportWrapper.ExecuteDataProc(tempDbHelper);
            }
            // initSource runs after the DbHelper block, on the page already read, and rewrites
            // jhbz in those rows.
            return initSource(dt);          
        }

        protected override int GetItemsCount()
        {
            using (DbHelper tempDbHelper = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper reportWrapper = GetReportQueryWrapper(true, null);
                return reportWrapper.ExecuteDataCountProc(tempDbHelper);
            }
        }

        protected override DataTable GetSummary()
        {
            using (DbHelper tempDbHelper = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper reportWrapper = GetReportQueryWrapper(true, null);
                IHashObject queryData = QueryParams(queryParams);
                String selectParam = "";
                String ddistdetailfield = "," + queryData.GetValue<string>("ddistdetailfield", "") + ",";
                // Only these numeric fields can be summarized, and only when they are whole
                // entries of ddistdetailfield. They keep this fixed order, so 'btypeid,total,qty'
                // gives qty,total.
                String[] tempFields = new String[] { "qty", "total", "taxtotal","tax_total","retailtotal" };
                foreach (String tempField in tempFields)
                {
                    if (ddistdetailfield.Contains("," + tempField + ","))
                    {
                        selectParam = selectParam + "," + tempField;
                    }
                }
                // The leading comma is dropped; when no field matched, an empty table is returned
                // without calling the summary procedure.
                if (selectParam.Length > 0)
                    selectParam = selectParam.Substring(1, selectParam.Length - 1);
                if (string.IsNullOrEmpty(selectParam))
                    return new DataTable();
                reportWrapper.AddSummaryParam(selectParam.Split(','));
                return reportWrapper.ExecuteDataSummaryProc(tempDbHelper);
            }
        }

        #region 生成查询结果字段集

        private void InitField(IHashObject queryData)
        {
            //显示字段_数量汇总
            ClearOtherFields();
            ClearQtyFields();
            ClearTotalFields();

            // Wrapping the list in commas makes each Contains match a whole field name, so a
            // selected tax_total does not also match total.
            String ddistdetailfield = "," + queryData.GetValue<String>("ddistdetailfield", "") + ",";
            if (ddistdetailfield.Contains(",btypeid,")) AddOtherField("btypeid");
            if (ddistdetailfield.Contains(",qty,")) AddQtyField("qty");
            if (ddistdetailfield.Contains(",total,")) AddTotalField("total");
            if (ddistdetailfield.Contains(",taxtotal,")) AddTotalField("taxtotal");
            if (ddistdetailfield.Contains(",tax_total,")) AddTotalField("tax_total");
            if (ddistdetailfield.Contains(",retailtotal,")) AddTotalField("retailtotal");
            if (ddistdetailfield.Contains(",jhbz,")) AddOtherField("jhbz");
            //合计字段
            string dlistfieldAlias = CheckFieldExists(queryData, "btypeid", "");
            if (!(!string.IsNullOrEmpty(SubtotalField) && (("," + dlistfieldAlias + ",").Contains("," + SubtotalField.Split('_')[0] + ",") || ("," + dlistfieldAlias + ",").Contains("," + SubtotalField + ","))))
            {
                // Reached when SubtotalField is empty or neither its prefix nor its full name is
                // in the alias list. CheckFieldExists always puts btypeid first, so the default is
                // always btypeid_busercode and a subtotal with prefix btypeid is always kept.
                String tempDefaultSubtotalField = null;
                String prastr = dlistfieldAlias.Split(',')[0];
                switch (prastr)
                {
                    case "btypeid":
                        tempDefaultSubtotalField = "btypeid_busercode";
                        break;
                }
                SetDefaultSubTotalField(tempDefaultSubtotalField);
            }
        }

        /// <summary>
        /// Builds one lowercase comma list from the extra grouping field, dlistfield with
        /// ptypecategory replaced by ptypeid1 to ptypeidN, ddistdetailfield and the extra detail
        /// field. N counts the comma parts of ptypecategory, which defaults to '1'. For example,
        /// extras btypeid and '', dlistfield 'ptypecategory', two categories and detail 'qty' give
        /// 'btypeid,ptypeid1,ptypeid2,qty'.
        /// </summary>
        private String CheckFieldExists(IHashObject queryData, String dlistfieldEx, String ddistdetailfieldEx)
        {
            String strEx = "";
            String dlistfield = queryData.GetValue<String>("dlistfield", "");
            string ptypecategory = queryData.GetValue<string>("ptypecategory", "1");
            string ddistdetailfield = queryData.GetValue<string>("ddistdetailfield", "");

            string[] categorys = ptypecategory.Split(',');
            ptypecategory = "";
            for (int i = 0; i < categorys.Length; i++)
            {
                ptypecategory = ptypecategory + "ptypeid"
                          + (i + 1) + ",";
            }
            if (dlistfield.Contains("ptypecategory"))
                dlistfield = dlistfield.Replace("ptypecategory", ptypecategory);
            else
                ptypecategory = "";

            strEx = string.Format(",{0},{1},{2},{3},",
                    dlistfieldEx,
                    dlistfield,
                    ddistdetailfield,
                    ddistdetailfieldEx
                );
           
            // Doubled commas left by empty parts are collapsed again and again until none remain,
            // then the outer commas are trimmed.
            for (; strEx.Contains(",,"); strEx = strEx.Replace(",,", ",")) ;
            return strEx.Trim(',').ToLower();
        }
        /// <summary>
        /// Sets jhbz to each row's share of the jhbz sum, in percent rounded to two places, so 25
        /// of a 200 sum gives 12.5; a zero or null sum sets every row to 0. The sum comes from a
        /// separate summary call on a new wrapper to which no record range is added.
        /// </summary>
        protected DataTable initSource(DataTable data)
        {
            if (data.Columns.Contains("jhbz"))
            {
                decimal sumjhbz = 0;
                using (DbHelper tempDbHelper = AppUtils.CreateDbHelper())
                {
                    ReportQueryWrapper reportWrapper = GetReportQueryWrapper(true, null);
                    reportWrapper.AddSummaryParam("jhbz");
                    DataTable reportdata = reportWrapper.ExecuteDataSummaryProc(tempDbHelper);
                    if (reportdata.Rows.Count > 0 && reportdata.Rows[0]["jhbz"] != DBNull.Value)
                        sumjhbz = Convert.ToDecimal(reportdata.Rows[0]["jhbz"]);
                }
                foreach (DataRow dr in data.Rows)
                    dr["jhbz"] = sumjhbz == 0 ? 0 : NumberUtils.Round(Convert.ToDecimal(dr["jhbz"]) / sumjhbz * 100, 2);
            }
            return data;

        }
        #endregion
    }
}
