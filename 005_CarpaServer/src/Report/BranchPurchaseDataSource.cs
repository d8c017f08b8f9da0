/*
 * Feeds a paged report that spreads purchase quantity and amount across branch columns. The
 * constructor fixes the distribution settings: the BranchId field, qty and total as child fields,
 * and a distribution total row. DoQuery rebuilds the dimension, assistant, quantity and total
 * fields from the client's query parameters through InitField, then runs the data procedure for
 * one page. DoQuery also reads the ctypeid condition from the wrapper's parameter table and, when
 * it holds ids, makes them the distribution keys. GetItemsCount and GetSummary each build a fresh
 * ReportQueryWrapper on a new DbHelper without touching the field setup, so they run with whatever
 * configuration the base class holds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Galbenia.Web;
using Galbenia.Web.Script;
using CarpaServer.DbPage;
using CarpaClient.SysUtils;
using CarpaServer.SysUtils;

namespace CarpaServer.Report
{
    /// <summary>
    /// 分销商采购分析数据源
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class BranchPurchaseDataSource : SpDrpDbPagerDataSource, IReportTemplate
    {
        /// <summary>
        /// 报表权限
        /// </summary>
        public IHashObject ReportPowerList
        {
            // Builds a new map on each read, pairing the print switch and the cost-view key with
            // the user's current limits from UserLimit.
            get
            {
                IHashObject ipl = new HashObject();
                ipl.Add("ReportPrintEnable", UserLimit.JGCGFXHZTJ_DY);
                ipl.Add("JGCGFXHZTJ_CBCK", UserLimit.JGCGFXHZTJ_CBCK);
                return ipl;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public BranchPurchaseDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {
            ClearChildFields();  // 清除之前的子统计字段
            DistributingColumn = "distributecolumn"; // 分组关键字

            DistributingField = "BranchId"; // 分组关键字
            DistributingBaseTypeName = "bctype"; // 基础资料类型

            //子统计字段
            AddChildField("qty");//购货数量
            AddChildField("total");//购货金额

            ShowDistributingTotal = true; //显示分组行
        }

        /// <summary>
        /// 获取查询参数
        /// </summary>
        /// <returns>各种查询参数</returns>
        public override object GetQueryParams()
        {
            return base.GetQueryParams();
        }

        #region ReportWrapper相关


        /// <summary>
        /// 过程查询
        /// </summary>
        /// <param name="dbHelper">数据库</param>
        /// <param name="first">页头</param>
        /// <param name="count">记录数量</param>
        /// <returns>数据表</returns>
        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            IHashObject queryData = queryParams.GetValue<IHashObject>("QueryParams");
            // Overwrites whatever detail fields the client sent, so InitField below always
            // registers exactly qty as the quantity field and total as the amount field.
            queryData["ddistdetailfield"] = "qty,total";
            // 设置维度字段和其他字段
            InitField(queryParams.GetValue<IHashObject>("QueryParams"));
            queryData = QueryParams(queryParams);

            // ReportWrapper的实现方案有调整，还保留以前的执行方法，通过新的方法通过DbHelper实现
            using (DbHelper newdbHelper = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper rpw = GetReportQueryWrapper(true, null);

                // 分析条件中的门店,设置分组关键字
                IList<string> list = new List<string>();
                // Looks for the ctypeid condition and splits its comma list into distribution
                // keys, skipping empty entries; for example "12,15," gives ["12","15"]. Only the
                // first matching row is used.
                foreach (System.Data.DataRow row in rpw.ParamTable.Rows)
                {
                    if (row["ParaField"].ToString().Equals(@"ctypeid"))
                    {
                        list = row["ParaValue"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList<string>();
                        break;
                    }
                }
                // With no ctypeid condition, or an empty one, DistributingKeys keeps the value it
                // had before this query.
                if (list.Count > 0)
                {
                    DistributingKeys = list;
                }

                // Converts the zero-based page start into a one-based inclusive row range: first
                // 40 and count 20 request rows 41 to 60.
                rpw.AddDataRecodeRange((first + 1), (first + count));

                return rpw.ExecuteDataProc(newdbHelper);
            }
        }

        /// <summary>
        /// 获取总记录数。
        /// </summary>
        /// <returns>总记录数</returns>
        protected override int GetItemsCount()
        {
            // Runs the count procedure on its own connection rather than on the DbHelper the pager
            // passes to DoQuery, and does not rebuild the field setup.
            using (DbHelper newdbHelper = AppUtils.CreateDbHelper())
            {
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
                // Totals are requested for the same two child fields the constructor registers,
                // together with the distribution field BranchId.
                string[] childFields = new string[] { "qty", "total" };
                ReportQueryWrapper rpw = GetReportQueryWrapper(true, null);
                rpw.AddSummaryParam(DistributingField, childFields);
                return rpw.ExecuteDataSummaryProc(newdbHelper);
            }
        }
        #endregion

        #region 数据处理

        /// <summary>
        /// 设置显示字段及其他相关字段
        /// </summary>
        /// <param name="queryData">客户端传过来的查询参数，详单细表字段，向导菜单的表格</param>
        private void InitField(IHashObject queryData)
        {
            // Every field group is cleared first so that columns chosen in an earlier query on the
            // same instance do not pile up.
            ClearDimensionField();                          // 清除之前的维度字段
            ClearAssistantKeyFields();                      // 清除之前的辅助统计字段
            ClearOtherFields();                             // 清除之前的其他字段
            ClearQtyFields();  // 清除之前的数量字段
            ClearTotalFields();

            // Each comma entry in ptypecategory is one category level; "1,2,3" gives three levels
            // and an empty value gives zero.
            string ptypecategory = queryData.GetValue<string>("ptypecategory", "");
            int ptypecategorylevel = ptypecategory.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Length;

            StringBuilder sbptypeids = new StringBuilder();
            for (int index = 1; index <= ptypecategorylevel; index++)
                sbptypeids.Append("ptypeid").Append(index).Append(",");

            string dlistfieldEx = queryData.GetValue<string>("dlistfield", "");
            // Appends one ptypeidN column per level when ptypecategory is among the chosen
            // columns, then drops the ptypecategory token itself. Example: dlistfield
            // "ptypecategory,btypeid" with levels "1,2" becomes
            // "ptypecategory,btypeid,ptypeid1,ptypeid2," and then "btypeid,ptypeid1,ptypeid2,".
            // The comma added by string.Format lets the Replace also catch ptypecategory when it
            // was the last entry. With zero levels, ptypeid1 alone is appended.
            dlistfieldEx = string.Format("{0},{1}", dlistfieldEx, dlistfieldEx.IndexOf("ptypecategory") != -1 ? string.IsNullOrEmpty(sbptypeids.ToString()) ? "ptypeid1" : sbptypeids.ToString() : "");
            dlistfieldEx = dlistfieldEx.Replace("ptypecategory,", "");
            string[] tmpK = dlistfieldEx.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
            int indexan = 0;
            // The first remaining column becomes the only dimension field and every later one an
            // assistant key; in the example above btypeid is the dimension and ptypeid1 and
            // ptypeid2 are assistant keys.
            foreach (string key in tmpK)
            {
                if (indexan == 0)
                {
                    AddDimensionField(key);
                }
                else
                    AddAssistantKeyField(key);
                indexan++;
            }

            // Only qty and total, compared case-insensitively, are kept; any other detail name is
            // ignored here.
            string dDistdetailfield = queryData.GetValue<string>("ddistdetailfield", "");
            string[] tmpA = dDistdetailfield.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
            foreach (string key in tmpA)
            {
                if (key.ToLower().Equals("qty"))
                {
                    AddQtyField(key);// 数量字段1
                }
                else if (key.ToLower().Equals("total"))
                {
                    AddTotalField(key);// 金额
                }
            }

            // A default subtotal field is chosen when none is set, or when the current one's base
            // name no longer appears among the chosen columns. The short-circuit keeps
            // CheckFieldExists from running on an empty SubtotalField.
            if (string.IsNullOrEmpty(SubtotalField) || !CheckFieldExists(queryData))
            {
                string defaultSubTotalField = null;
                // Keys off the first entry of the raw dlistfield, so ptypecategory leads to the
                // first level's code column. A first entry not listed here leaves
                // defaultSubTotalField null when it is passed on. The [0] index expects dlistfield
                // to hold at least one entry.
                switch (queryData.GetValue<string>("dlistfield", "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[0])
                {
                    case "ptypecategory":
                        defaultSubTotalField = "ptypeid1_pusercode";
                        break;
                    case "btypeid":
                        defaultSubTotalField = "btypeid_busercode";
                        break;
                    case "ptypeid":
                        defaultSubTotalField = "ptypeid_pusercode";
                        break;
                    case "colorid":
                        defaultSubTotalField = "colorid_pcusercode";
                        break;
                    case "sizeid":
                        defaultSubTotalField = "sizeid_psusercode";
                        break;
                    case "assist1":
                        defaultSubTotalField = "assist1";
                        break;
                    case "assist2":
                        defaultSubTotalField = "assist2";
                        break;
                    case "assist3":
                        defaultSubTotalField = "assist3";
                        break;
                    case "assist4":
                        defaultSubTotalField = "assist4";
                        break;
                    case "assist5":
                        defaultSubTotalField = "assist5";
                        break;
                    case "assist6":
                        defaultSubTotalField = "assist6";
                        break;
                    case "assist7":
                        defaultSubTotalField = "assist7";
                        break;
                    case "assist8":
                        defaultSubTotalField = "assist8";
                        break;
                }
                SetDefaultSubTotalField(defaultSubTotalField);
            }
        }

        /// <summary>
        /// 检查字段是否存在
        /// </summary>
        /// <param name="queryData"></param>
        /// <returns></returns>
        private bool CheckFieldExists(IHashObject queryData)
        {
            string dlistfield = queryData.GetValue<string>("dlistfield", "");
            // An absent ptypecategory is treated as one level, so ptypecategory expands to
            // ptypeid1 by default.
            string ptypecategory = queryData.GetValue<string>("ptypecategory", "1");

            int ptypecategorylevel = ptypecategory.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Length;
            string fieldEx = string.Empty;
            for (int i = 1; i <= ptypecategorylevel; i++)
            {
                fieldEx = string.Format("{0}{1}{2}", fieldEx, ",ptypeid", i.ToString());
            }
            // Expands ptypecategory into its level columns and adds a trailing comma so every
            // entry ends in one. Example: "ptypecategory,btypeid" with levels "1,2" becomes
            // ",ptypeid1,ptypeid2,btypeid,".
            dlistfield = dlistfield.Replace("ptypecategory", fieldEx);
            dlistfield = dlistfield + ",";

            // Matches the part of SubtotalField before the first underscore followed by a comma;
            // "ptypeid2_pusercode" searches for "ptypeid2," and finds it in the example above.
            bool result = (dlistfield.IndexOf(SubtotalField.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries)[0] + ",") == -1)
                ? false
                : true;
            return result;
        }
        #endregion
    }
}
