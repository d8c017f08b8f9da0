/*
 * Configures a document-level purchase report grouped by one of three columns. InitField reads
 * querymethod and makes the ptypeid, btypeid or etypeid column named there the dimension. The
 * other two, plus number, date, type, operator and comment columns, become other fields, and
 * detail names are sorted into quantity and total fields. QueryMethod remembers the previous
 * method so that a change of grouping resets the default subtotal. DoQuery runs InitField before
 * paging, while GetItemsCount and GetSummary use the configuration the base class holds.
 */
using System;
using System.Data;
using System.Linq;
using Galbenia.Web;
using Galbenia.Web.Script;
using CarpaServer;
using CarpaServer.DbPage;
using CarpaClient.SysUtils;
using CarpaServer.SysUtils;

namespace CarpaServer.Report
{
    /// <summary>
    /// 采购明细分析报表数据源
    /// </summary>
    [System.Serializable]
    [DelayQuery]
    public class PurchaseDetailsAnalyseDataSource : SpDrpDbPagerDataSource, IReportTemplate
    {
        /// <summary>
        /// 报表权限
        /// </summary>
        public IHashObject ReportPowerList
        {
            // Builds a new map on each read with the print, cost-view and one further permission
            // key taken from the user's current limits.
            get
            {
                IHashObject ipl = new HashObject();
                ipl.Add("ReportPrintEnable", UserLimit.CGMXFX_DY);
                ipl.Add("CGMXFX_CBCK", UserLimit.CGMXFX_CBCK);
                ipl.Add("CGMXFX_YSDJ", UserLimit.CGMXFX_YSDJ);
                return ipl;
            }
        }

        /// <summary>
        /// Lowercased querymethod from the last InitField call; it is compared with the incoming
        /// value to detect a change of grouping.
        /// </summary>
        private string QueryMethod { get; set; }

        /// <summary>
        /// 构造函数。
        /// </summary>
        public PurchaseDetailsAnalyseDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {
        }

        /// <summary>
        /// 获取查询参数
        /// </summary>
        /// <returns>各种查询参数</returns>
        public override object GetQueryParams()
        {
            return base.GetQueryParams();
        }

        /// <summary>
        /// 过程查询
        /// </summary>
        /// <param name="dbHelper">数据库</param>
        /// <param name="first">页头</param>
        /// <param name="count">记录数量</param>
        /// <returns>数据表</returns>
        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            IHashObject queryData = QueryParams(queryParams);
            // 设置维度字段和其他字段
            InitField(queryData);
            // ReportWrapper的实现方案有调整，还保留以前的执行方法，通过新的方法通过DbHelper实现
            using (DbHelper newdbHelper = AppUtils.CreateDbHelper())
            {

                ReportQueryWrapper rpw = GetReportQueryWrapper(true, null);
                // Requests rows first+1 to first+count, one-based and inclusive.
                rpw.AddDataRecodeRange(first + 1, first + count);

                return rpw.ExecuteDataProc(newdbHelper);
            }
        }

        /// <summary>
        /// 获取总记录数。
        /// </summary>
        /// <returns>总记录数</returns>
        protected override int GetItemsCount()
        {
            using (DbHelper newdbHelper = AppUtils.CreateDbHelper())
            {
                // The count runs on its own connection and with the field setup left by the last
                // InitField.
                ReportQueryWrapper rpw = GetReportQueryWrapper(true, null);
                return rpw.ExecuteDataCountProc(newdbHelper);
            }
        }

