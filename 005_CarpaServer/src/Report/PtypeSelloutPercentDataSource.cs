/*
 * Supplies a paged product sales analysis report. The constructor registers the grouping columns,
 * the quantity columns and the sqlpercent column. DoQuery resolves the query parameters and picks
 * a default subtotal field when the current one is not among the displayed columns. It then runs
 * the report procedure through ReportQueryWrapper for the requested row window. GetItemsCount and
 * GetSummary each open their own DbHelper and wrapper and do not call InitField, so the default
 * subtotal field is set only during DoQuery.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Galbenia.Web;
using Galbenia.Web.Script;
using CarpaClient.SysUtils;
using CarpaServer.SysUtils;
using CarpaServer.DbPage;

namespace CarpaServer.Report
{
    [Serializable]
    [DelayQuery]
    // 商品销售分析
    public class PtypeSelloutPercentDataSource : SpDrpDbPagerDataSource, IReportTemplate
    {
        public PtypeSelloutPercentDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {
            AddOtherField("ptypeid");
            AddOtherField("ptypeid1");
            AddOtherField("ptypeid2");
            AddOtherField("ptypeid3");
            AddOtherField("colorid");
            AddOtherField("sizeid");
            AddOtherField("assist1");
            AddOtherField("assist2");
            AddOtherField("assist3");
            AddOtherField("assist4");
            AddOtherField("assist5");
            AddOtherField("assist6");
            AddOtherField("assist7");
            AddOtherField("assist8");

            AddQtyField("lsqty");
            AddQtyField("lsthqty");
            AddQtyField("sjlsqty");

            AddQtyField("xsqty");
            AddQtyField("xsthqty");
            AddQtyField("sjxsqty");

            AddQtyField("phqty");
            AddQtyField("thqty");
            AddQtyField("sjphqty");

            AddQtyField("sjtotalqty");

            AddQtyField("cgrkqty");
            AddQtyField("cgthqty");
            AddQtyField("cgsjrkqty");

            AddOtherField("sqlpercent");
        }

        public override object GetQueryParams()
        {
            return base.GetQueryParams();
        }

        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper, int first, int count)
        {
            IHashObject queryData = QueryParams(queryParams);

            InitField(queryData);

            using (DbHelper svrHelper = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper rqw = GetReportQueryWrapper(true);
                // The window is passed as first + 1 to first + count, so first = 20 and count = 10
                // request rows 21 to 30.
                rqw.AddDataRecodeRange(first + 1, first + count);
                DataTable dt = rqw.ExecuteDataProc(svrHelper);
                return dt;
            }
        }

        protected override int GetItemsCount()
        {
            using (DbHelper svrHelper = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper rqw = GetReportQueryWrapper(true);
                int rowsCount = rqw.ExecuteDataCountProc(svrHelper);
                return rowsCount;
            }
        }

        protected override DataTable GetSummary()
        {
            using (DbHelper svrHelper = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper rqw = GetReportQueryWrapper(true);
                // These are the same thirteen names that the constructor registers with
                // AddQtyField.
                rqw.AddSummaryParam("lsqty", "lsthqty", "sjlsqty", 
                    "xsqty", "xsthqty", "sjxsqty", "phqty", 
                    "thqty", "sjphqty", "sjtotalqty", 
                    "cgrkqty", "cgthqty", "cgsjrkqty" );
                DataTable dt = rqw.ExecuteDataSummaryProc(svrHelper);
                return dt;
            }
        }

        /// <summary>
        /// 初始化字段
        /// </summary>
        private void InitField(IHashObject queryData)
        {
            // The measure list is always appended after the chosen list and detail columns, so
            // supportField is never empty.
            string supportField = CheckFieldExists(queryData, "", "lsqty,lsthqty,sjlsqty,xsqty,xsthqty,sjxsqty,phqty,thqty,sjphqty,sjtotalqty,cgrkqty,cgthqty,cgsjrkqty,sqlpercent");

            // The current subtotal field is kept when either its whole name or its part before the
            // first underscore is a supported column. For example, "ptypeid_pusercode" stays when
            // supportField contains "ptypeid".
            if (string.IsNullOrEmpty(SubtotalField) || (("," + supportField + ",").Contains("," + SubtotalField.Split('_')[0] + ",") == false
                && ("," + supportField + ",").Contains("," + SubtotalField + ",") == false))
            {
                string subField = null;
                // The default comes from the first supported column. If that column is ptypeid2,
                // ptypeid3 or a measure such as lsqty, subField stays null and null is passed on.
                switch (supportField.Split(',')[0])
                {
                    case "ptypeid1":
                        subField = "ptypeid1_pusercode";
                        break;

                    case "ptypeid":
                        subField = "ptypeid_pusercode";
                        break;

                    case "colorid":
                        subField = "colorid_pcusercode";
                        break;

                    case "sizeid":
                        subField = "sizeid_psusercode";
                        break;

                    case "assist1":
                        subField = "assist1";
                        break;

                    case "assist2":
                        subField = "assist2";
                        break;

                    case "assist3":
                        subField = "assist3";
                        break;

                    case "assist4":
                        subField = "assist4";
                        break;

                    case "assist5":
                        subField = "assist5";
                        break;

                    case "assist6":
                        subField = "assist6";
                        break;

                    case "assist7":
                        subField = "assist7";
                        break;

                    case "assist8":
                        subField = "assist8";
                        break;
                }

                // 默认的分组统计对象
                SetDefaultSubTotalField(subField);
            }
        }

        private string CheckFieldExists(IHashObject queryData, string dlistfieldEx, string ddistdetailfieldEx)
        {
            string field = "";

            string dlistfield = queryData.GetValue<string>("dlistfield", "");
            string ptypecategory = queryData.GetValue<string>("ptypecategory", "1");
            string ddistdetailfield = queryData.GetValue<string>("ddistdetailfield", "");

            // One ptypeidN name is built for each comma-separated category value, so "1,2" becomes
            // "ptypeid1,ptypeid2," and the default "1" becomes "ptypeid1,".
            string currentField = ptypecategory;
            string[] strCheckColors = currentField.Split(',');
            currentField = "";
            for (int i = 0; i < strCheckColors.Length; i++)
                currentField = currentField + "ptypeid".ToLower() + (i + 1) + ",";

            // The ptypecategory placeholder in the chosen list is expanded in place, so
            // "ptypecategory,colorid" becomes "ptypeid1,ptypeid2,,colorid".
            if (dlistfield.Contains("ptypecategory"))
                dlistfield = dlistfield.Replace("ptypecategory", currentField);
            else
                currentField = "";

            const string formatString = ",{0},{1},{2},{3},";
            // Empty parts and the trailing commas left by the expansion become double commas,
            // which the loop collapses. For example, ",,ptypeid1,,colorid,,lsqty," ends as
            // "ptypeid1,colorid,lsqty" after trimming and lower-casing.
            field = string.Format(formatString, dlistfieldEx, dlistfield, ddistdetailfield, ddistdetailfieldEx);
            while (field.Contains(",,"))
                field = field.Replace(",,", ",");

            return field.Trim(',').ToLower();
        }

        public Galbenia.Web.Script.IHashObject ReportPowerList
        {
            get
            {
                // A new object is built on every read, with the print permission taken from
                // UserLimit at that time.
                IHashObject power = new HashObject();
                power.Add("ReportPrintEnable", UserLimit.SPSQLFX_DY);
                return power;
            }
        }
    }
}
