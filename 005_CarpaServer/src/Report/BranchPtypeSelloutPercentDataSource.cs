/*
 * Supplies a paged report, grouped by columns the user picks, on top of SpDrpDbPagerDataSource.
 * The grouping columns come from dlistfield and the measure columns from ddistdetailfield plus
 * lsqty, lsthqty and sjlsqty. DoQuery resets and registers these with the base class through
 * InitField, then asks a ReportQueryWrapper for one page of rows. GetItemsCount and GetSummary
 * each build their own wrapper on a fresh DbHelper to count rows and to sum the measures.
 * InitField also chooses a default subtotal column from the first grouping column when none is
 * set, or when the set one is no longer among the groupings.
 */
using System;
using System.Data;
using System.Web;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaClient.SysUtils;
using CarpaServer.SysUtils;
using CarpaServer.DbPage;
using Galbenia.Web.Ajax;

namespace CarpaServer.Report
{
    /// <summary>
    /// 区域商品销售占比统计
    /// </summary>
	[Serializable]
	[Galbenia.Web.Script.DelayQueryAttribute]
    public class BranchPtypeSelloutPercentDataSource : SpDrpDbPagerDataSource, CarpaServer.SysUtils.IReportTemplate
    {

        public BranchPtypeSelloutPercentDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {

        }
        public override object GetQueryParams()
        {
            return base.GetQueryParams();
        }

        /// <summary>
        /// The DbHelper passed in is not used; a new one is created and disposed within the using
        /// block.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            IHashObject queryData = QueryParams(queryParams);
            InitField(queryData);
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper rqw = GetReportQueryWrapper(true, null);

                // Converts the zero-based offset to a one-based inclusive record range: first 20
                // and count 10 request records 21 to 30.
                rqw.AddDataRecodeRange(first + 1, first + count);