        /// <summary>
        /// 获取合计行。
        /// </summary>
        /// <returns>合计数据集。如果不需要显示总计行，则返回null。</returns>
        protected override DataTable GetSummary()
        {
            using (DbHelper newdbHelper = AppUtils.CreateDbHelper())
            {
                // Only these eight columns can be summed, and only those present as whole names in
                // the lowercased detail list. "Qty,TaxTotal,price" becomes ",qty,taxtotal,price,"
                // and yields "qty,taxtotal,", which the split below turns into two names. With
                // none selected, an empty table is returned.
                string[] totalOpField = { "qty", "total", "dhreftotal", "wstotal", "taxmoney", "taxtotal", "cjtotal", "discounttotal" };
                string displayeStatisticsField = "," + QueryParams(queryParams).GetValue<string>("ddistdetailfield", "").ToLower() + ",";
                string sumField = "";

                foreach (string ossField in totalOpField)
                {
                    if (displayeStatisticsField.Contains("," + ossField + ","))
                        sumField += ossField + ",";
                }
                if (string.IsNullOrEmpty(sumField))
                    return new DataTable();

                ReportQueryWrapper rpw = GetReportQueryWrapper(true, null);

                rpw.AddSummaryParam(sumField.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries));
                return rpw.ExecuteDataSummaryProc(newdbHelper);
            }
        }

        /// <summary>
        /// 设置显示字段及其他相关字段
        /// </summary>
        /// <param name="queryData">客户端传过来的查询参数，详单细表字段，向导菜单的表格</param>
        private void InitField(IHashObject queryData)
        {

            // These three names serve both as the accepted querymethod values and as the column
            // names registered below.
            string ptypeid = "ptypeid";
            string btypeid = "btypeid";
            string etypeid = "etypeid";

            ClearDimensionField();                          // 清除之前的维度字段
            ClearOtherFields();                 // 清除之前的其他字段

            // The grouping is rebuilt on every query. The default subtotal is reset only when there
            // is no subtotal field yet, when the query method changed, or when the current subtotal
            // field no longer matches a known column.
            bool resetSubtotal = string.IsNullOrEmpty(SubtotalField)
                || !QueryMethod.Equals(queryData.GetValue<string>("querymethod").ToLower())
                || !CheckFieldExists(queryData);
            {
                // QueryMethod is updated only after resetSubtotal has compared against the
                // previous value. A querymethod matching none of the three adds no dimension and
                // leaves the subtotal as it was.
                QueryMethod = queryData.GetValue<string>("querymethod").ToLower();
                if (queryData.GetValue<string>("querymethod").ToLower().Equals(ptypeid))
                {
                    AddDimensionField(ptypeid);
                    AddOtherField(btypeid);
                    AddOtherField(etypeid);
                    if (resetSubtotal) SetDefaultSubTotalField("ptypeid_pusercode");
                }
                else if (queryData.GetValue<string>("querymethod").ToLower().Equals(btypeid))
                {
                    AddDimensionField(btypeid);
                    AddOtherField(ptypeid);
                    AddOtherField(etypeid);
                    if (resetSubtotal) SetDefaultSubTotalField("btypeid_busercode");
                }
                else if (queryData.GetValue<string>("querymethod").ToLower().Equals(etypeid))
                {
                    AddDimensionField(etypeid);
                    AddOtherField(ptypeid);
                    AddOtherField(btypeid);
                    if (resetSubtotal) SetDefaultSubTotalField("etypeid_eusercode");
                }
            }


            // Document columns are added for every query method, after the grouping columns.
            AddOtherField("number");                            // 单号
            AddOtherField("CreateDate");                        // 单据日期
            AddOtherField("TypeName");                          // 业务类型
            AddOtherField("OperName");                          // 当前用户
            AddOtherField("Comment");                           // 摘要

            ClearQtyFields();  // 清除之前的数量字段
            ClearTotalFields();
            string ddistdetailfield = queryData.GetValue<string>("ddistdetailfield", "");
            string[] tmpK = ddistdetailfield.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
            foreach (string key in tmpK)
            {
                // Classification is by substring, checked in order. A name containing qty is a
                // quantity field; otherwise one containing total or taxmoney is a total field, so
                // dhreftotal and cjtotal count as totals. Other names are ignored.
                if (key.ToLower().IndexOf("qty") != -1)
                    AddQtyField(key);
                else if (key.ToLower().IndexOf("total") != -1 || key.ToLower().IndexOf("taxmoney") != -1)
                    AddTotalField(key);
            }
        }


        /// <summary>
        /// 检查字段是否存在。
        /// </summary>
        /// <returns>如果存在，返回true。否则返回false。</returns>
        private bool CheckFieldExists(IHashObject queryData)
        {
            // 不同的查询方法，字段也要做判断
            string dayDataRecord = "ptypeid,btypeid,etypeid,number,createdate,typename,opername";

            // Searches the fixed list for the part of SubtotalField before the first underscore,
            // as a plain substring without comma bounds; "btypeid_busercode" looks for "btypeid"
            // and finds it.
            bool result = (dayDataRecord.IndexOf(SubtotalField.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries)[0]) == -1)
                ? false
                : true;
            return result;
        }
    }
}
