/*
 * Serves a paged ranking report whose columns pair before and current quantities and totals with
 * their increases, ranks and percentages. DoQuery rebuilds the field lists from the query
 * parameters, then asks the base class's ReportQueryWrapper for one page of rows and re-sorts it
 * by CurrentRank. GetItemsCount and GetSummary build their own wrappers on fresh DbHelper
 * instances without rebuilding the fields. InitField also picks a default subtotal column from the
 * first list field whenever the current one is unset or no longer listed.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using CarpaServer.DbPage;
using CarpaClient.SysUtils;

using CarpaServer.SysUtils;
using Galbenia.Web.Script;

namespace CarpaServer.Report
{
    [Serializable]
    [DelayQuery]
    public class RetailContrastAanlyseDataSource : SpDrpDbPagerDataSource, IReportTemplate
    {
        
        public RetailContrastAanlyseDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {
        }

        /// <summary>
        /// The dbHelper argument is not used; each call opens its own helper through
        /// AppUtils.CreateDbHelper and disposes it at the end of the using block.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            using(var db=AppUtils.CreateDbHelper())
            {
                InitField(QueryParams(queryParams));
                ReportQueryWrapper wrapper  = GetReportQueryWrapper(true,null);                          
                // The range is 1-based and inclusive: first 0 and count 20 request records 1 to
                // 20.
                wrapper.AddDataRecodeRange(first + 1, first + count);
                DataView dv= wrapper.ExecuteDataProc(db).DefaultView;
                // Sorting the DataView and copying it with ToTable returns a new table whose rows
                // are in ascending rank order.
                dv.Sort = "CurrentRank ASC";
                return dv.ToTable();
            }
        }

        /// <summary>
        /// Does not call InitField before building its wrapper.
        /// </summary>
        protected override int GetItemsCount()
        {
            using(var db=AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper wrapper = GetReportQueryWrapper(true, null);
                return wrapper.ExecuteDataCountProc(db);
            }
        }

        protected override DataTable GetSummary()
        {
            using(var db=AppUtils.CreateDbHelper())
                {
                   ReportQueryWrapper wrapper  = GetReportQueryWrapper(true,null);                

                   // Sums are requested for exactly the seven quantity and three total columns
                   // that InitField registers, and for none of the rank or percent columns.
                   wrapper.AddSummaryParam("beforesaleqty",
                                    "beforereturnqty",
                                    "beforetotalqty",
                                    "beforetotal",
                                    "currentsaleqty",
                                    "currentreturnqty",
                                    "currenttotalqty",
                                    "currenttotal",
                                    "increaseqty",
                                    "increasetotal");

                return wrapper.ExecuteDataSummaryProc(db);
                }
        }

        public IHashObject ReportPowerList
        {
            get
            {
                IHashObject json = new HashObject();
                // Print permission for this report is returned under ReportPrintEnable.
                json.Add("ReportPrintEnable", UserLimit.LSDBFX_DY);
                return json;
            }
        }

        private void InitField(IHashObject queryData)
        {

            ClearDimensionField();
            ClearAssistantKeyFields();
            ClearOtherFields();
            ClearQtyFields();
            ClearTotalFields();


            // The two rank and two percent columns are added on every call, before any list
            // fields.
            AddOtherField("currentrank");
            AddOtherField("beforerank");
            AddOtherField("qtypercent");
            AddOtherField("totalpercent");





            String[] qtyset = new String[] {"beforesaleqty",
                                            "beforereturnqty",
                                            "beforetotalqty",
                                            "currentsaleqty",
                                            "currentreturnqty",
                                            "currenttotalqty",
                                            "increaseqty" };

            String[] totalset = new String[] {"beforetotal",
                                            "currenttotal",
                                            "increasetotal" };


            string ptypecategory = queryData.GetValue<string>("ptypecategory", "");
            // Only the number of category entries matters here: "1,3" counts two and produces
            // ptypeid1 and ptypeid2.
            int ptypecategorylength = ptypecategory.Split(new string[]{","},StringSplitOptions.RemoveEmptyEntries).Length;
            StringBuilder sb = new StringBuilder();
            for (int i = 1; i <= ptypecategorylength; i++)
                sb.Append("ptypeid" + i + ",");

            String dlistfield = queryData.GetValue<string>("dlistfield", "");
            // The format always puts a comma after the dlistfield part, so the Replace that
            // follows removes "ptypecategory" wherever it sits. For example, dlistfield
            // "ptypecategory,branchid", detail "memo" and categories "1,3" give
            // "branchid,memo,ptypeid1,ptypeid2,". If ptypecategory is listed but no categories are
            // given, ptypeid1 alone is appended.
            dlistfield = string.Format("{0},{1},{2}", dlistfield, queryData.GetValue<string>("ddistdetailfield", ""), dlistfield.IndexOf("ptypecategory") != -1 ? String.IsNullOrEmpty(sb.ToString()) ? "ptypeid1" : sb.ToString() : "");
            dlistfield = dlistfield.Replace("ptypecategory,", "");
            var dlistfieldArray = dlistfield.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            foreach (var k in qtyset)
            {
                AddQtyField(k);
            }

            foreach (var k in totalset)
            {
                AddTotalField(k);
            }

            foreach (var k in dlistfieldArray)
            {
                AddOtherField(k);
            }



            // The || short-circuits, so CheckFieldExists runs only when SubtotalField is
            // non-empty.
            if (String.IsNullOrEmpty(SubtotalField) || !CheckFieldExists(queryData))
            {
                String defaultField = null;
                // The default follows the first dlistfield entry: each dimension maps to its code
                // column and each assist field maps to itself. An entry not listed here passes
                // null.
                switch (queryData.GetValue<string>("dlistfield", "").Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries)[0])
                {
                    case  "branchid"   : defaultField = "branchid_bcusercode";
                        break;
                    case "ptypecategory": defaultField = "ptypeid1_pusercode";
                        break;
                    case "ptypeid": defaultField =  "ptypeid_pusercode";
                        break;
                    case "colorid": defaultField = "colorid_pcusercode";
                        break;
                    case "btypeid": defaultField = "btypeid_busercode";
                        break;
                    case "sizeid": defaultField = "sizeid_psusercode";
                        break;
                    case "assist1": defaultField =  "assist1";
                        break;
                    case "assist2": defaultField =  "assist2";
                        break;
                    case "assist3": defaultField =  "assist3";
                        break;
                    case "assist4": defaultField =  "assist4";
                        break;
                    case "assist5": defaultField =  "assist5";
                        break;
                    case "assist6": defaultField =  "assist6";
                        break;
                    case "assist7": defaultField =  "assist7";
                        break;
                    case "assist8": defaultField =  "assist8";
                        break;
                }
                
                SetDefaultSubTotalField(defaultField);
            }
            
            

        }
        /// <summary>
        /// Matches the part of SubtotalField before its first underscore against dlistfield with
        /// ptypecategory expanded; a missing ptypecategory key counts as one category. For example,
        /// "ptypecategory,branchid" with categories "1,2" becomes
        /// ",,ptypeid1,,ptypeid2,,branchid,", which contains ",ptypeid2," for "ptypeid2_pusercode".
        /// The doubled commas do not matter because the search needs only one comma on each side.
        /// </summary>
        private bool CheckFieldExists(IHashObject queryData)
        {
            String dlistfield = queryData.GetValue<string>("dlistfield", "");
            dlistfield = string.Format(",{0},", dlistfield);
            string ptypecategory = queryData.GetValue<string>("ptypecategory", "1");
            int ptypecategorylength = ptypecategory.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Length;
            string fieldlists = string.Empty;
            for (int i = 1; i <= ptypecategorylength; i++)
            {
                fieldlists = string.Format("{0}{1}{2},", fieldlists, ",ptypeid", i.ToString() );
            }
            dlistfield = dlistfield.Replace("ptypecategory", fieldlists);
            return (dlistfield.IndexOf(string.Format(",{0},", SubtotalField.Split(new char[]{'_'},StringSplitOptions.RemoveEmptyEntries)[0]), 0) == -1 ? false : true);
        }       
    }

}
