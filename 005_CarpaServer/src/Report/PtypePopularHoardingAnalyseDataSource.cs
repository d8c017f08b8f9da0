/*
 * Builds the popular and hoarding product analysis as a paged report. Each page, the item count
 * and the summary row come from ReportQueryWrapper calls over a DbHelper from
 * AppUtils.CreateDbHelper, which is disposed after the call. InitField turns the query parameters
 * into the column layout: five fixed quantity columns, the selected dimensions and a salepercent
 * column. It also picks a default subtotal field when the configured one is empty or not among the
 * selected dimensions. Each fetched page is sorted by SalePercent before it is returned.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using Galbenia.Web.Script;
using CarpaClient.SysUtils;
using CarpaServer.DbPage;
using CarpaServer.SysUtils;
using System.Data.SqlClient;

namespace CarpaServer.Report
{
    [Serializable]
    [DelayQuery]
    public class PtypePopularHoardingAnalyseDataSource : SpDrpDbPagerDataSource, IReportTemplate
    {
        public PtypePopularHoardingAnalyseDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {
        }


        /// <summary>
        /// InitField runs again on every page fetch; queries go through a separately created helper
        /// that the using block disposes.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper,int first, int count)
        {                 
            using (DbHelper connDbHelper = AppUtils.CreateDbHelper())
            {
                this.InitField(this.QueryParams(this.queryParams));
                ReportQueryWrapper wp = this.GetReportQueryWrapper(true);
                // The record range is one-based and inclusive: first 0 with count 20 asks for rows
                // 1 to 20, and first 20 asks for rows 21 to 40.
                wp.AddDataRecodeRange(first + 1, first + count);
                
                var dv=wp.ExecuteDataProc(connDbHelper).DefaultView;
                // Only the fetched page is sorted, through its DataView; ToTable copies the rows
                // in that order.
                dv.Sort = " SalePercent DESC";
                return dv.ToTable();
            }
        }

        protected override int GetItemsCount()
        {
            using (DbHelper connDbHelper = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper wp = this.GetReportQueryWrapper(true);
                return wp.ExecuteDataCountProc(connDbHelper);
            }
        }
        protected override DataTable GetSummary()
        {
            using (DbHelper connDbHelper = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper rqw = this.GetReportQueryWrapper(true);
                // The summed columns are the same five that InitField registers as quantity
                // fields.
                rqw.AddSummaryParam("beforeqty", "currentqty", "saleqty", "percentbase","currentrukuqty");
                return rqw.ExecuteDataSummaryProc(connDbHelper);
            }
        }

        public IHashObject ReportPowerList
        {
            get
            {
                IHashObject rs = new HashObject();
                // Print permission follows the UserLimit.SPCZXFX_DY value.
                rs.Add("ReportPrintEnable", UserLimit.SPCZXFX_DY);
                return rs;
            }
        }
        /// <summary>
        /// 报表列定义
        /// </summary>
        /// <param name="queryData"></param>
        private void InitField(IHashObject queryData)
        {

            this.ClearDimensionField();
            this.ClearAssistantKeyFields();
            this.ClearOtherFields();
            this.ClearQtyFields();
            this.ClearTotalFields();
            // These five are always added as quantity fields, whatever dimensions are selected.
            string[] totalFields = new string[] {"beforeqty","currentqty","currentrukuqty","percentbase","saleqty"};
            string ptypecategory = queryData.GetValue<string>("ptypecategory", "");
            int categorlength = ptypecategory.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Length;
            StringBuilder ptypeids = new StringBuilder();
            for (int i = 1; i <= categorlength; i++) ptypeids.Append("ptypeid" + i + ",");
            string fieldlists = queryData.GetValue<string>("dlistfield", "");            
            // Example: dlistfield "ptypecategory,colorid", an empty ddistdetailfield and levels
            // "1,2" give "colorid,ptypeid1,ptypeid2" once the category entry is removed and empty
            // entries are dropped.
            fieldlists = string.Format("{0},{1},{2}", fieldlists, queryData.GetValue<string>("ddistdetailfield", ""), fieldlists.IndexOf("ptypecategory") != -1 ? string.IsNullOrEmpty(ptypeids.ToString()) ? "ptypeid1" : ptypeids.ToString() : "");
            fieldlists = fieldlists.Replace("ptypecategory,", "");
            string[] fields = fieldlists.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in totalFields)
            {
                    AddQtyField(s);
            }
            foreach (string s in  fields)
            {
                AddOtherField(s);
            }
            // salepercent is always a column; it is the column DoQuery sorts by.
            AddOtherField("salepercent");
            if (string.IsNullOrEmpty(this.SubtotalField) || !CheckFieldExists(queryData))
            {
                string Field = null;
                string xc = queryData.GetValue<string>("dlistfield", "");
                // Chosen from the first selected dimension; here assistN maps to the bare column
                // name, and branchid and btypeid are also recognised.
                var xc1 = xc.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[0];
                switch (xc1)
                {
                    case "branchid":
                        Field = "branchid_bcusercode";
                        break;
   
                    case "ptypecategory":
                        Field = "ptypeid1_pusercode";
                        break;
                    case "ptypeid":
                        Field = "ptypeid_pusercode";
                        break;
                    case "colorid":
                        Field = "colorid_pcusercode";
                        break;
                    case "btypeid":
                        Field = "btypeid_busercode";
                        break;
                    case "sizeid":
                        Field = "sizeid_psusercode";
                        break;
                    case "assist1":
                        Field = "assist1";
                        break;
                    case "assist2":
                        Field = "assist2";
                        break;
                    case "assist3":
                        Field = "assist3";
                        break;
                    case "assist4":
                        Field = "assist4";
                        break;
                    case "assist5":
                        Field = "assist5";
                        break;
                    case "assist6":
                        Field = "assist6";
                        break;
                    case "assist7":
                        Field = "assist7";
                        break;
                    case "assist8":
                        Field = "assist8";
                        break;
                    default:
                        break;
                }
                this.SetDefaultSubTotalField(Field);
            }
        }

        
        /// <summary>
        /// 验证合计项配置参数是否正确
        /// </summary> 
        private bool CheckFieldExists(IHashObject queryData)
        {
            string fieldlists = queryData.GetValue<string>("dlistfield", "");
            // The commas around the list, with branchid added, make the search below match whole
            // entries only, and a branchid subtotal always passes.
            fieldlists = string.Format(",branchid,{0},", fieldlists);
            string ptypecategory = queryData.GetValue<string>("ptypecategory", "1");
            int categorlength = ptypecategory.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Length;
            string ptypecategorys = string.Empty;
            for (int i = 1; i <= categorlength; i++)
            {
                // Each level adds ",ptypeidN,", e.g. levels "1,2" turn "ptypecategory" into
                // ",ptypeid1,,ptypeid2,".
                ptypecategorys = string.Format("{0}{1}{2},", ptypecategorys, ",ptypeid", i.ToString());
            }
            fieldlists = fieldlists.Replace("ptypecategory", ptypecategorys);
            // Example: SubtotalField "ptypeid2_pusercode" searches for ",ptypeid2," and finds it
            // in ",branchid,,ptypeid1,,ptypeid2,,colorid,".
            return fieldlists.IndexOf(string.Format(",{0},",SubtotalField.Split(new char[] {'_'},StringSplitOptions.RemoveEmptyEntries)[0]), 0) != -1 ? true : false;
        }

    }
}
