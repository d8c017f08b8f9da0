/*
 * Supplies a paged report grouped over btypeid and ptypeid. The constructor registers the grouping
 * and measure columns. DoQuery resolves the query parameters, ensures a usable subtotal field and
 * fetches the requested row window through ReportQueryWrapper. GetItemsCount and GetSummary each
 * open their own DbHelper and wrapper. The searchtype parameter decides whether btypeid or ptypeid
 * leads the column list, and so which default subtotal field is chosen.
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
    public class SupplierGoodsCompareDataSource : SpDrpDbPagerDataSource, IReportTemplate
    {
        public SupplierGoodsCompareDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {
            AddOtherField("btypeid");
            AddOtherField("ptypeid");
            AddOtherField("allcount");

            AddQtyField("allqty");
            AddTotalField("alltotal");

            AddOtherField("mintotal");
            AddOtherField("maxtotal");
            AddOtherField("avgtotal");

            AddOtherField("lasttotal");
            AddOtherField("lastdate");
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
                // With first = 0 and count = 50, the window bounds passed are 1 and 50.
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
                // Only allqty and alltotal are requested as summary values; the min, max, average
                // and last columns get none.
                rqw.AddSummaryParam("allqty", "alltotal");
                DataTable dt = rqw.ExecuteDataSummaryProc(svrHelper);
                return dt;
            }
        }

        /// <summary>
        /// 初始化字段
        /// </summary>
        private void InitField(IHashObject queryData)
        {
            string searchtype = queryData.GetValue<string>("searchtype", "");
            // A searchtype of "0" puts btypeid first; any other value, including the empty
            // default, puts ptypeid first.
            string supportField = searchtype.Equals("0") ? "btypeid,ptypeid" : "ptypeid,btypeid";
            // The leading pair goes before the chosen list and detail columns, and the fixed
            // measures come last, so the first supported column is always btypeid or ptypeid.
            supportField = CheckFieldExists(queryData, supportField, "allcount,allqty,alltotal,mintotal,maxtotal,avgtotal,lasttotal,lastdate");

            // For example, with searchtype "0" and SubtotalField "ptypeid_pusercode", the prefix
            // ptypeid is supported and nothing changes, while an empty SubtotalField gets
            // "btypeid_busercode".
            if (string.IsNullOrEmpty(SubtotalField) || (("," + supportField + ",").Contains("," + SubtotalField.Split('_')[0] + ",") == false
                && ("," + supportField + ",").Contains("," + SubtotalField + ",") == false))
            {
                string subField = null;
                switch (supportField.Split(',')[0])
                {
                    case "btypeid":
                        subField = "btypeid_busercode";
                        break;

                    case "ptypeid":
                        subField = "ptypeid_pusercode";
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

            string currentField = ptypecategory;
            string[] strCheckColors = currentField.Split(',');
            currentField = "";
            // A ptypecategory of "1,2,3" yields "ptypeid1,ptypeid2,ptypeid3," to replace the
            // placeholder in dlistfield.
            for (int i = 0; i < strCheckColors.Length; i++)
                currentField = currentField + "ptypeid".ToLower() + (i + 1) + ",";

            if (dlistfield.Contains("ptypecategory"))
                dlistfield = dlistfield.Replace("ptypecategory", currentField);
            else
                currentField = "";

            const string formatString = ",{0},{1},{2},{3},";
            field = string.Format(formatString, dlistfieldEx, dlistfield, ddistdetailfield, ddistdetailfieldEx);
            // The replacement is repeated because a single pass turns ",,," into ",," rather than
            // ",".
            while (field.Contains(",,"))
                field = field.Replace(",,", ",");

            return field.Trim(',').ToLower();
        }

        public Galbenia.Web.Script.IHashObject ReportPowerList
        {
            get
            {
                // Both the print and CBCK entries are read from UserLimit each time the property
                // is read.
                IHashObject power = new HashObject();
                power.Add("ReportPrintEnable", UserLimit.GSYGSDZB_DY);
                power.Add("CBCK", UserLimit.GSYGSDZB_CBCK);
                return power;
            }
        }
    }
}
