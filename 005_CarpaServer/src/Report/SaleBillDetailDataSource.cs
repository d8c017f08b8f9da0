/*
 * Supplies the paged retail outbound detail report through a report query wrapper. DoQuery
 * rebuilds the field lists from the parameters and fetches one page, GetItemsCount returns the
 * total row count, and GetSummary sums a fixed set of monetary and quantity columns. Each of these
 * opens its own DbHelper instead of using the one passed in. The default grouping, sort and
 * subtotal follow the searchtype parameter: 0 for product, 1 for customer and 2 for employee.
 */
using System;
using System.Linq;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

using System.Data;
using CarpaServer.DbPage;
using CarpaServer.SysUtils;

namespace CarpaServer.Report
{
    #region <<零售出库明细查询报表(RetailBillDetailSearchReport)>>

    [Serializable]
    [DelayQuery]
    public class SaleBillDetailDataSource : SpDrpDbPagerDataSource, IReportTemplate
    {
        public SaleBillDetailDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {
        }

        public override object GetQueryParams()
        {
            return base.GetQueryParams();
        }

        #region IReportTemplate 成员

        public IHashObject ReportPowerList
        {
            get
            {
                IHashObject hah = new HashObject();
                // ShowBillEnable carries the permission to open the source bill from a row.
                hah.Add("ReportPrintEnable", UserLimit.XSMSFX_DY);
                hah.Add("ShowBillEnable", UserLimit.XSMSFX_YSDJ);
                return hah;
            }
        }

