/*
 * Serves a paged report that registers an etypeid column and fifteen total columns once in the
 * constructor; GetSummary sums those fifteen totals. DoQuery runs InitField before fetching a
 * page, and InitField only decides the subtotal column. CheckFieldExists builds a lower-case comma
 * list from etypeid, the list fields with ptypecategory expanded, the detail fields and the
 * fifteen totals. The current subtotal is kept if it appears in that list; otherwise the default
 * etypeid_eusercode is set.
 */
using System;
using Galbenia.Web.Script;
using System.Linq; 
using CarpaServer.SysUtils;
using CarpaClient.SysUtils;

namespace CarpaServer.Report
{
    [DelayQuery]
    [Serializable]
    public class SaleGatherStatisticsDataSource : CarpaServer.DbPage.SpDrpDbPagerDataSource,IReportTemplate
    {
        public SaleGatherStatisticsDataSource() : base(AppUtils.UserInfo.ConnectionString)
        {
            // InitField does not clear or change these registrations.
            AddOtherField("etypeid");
            AddTotalField("saletotal_cash");
            AddTotalField("saletotal_bank");
            AddTotalField("saletotal_book");
            AddTotalField("saletotal_card");
            AddTotalField("saletotal_heji");
            AddTotalField("backtotal_cash");
            AddTotalField("backtotal_bank");
            AddTotalField("backtotal_book");
            AddTotalField("backtotal_card");
            AddTotalField("backtotal_heji");
            AddTotalField("total_cash");
            AddTotalField("total_bank");
            AddTotalField("total_book");
            AddTotalField("total_card");
            AddTotalField("total_heji");
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            IHashObject queryObj = QueryParams(queryParams);
            InitField(queryObj);

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper wrapper = GetReportQueryWrapper(true,null);
                wrapper.AddDataRecodeRange(first + 1, first + count);
                return wrapper.ExecuteDataProc(db);
            }

        }

        protected override int GetItemsCount()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper wrapper = GetReportQueryWrapper(true, null);
                return wrapper.ExecuteDataCountProc(db);
            }

        }

        protected override System.Data.DataTable GetSummary()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper wrapper = GetReportQueryWrapper(true, null);
                wrapper.AddSummaryParam(new string[]{"saletotal_cash","saletotal_bank","saletotal_book","saletotal_card","saletotal_heji","backtotal_cash","backtotal_bank","backtotal_book","backtotal_card","backtotal_heji","total_cash","total_bank","total_book","total_card","total_heji"});
                System.Data.DataTable dt = wrapper.ExecuteDataSummaryProc(db);
                return dt;
            }
        }

        private void InitField(IHashObject queryData)
        {
            string fields = CheckFieldExists(queryData, "etypeid","saletotal_cash,saletotal_bank,saletotal_book,saletotal_card,saletotal_heji,backtotal_cash,backtotal_bank,backtotal_book,backtotal_card,backtotal_heji,total_cash,total_bank,total_book,total_card,total_heji");
            // Worked example: a subtotal of etypeid_eusercode survives, because its part before
            // the underscore, etypeid, is always an entry of fields.
            if (!string.IsNullOrEmpty(SubtotalField) && (("," + fields + ",").Contains("," + SubtotalField.Split('_')[0] + ",") || ("," + fields + ",").Contains("," + SubtotalField + ","))){//设定了小计字段名称且在 分类列中有这个字段

            }
            else
            {
                string subtotalField = null;
                // The first entry is always etypeid, because CheckFieldExists puts dlistfieldEx
                // first and lower-cases the result. The default is therefore always
                // etypeid_eusercode.
                switch (fields.Split(',')[0])
                {
                    case "etypeid": subtotalField = "etypeid_eusercode"; break;  
                }
                SetDefaultSubTotalField(subtotalField);
            }
        }

        private string CheckFieldExists(IHashObject queryData, string dlistfieldEx, string ddistdetailfieldEx)
        {
            string temp = "";
            string dlistfield = queryData.GetValue<string>("dlistfield", "");
            string ptypecategory = queryData.GetValue<string>("ptypecategory", "1");
            string ddistdetailfield = queryData.GetValue<string>("ddistdetailfield", "");

            string[] ptypeidArray = ptypecategory.Split(',');
            ptypecategory = "";
            // The loop body is empty; the iterator appends one numbered name per entry. For
            // example, "3,5" becomes "ptypeid1,ptypeid2,". An empty value still yields
            // "ptypeid1,", because Split(',') returns one empty entry.
            for (int i = 0; i < ptypeidArray.Length; ptypecategory += "ptypeid" + (i + 1) + ",", i++) ;
            

            // The placeholder is expanded only when dlistfield contains it.
            if (dlistfield.Contains("ptypecategory")) dlistfield = dlistfield.Replace("ptypecategory", ptypecategory); else ptypecategory = "";
            temp = string.Format(",{0},{1},{2},{3},", dlistfieldEx,dlistfield, ddistdetailfield,ddistdetailfieldEx);
            while (temp.Contains(",,")) temp = temp.Replace(",,", ",");

            return temp.Trim(',').ToLower();
        }


        public IHashObject ReportPowerList
        {
            get
            {
                IHashObject hobj = new HashObject();

                hobj.Add("ReportPrintEnable", UserLimit.XSSKTJ_DY);

                return hobj;
            }
        }
    }
}
