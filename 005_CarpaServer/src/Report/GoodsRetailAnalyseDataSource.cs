/*
 * Feeds the goods retail analysis report to a paging grid. Each page request rebuilds the column
 * setup from the query parameters in InitField, then asks a ReportQueryWrapper for one slice of
 * rows. GetItemsCount and GetSummary run the count and total procedures through their own wrappers
 * on fresh DbHelper instances. The columns picked in ddistdetailfield decide which quantity and
 * amount fields are queried and totalled, and the first dlistfield entry picks the grouping
 * dimension and the default subtotal field.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaClient.SysUtils;
using CarpaServer.DbPage;
using CarpaServer.SysUtils;

namespace CarpaServer.Report
{
    /// <summary>
    /// 商品零售分析的数据源类
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class GoodsRetailAnalyseDataSource : SpDrpDbPagerDataSource, IReportTemplate 
    {
        /// <summary>
        /// 报表操作权限
        /// </summary>
        public IHashObject ReportPowerList 
        {
            get
            {
                IHashObject hoUserLimit = new HashObject();
                hoUserLimit.Add("ReportPrintEnable", UserLimit.SPLSFX_DY);
                hoUserLimit.Add("SPLSFX_CBCK", UserLimit.SPLSFX_CBCK);
                return hoUserLimit;
            }
        }

        public GoodsRetailAnalyseDataSource() : base(AppUtils.UserInfo.ConnectionString)
        {

        }

        public override object GetQueryParams()
        {
            return base.GetQueryParams();
        }

        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            // InitField runs first so the field lists are rebuilt from the current parameters
            // before the wrapper is requested.
            InitField(QueryParams(queryParams));

            using ( DbHelper dbHelper2 = AppUtils.CreateDbHelper() )
            {
                ReportQueryWrapper q = GetReportQueryWrapper(true, null);
                // Turns the zero-based offset into a one-based record range. For example, first 40
                // and count 20 request records 41 to 60.
                q.AddDataRecodeRange(first + 1, first + count);
                return q.ExecuteDataProc(dbHelper2);
            }
        }

        /// <summary>
        /// Counts with a wrapper built the same way, but without calling InitField, so it uses
        /// whatever field setup the object currently holds.
        /// </summary>
        protected override int GetItemsCount()
        {
            using ( DbHelper dbHelper = AppUtils.CreateDbHelper() )
            {
                ReportQueryWrapper q = GetReportQueryWrapper(true, null);
                return q.ExecuteDataCountProc(dbHelper);
            }
        }

        /// <summary>
        /// 读取合计数据
        /// </summary>
        /// <returns></returns>
        protected override DataTable GetSummary()
        {
            using( DbHelper dbHelper = AppUtils.CreateDbHelper() )
            {
                // Wrapping the list in commas lets each column match only as a whole name. For
                // "SaleQty,ProfitRate,Total", the text becomes ",saleqty,profitrate,total,", and
                // the loop keeps saleqty and total in siCols order.
                string szDetailFields = "," + QueryParams(queryParams).GetValue<string>("ddistdetailfield", "").ToLower() + ",";
                string[] siCols = { "saleqty", "saletotal", "backqty", "backtotal", "qty", "total", "tax_total", "deducttotal", "taxtotal", "profittotal" };
                string szSummaryField = "";
                foreach( string szCol in siCols )
                {
                    if( szDetailFields.Contains(("," + szCol + ",")) == false )
                        continue;

                    szSummaryField += szCol + ",";
                }
                // When no selected column can be summed, an empty table is returned and no
                // procedure runs.
                if( string.IsNullOrEmpty(szSummaryField) )
                    return new DataTable();

                ReportQueryWrapper q = GetReportQueryWrapper(true, null);
                q.AddSummaryParam(szSummaryField.Split(new string[] {","}, StringSplitOptions.RemoveEmptyEntries));
                return q.ExecuteDataSummaryProc(dbHelper);
            }
        }

        /// <summary>
        /// 初始化列配置参数
        /// </summary>
        /// <param name="queryData"></param>
        private void InitField(IHashObject queryData)
        {
            // Clearing first keeps the field lists from piling up across the repeated calls that
            // page requests make.
            ClearDimensionField();
            ClearAssistantKeyFields();
            ClearOtherFields();
            ClearQtyFields();
            ClearTotalFields();
            ClearMasterSortField();

            //初始化基本字段
            string szDetailFields = queryData.GetValue<string>("ddistdetailfield", "");
            string[] siDetailFields = szDetailFields.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach( string szDetailItem in siDetailFields )
            {
                // The test ignores case, but the item is added with its original spelling. A name
                // containing qty counts as a quantity even if it also contains total. Names with
                // neither, such as ProfitRate, join no list.
                if( szDetailItem.ToLower().IndexOf("qty") != -1 )
                    AddQtyField(szDetailItem);
                else if( szDetailItem.ToLower().IndexOf("total") != -1 )
                    AddTotalField(szDetailItem);
            }

            string szMaster = CheckFieldExists(queryData, "", "");
            // Only the first dlistfield entry is used as the main grouping, and dlistfield must
            // hold at least one entry for the [0] index to succeed. ptypecategory is never added
            // as a dimension.
            string szMasterDistField = queryData.GetValue<string>("dlistfield", "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[0];
            if( szMasterDistField.Equals("ptypecategory") == false )
                AddDimensionField(szMasterDistField);
            //设置小计系列参数
            if( true == string.IsNullOrEmpty(this.SubtotalField)
                || ( ("," + szMaster + ",").Contains("," + this.SubtotalField.Split('_')[0] + ",") == false 
                && ("," + szMaster + ",").Contains("," + this.SubtotalField + ",") == false ) )
            {
                // Reached when no subtotal field is set, or when the current one is missing from
                // the field list both whole and in its part before the first underscore. For
                // example, with SubtotalField branchid_bcfullname and a list containing branchid,
                // the old value stays. Otherwise the switch maps the grouping to its default, and
                // unlisted groupings pass null.
                string szSubTotalField = null;
                switch( szMasterDistField )
                {
                    case "ptypecategory": szSubTotalField = "ptypeid1_pusercode"; break;
                    case "branchid": szSubTotalField = "branchid_bcfullname"; break;
                    case "etypeid": szSubTotalField = "etypeid_eusercode"; break;
                    case "ptypeid": szSubTotalField = "ptypeid_pusercode"; break;
                    case "colorid": szSubTotalField = "colorid_pcusercode"; break;
                    case "sizeid": szSubTotalField = "sizeid_psusercode"; break;
                    case "assist1": szSubTotalField = "assist1"; break;
                    case "assist2": szSubTotalField = "assist2"; break;
                    case "assist3": szSubTotalField = "assist3"; break;
                    case "assist4": szSubTotalField = "assist4"; break;
                    case "assist5": szSubTotalField = "assist5"; break;
                    case "assist6": szSubTotalField = "assist6"; break;
                    case "assist7": szSubTotalField = "assist7"; break;
                    case "assist8": szSubTotalField = "assist8"; break;
                    default: break;
                }

                SetDefaultSubTotalField(szSubTotalField);
            }
        }

        //dlistfieldEx : 分组字段默认+除了封装之外项目的全部
        //ddistdetailfieldEx : 列字段默认+除了封装之外项目的全部
        private string CheckFieldExists(IHashObject queryData, string dlistfieldEx, string ddistdetailfieldEx)
        {
            // Builds the lower-case, comma-joined list of every grouping and detail column in use.
            // ptypecategory in dlistfield expands to one ptypeidN per comma-separated entry of the
            // ptypecategory key, which defaults to one entry. For example, ptypecategory "1,2" and
            // dlistfield "ptypecategory,branchid" give "ptypeid1,ptypeid2,,branchid". With
            // ddistdetailfield "SaleQty", the collapse loop then yields
            // "ptypeid1,ptypeid2,branchid,saleqty".
            string retVal = "";
            string dlistfield = queryData.GetValue<string>("dlistfield", "");
            string ptypecategory = queryData.GetValue<string>("ptypecategory", "1");
            string ddistdetailfield = queryData.GetValue<string>("ddistdetailfield", "");
            //处理ptypecategory
            string[] szTargetFields = ptypecategory.Split(',');

            ptypecategory = "";
            for (int i = 0; i < szTargetFields.Length; i++)
                ptypecategory = ptypecategory + "ptypeid" + (i + 1) + ",";
            if (dlistfield.Contains("ptypecategory"))
                dlistfield = dlistfield.Replace("ptypecategory", ptypecategory);
            else
                ptypecategory = "";


            retVal = string.Format(",{0},{1},{2},{3},", dlistfieldEx, dlistfield, ddistdetailfield, ddistdetailfieldEx);
            //处理掉两端的逗号和当中重复出现的逗号
            while (retVal.Contains(",,"))
                retVal = retVal.Replace(",,", ",");
            return retVal.Trim(',').ToLower();
        }

        private DataTable initSource(DataTable dt, IHashObject queryParams)
        {
            string ddistdetailfield = queryParams.GetValue<string>("ddistdetailfield");
            if( ddistdetailfield.Contains("ProfitRate") )
            {
                decimal dTotal = 0M;
                foreach( DataRow dr in dt.Rows )
                    dTotal = dTotal + Convert.ToDecimal(dr["ProfitTotal"]);
                DataColumn dc = dt.Columns.Add("ProfitRate", typeof(decimal));
                if( dTotal != 0M )
                {
                    foreach( DataRow dr in dt.Rows )
                    {
                        dr["ProfitRate"] = Convert.ToDecimal(dr["ProfitTotal"]) / dTotal * 100M;
                    }
                }
            }

            return dt;
        }
    }
}