        #endregion

        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            var qd = QueryParams(queryParams);
            InitField(qd);

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                var q = GetReportQueryWrapper(true, null);
                // The wrapper range is 1-based and inclusive, so first 20 and count 10 ask for
                // rows 21 through 30.
                q.AddDataRecodeRange(first + 1, first + count);
                return q.ExecuteDataProc(db);
            }
        }


        protected override int GetItemsCount()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                var q = GetReportQueryWrapper(true, null);
                return q.ExecuteDataCountProc(db);
            }
        }

        /// <summary>
        /// Only the eight listed columns can be summed, and only when they appear in
        /// ddistdetailfield. Wrapping the lists in commas makes each test a whole-item match; for
        /// example "qty,price,total" gives "qty,total".
        /// </summary>
        protected override DataTable GetSummary()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                var q = GetReportQueryWrapper(true, null);
                IHashObject queryData = QueryParams(queryParams);
                var summaryField = "";
                var ddistdetailfield = "," + queryData.GetValue<string>("ddistdetailfield", "") + ",";
                var fieldList = new[] { "qty", "total", "reftotal", "discounttotal", "convert1", "bargaintotal","taxtotal", "salemoney" };
                foreach (var n in fieldList)
                    if (ddistdetailfield.Contains("," + n + ","))
                        summaryField += "," + n;
                if (summaryField.Length > 0)
                    summaryField = summaryField.Substring(1, summaryField.Length - 1);
                // When no summable column was selected, an empty table is returned and the summary
                // procedure is not called.
                if (string.IsNullOrEmpty(summaryField))
                    return new DataTable();
                q.AddSummaryParam(summaryField.Split(','));
                return q.ExecuteDataSummaryProc(db);
            }
        }

        private void InitField(IHashObject queryData)
        {
            ClearOtherFields();
            ClearQtyFields();
            ClearTotalFields();

            ClearDimensionField();
            ClearMasterSortField();

            // The order field is read before the lists are rebuilt; the searchtype-based dimension
            // and master sort are applied only when no order field is set.
            bool isEmptyOrder = string.IsNullOrEmpty(OrderField);
            // Leading and trailing commas let each Contains below match a whole field name, so
            // ",total," does not match reftotal.
            var ddistdetailfield = "," + queryData.GetValue<string>("ddistdetailfield", "") + ",";

            if (ddistdetailfield.Contains(",qty,")) AddQtyField("qty");
            if (ddistdetailfield.Contains(",price,")) AddOtherField("price");
            if (ddistdetailfield.Contains(",total,")) AddTotalField("total");
            if (ddistdetailfield.Contains(",refprice,")) AddOtherField("refprice");
            if (ddistdetailfield.Contains(",reftotal,")) AddTotalField("reftotal");
            if (ddistdetailfield.Contains(",discount,")) AddOtherField("discount");
            if (ddistdetailfield.Contains(",discountprice,")) AddOtherField("discountprice");
            if (ddistdetailfield.Contains(",discounttotal,")) AddTotalField("discounttotal");
            if (ddistdetailfield.Contains(",vipdiscount,")) AddOtherField("vipdiscount");
            if (ddistdetailfield.Contains(",convert1,")) AddTotalField("convert1");
            if (ddistdetailfield.Contains(",bargaintotal,")) AddTotalField("bargaintotal");
            if (ddistdetailfield.Contains(",tax,")) AddOtherField("tax");
            if (ddistdetailfield.Contains(",taxtotal,")) AddTotalField("taxtotal");
            if (ddistdetailfield.Contains(",taxprice,")) AddOtherField("taxprice");
            if (ddistdetailfield.Contains(",salemoney,")) AddTotalField("salemoney");
            string fieldName = "";
            if (isEmptyOrder)
            {
                if (queryData.GetValue<string>("searchtype", "").Equals("0"))
                    fieldName = "ptypeid";
                else if (queryData.GetValue<string>("searchtype", "").Equals("1"))
                    fieldName = "btypeid";
                else if (queryData.GetValue<string>("searchtype", "").Equals("2"))
                    fieldName = "etypeid";
                // A searchtype other than 0, 1 or 2 leaves fieldName empty, and the empty name is
                // still added.
                AddDimensionField(fieldName);
                AddMasterSortField(fieldName);
            }
            // The searchtype's own id column comes first, followed by the other two ids and then
            // number, vchtypeid and opername.
            string dlistfieldEx = "number,vchtypeid,opername";
            string sortField = queryData.GetValue<string>("searchtype", "");
            if (sortField.Equals("0"))
                dlistfieldEx = "ptypeid,btypeid,etypeid," + dlistfieldEx;
            else if (sortField.Equals("1"))
                dlistfieldEx = "btypeid,ptypeid,etypeid," + dlistfieldEx;
            else if (sortField.Equals("2"))
                dlistfieldEx = "etypeid,ptypeid,btypeid," + dlistfieldEx;
            dlistfieldEx = CheckFieldExists(queryData, dlistfieldEx, "");
            //Subtotal
            if (!string.IsNullOrEmpty(SubtotalField) && ("," + dlistfieldEx + ",").Contains("," + SubtotalField.Split('_')[0] + ",") ||
                !string.IsNullOrEmpty(SubtotalField) && ("," + dlistfieldEx + ",").Contains("," + SubtotalField + ","))
            {
            }
            else
            {
                string subField = null;
                // The default follows the first merged field; for example searchtype 1 gives
                // btypeid and so btypeid_busercode. If none of the three ids comes first, subField
                // stays null.
                var m = dlistfieldEx.Split(',')[0];
                switch (m)
                {
                    case "btypeid":
                        subField = "btypeid_busercode";
                        break;
                    case "ptypeid":
                        subField = "ptypeid_pusercode";
                        break;
                    case "etypeid":
                        subField = "etypeid_eusercode";
                        break;
                }
                SetDefaultSubTotalField(subField);
            }
        }

        /// <summary>
        /// Joins the extra list fields, the submitted list and detail fields, and the extra detail
        /// fields into one lower-case comma list, expanding ptypecategory into ptypeid1..N.
        /// Duplicate names are not removed.
        /// </summary>
        private string CheckFieldExists(IHashObject queryData, string dlistfieldEx, string ddistdetailfieldEx)
        {
            string result = "";
            var dlistfield = queryData.GetValue<string>("dlistfield", "");
            var ptypecategory = queryData.GetValue<string>("ptypecategory", "1");
            var ptypecategorys = ptypecategory.Split(',');
            ptypecategory = "";
            // With ptypecategory "x,y" this builds "ptypeid1,ptypeid2,"; when the parameter is
            // absent the default "1" yields one placeholder.
            for (int i = 0; i < ptypecategorys.Length; ptypecategory = ptypecategory + "ptypeid" + (i + 1) + ",", i++) ;
            if (dlistfield.Contains("ptypecategory"))
                dlistfield = dlistfield.Replace("ptypecategory", ptypecategory);
            else
                ptypecategory = "";


            var ddistdetailfield = queryData.GetValue<string>("ddistdetailfield", "");
            result = string.Format(",{0},{1},{2},{3},", dlistfieldEx, dlistfield, ddistdetailfield, ddistdetailfieldEx);
            // Empty lists and the trailing comma of the expansion leave ",," runs, for example
            // "ptypeid1,ptypeid2,,kcode", and these are collapsed to one comma before the outer
            // commas are trimmed.
            while (result.Contains(",,"))
                result = result.Replace(",,", ",");
            return result.Trim(',').ToLower();
        }


    }

    #endregion
}