                return rqw.ExecuteDataProc(db);
            }
        }


        protected override int GetItemsCount()
        {
            // Opens a separate DbHelper for the count call and disposes it when the count returns.
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper rqw = GetReportQueryWrapper(true, null);
                return rqw.ExecuteDataCountProc(db);
            }
        }

        protected override DataTable GetSummary()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper rqw = GetReportQueryWrapper(true, null);
                IHashObject queryData = QueryParams(queryParams);

                // The summary fields are ddistdetailfield with every "sqlpercent" removed,
                // followed by lsqty, lsthqty and sjlsqty, with empty entries dropped. For example,
                // "qty,sqlpercent" becomes "qty,,lsqty,lsthqty,sjlsqty" and yields qty, lsqty,
                // lsthqty, sjlsqty.
                string[] strs = string.Format("{0},lsqty,lsthqty,sjlsqty", queryData.GetValue<string>("ddistdetailfield","").Replace("sqlpercent","")).Split(new string[] { ",", }, StringSplitOptions.RemoveEmptyEntries);

                rqw.AddSummaryParam(strs);

                return rqw.ExecuteDataSummaryProc(db);
            }
        }

        /// <summary>
        /// 初始化字段
        /// </summary>
        private void InitField(IHashObject queryData)
        {
            // Both field lists are cleared first so fields from a previous query do not carry
            // over.
            ClearQtyFields();
            ClearOtherFields();

            string dlistfield = queryData.GetValue<string>("dlistfield", "");
            string[] strArr;

            int ptypeIdnum;
            string filed;

            // The ptypecategory token is expanded into one ptypeidN column per category value and
            // then removed. For example, "branchid,ptypecategory" with categories "3,7" becomes
            // "branchid,,ptypeid1,ptypeid2", which gives branchid, ptypeid1 and ptypeid2.
            if (dlistfield.IndexOf("ptypecategory") != -1)
            {
                strArr = (queryData.GetValue<string>("ptypecategory", "")).Split(new string[] { ",", }, StringSplitOptions.RemoveEmptyEntries);
                ptypeIdnum = 1;
                foreach (string str in strArr)
                {
                    dlistfield = string.Format("{0},ptypeid{1}", dlistfield, ptypeIdnum.ToString());
                    ptypeIdnum++;
                }
            }
            dlistfield = dlistfield.Replace("ptypecategory", "");//去掉类型的键跃现有的ptypeid

            //每次变换统计判断数据都要清空
            foreach (string str in dlistfield.Split(new string[] { ",", }, StringSplitOptions.RemoveEmptyEntries))
            {
                AddOtherField(str);
            }

            // The quantity fields are registered with the three fixed ones first, then the chosen
            // detail fields with "sqlpercent" removed.
            filed = string.Format("{0},{1}", "lsqty,lsthqty,sjlsqty", queryData.GetValue<string>("ddistdetailfield", ""));
            filed = filed.Replace("sqlpercent", "");

            foreach (string str in filed.Split(new string[] { ",", }, StringSplitOptions.RemoveEmptyEntries))
            {
                AddQtyField(str);
            }

            // The order of the || matters: CheckFieldExists indexes the first part of
            // SubtotalField, which an empty SubtotalField would not have.
            if (string.IsNullOrEmpty(SubtotalField) || !CheckFieldExists(queryData))
            {
                string subfield = null;
                // The switch uses the first entry of the raw dlistfield, before expansion, so
                // ptypecategory maps to ptypeid1_pusercode; an unmatched first column leaves
                // subfield null.
                switch (queryData.GetValue<string>("dlistfield", "").Split(new char[] { ',', }, StringSplitOptions.RemoveEmptyEntries)[0])
                {
                    case "branchid": subfield = "branchid_pusercode"; break;
                    case "ptypecategory": subfield = "ptypeid1_pusercode"; break;
                    case "ptypeid": subfield = "ptypeid_pusercode"; break;
                    case "colorid": subfield = "colorid_pcusercode"; break;
                    case "sizeid": subfield = "sizeid_psusercode"; break;
                    case "assist1": subfield = "assist1"; break;
                    case "assist2": subfield = "assist2"; break;
                    case "assist3": subfield = "assist3"; break;
                    case "assist4": subfield = "assist4"; break;
                    case "assist5": subfield = "assist5"; break;
                    case "assist6": subfield = "assist6"; break;
                    case "assist7": subfield = "assist7"; break;
                    case "assist8": subfield = "assist8"; break;
                }
                SetDefaultSubTotalField(subfield);
            }

        }

        /// <summary>
        /// 检查字段是否存在，如果小计行不存在，则改变小计行
        /// </summary>
        private Boolean CheckFieldExists(IHashObject queryData)
        {
            // Builds the list of grouping columns as the report will see them: branchid always
            // prepended, and ptypecategory replaced by ptypeid1..n. It then checks whether the
            // part of SubtotalField before the first '_' appears anywhere in that text. For
            // example, "ptypeid2_pusercode" with categories "3,7" is found, but with category "3"
            // it is not. A branchid subtotal always passes.
            string dlistfield = string.Format("branchid,{0}", queryData.GetValue<string>("dlistfield", ""));
            // With no ptypecategory value the default "1" counts as one category, giving ptypeid1.
            string ptypeids = queryData.GetValue<string>("ptypecategory", "1");
            int ptypeidnum = ptypeids.Split(new string[]{","},StringSplitOptions.RemoveEmptyEntries).Length;
            string ptypeidstr=string.Empty;
            for (int i = 1; i <= ptypeidnum; i++)
            {
                ptypeidstr = string.Format("{0}{1}{2}", ptypeidstr, ",ptypeid", i.ToString());
            }
            
            dlistfield = dlistfield.Replace("ptypecategory", ptypeidstr);
            // The test is a substring search, so a prefix such as "ptypeid" is also found inside
            // "ptypeid1".
            return (dlistfield.IndexOf(SubtotalField.Split(new Char[] { '_' }, StringSplitOptions.RemoveEmptyEntries)[0], 0) == -1 ? false : true);
        }

        /// <summary>
        /// Builds a new object on each read, holding ReportPrintEnable taken from the SDSPSQLFX_DY
        /// right.
        /// </summary>
        public IHashObject ReportPowerList
        {
            get
            {
                IHashObject resultData = new HashObject();
                resultData.Add("ReportPrintEnable", UserLimit.SDSPSQLFX_DY);
                return resultData;
            }
        }

    }
} 
