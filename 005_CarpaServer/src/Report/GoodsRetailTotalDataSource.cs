/*
 * Backs a paged retail summary report of goods. The constructor seeds product, color and size
 * dimensions and clears the GridDisplayMode session value. Each DoQuery parses the client
 * parameters, rebuilds the fields through InitField and runs the data procedure for one page.
 * InitField chooses between a size-comparison layout, where product, color and size are dimensions
 * and the grid depth comes from GridDisplayMode, and a flat layout where chosen columns become
 * other fields. It reads and then removes GridDisplayMode, and keeps or replaces the subtotal
 * field depending on the columns and the display depth. GetSummary totals only the sale quantity,
 * stock quantity and sale amount columns the client asked for.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Galbenia.Web;
using Galbenia.Web.Script;
using CarpaServer.DbPage;
using CarpaClient.SysUtils;
using CarpaServer.SysUtils;

namespace CarpaServer.Report
{
    /// <summary>
    /// 商品零售汇总表数据源
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class GoodsRetailTotalDataSource : SpDrpDbPagerDataSource, IReportTemplate
    {
        #region 构造函数



        /// <summary>
        /// 构造函数。
        /// </summary>
        public GoodsRetailTotalDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // 添加缺省的维度字段
            AddDimensionField("ptypeid");
            AddDimensionField("colorid");
            AddDimensionField("sizeid");

            // 保存上次展开维度
            if (SessionCacheManager.Get("GridDisplayMode") != null)
                SessionCacheManager.Remove("GridDisplayMode");
        }

        #endregion


        #region IModelable 成员

        /// <summary>
        /// 获取查询参数
        /// </summary>
        /// <returns>各种查询参数</returns>
        public override object GetQueryParams()
        {
            return base.GetQueryParams();
        }

        #endregion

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
            // The parsed parameters drive InitField, so the field setup matches the query being
            // paged.
            IHashObject queryData = QueryParams(queryParams);

            // 设置维度字段和其他字段
            InitField(queryData);

            // ReportWrapper的实现方案有调整，还保留以前的执行方法，通过新的方法通过DbHelper实现
            using (DbHelper newdbHelper = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper rpw = GetReportQueryWrapper(true, null);
                // One-based inclusive range: first 0 and count 50 ask for rows 1 to 50.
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
            using (DbHelper newdbHelper = AppUtils.CreateDbHelper())
            {
                // Does not rebuild fields; the count runs with the configuration the base class
                // currently holds.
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
                ReportQueryWrapper rpw = GetReportQueryWrapper(true, null);
                IHashObject queryData = QueryParams(queryParams);
                string sumField = "";
                // Wraps the detail list in commas so each name is matched whole;
                // "saletotal,qty,saleqty" becomes ",saletotal,qty,saleqty," and yields
                // ",saleqty,saletotal" in sumArray order, not the client's order.
                string queryField = "," + queryData.GetValue<string>("ddistdetailfield", "") + ",";
                string[] sumArray = new[]{
                    "saleqty",//销售数量
                    "stockqty",//仓库库存数量
                    "saletotal",//销售额
                };
                foreach (string field in sumArray)
                {
                    if (queryField.Contains("," + field + ","))
                    {
                        sumField += "," + field;
                    }
                }
                // Removes the leading comma left by the loop, giving "saleqty,saletotal".
                if (sumField.Length > 0)
                    sumField = sumField.Substring(1, sumField.Length - 1);

                // 如果没有合计字段。
                if (string.IsNullOrEmpty(sumField))
                    return new DataTable();

                // An empty selection has already returned an empty DataTable rather than null, so
                // this is reached only with at least one summable field.
                rpw.AddSummaryParam(sumField.Split(new Char[] { ',' }));
                return rpw.ExecuteDataSummaryProc(newdbHelper);
            }
        }
        #endregion


        /// <summary>
        /// 报表权限
        /// </summary>
        public IHashObject ReportPowerList
        {
            get
            {
                // Only the print switch is exposed, mapped to the user's current limit; a new map
                // is built on every read.
                IHashObject ipl = new HashObject();
                ipl.Add("ReportPrintEnable", UserLimit.SPLSZHFX_DY);
                return ipl;
            }
        }

        #region 数据处理

        /// <summary>
        /// 设置显示字段及其他相关字段。
        /// </summary>
        /// <param name="queryData">客户端传过来的查询参数</param>
        private void InitField(IHashObject queryData)
        {
            //先清除掉之前的配置
            ClearDimensionField();                          // 清除之前的维度字段
            // Resets the groups that the loop below refills, so repeated queries on one instance
            // start from an empty layout.
            ClearAssistantKeyFields();                      // 清除之前的辅助统计字段
            ClearOtherFields();                       // 清除之前的其他字段
            ClearQtyFields();
            // One ptypeidN name per comma entry in ptypecategory is built into sbptypeids, for
            // example "ptypeid1,ptypeid2," for "1,2"; an empty value gives none.
            string ptypecategory = queryData.GetValue<string>("ptypecategory", "");
            int ptypecategorylevel = ptypecategory.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Length;

            StringBuilder sbptypeids = new StringBuilder();
            for (int index = 1; index <= ptypecategorylevel; index++)
                sbptypeids.Append("ptypeid").Append(index).Append(",");

            string dlistfieldEx = queryData.GetValue<string>("dlistfield", "");

            //是否款号跟规格一起显示 
            bool issizecompare = dlistfieldEx.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries)[0].Equals("ptypeid")
                && dlistfieldEx.IndexOf("colorid") != -1
                && dlistfieldEx.IndexOf("sizeid") != -1
                && queryData.GetValue<string>("ddistdetailfield", "").IndexOf("saleqty") != -1;

            //默认展开规格明细大类.商品.颜色.尺码
            int gridDisplayModecount = 3;

            // issizecompare holds only when the first dlistfield entry is exactly ptypeid, colorid
            // and sizeid appear in dlistfield, and saleqty is among the detail fields. For example
            // "ptypeid,colorid,sizeid" with "saleqty" qualifies, while "colorid,ptypeid,sizeid"
            // does not. In that layout the three are dimensions, and the depth defaults to 3
            // unless the session holds a saved GridDisplayMode. The [0] index expects a non-empty
            // dlistfield.
            if (issizecompare)
            {
                //是否上次设置过展开的维度
                gridDisplayModecount = SessionCacheManager.Get("GridDisplayMode") != null ? Convert.ToInt32(SessionCacheManager.Get("GridDisplayMode")) : 3;
                AddDimensionField("ptypeid");                   // 商品类别(4)
                AddDimensionField("colorid");                   // 颜色
                AddDimensionField("sizeid");                    // 尺码
            }
            else
            {
                //非商品规格明细默认展开3级为大类.商品.颜色.尺码
                SetDisplayDimendion(3);
            }
            // Reads the same session value again; nothing between the two reads changes it, so the
            // depth comes out the same.
            if (issizecompare)
                gridDisplayModecount = SessionCacheManager.Get("GridDisplayMode") != null ? Convert.ToInt32(SessionCacheManager.Get("GridDisplayMode")) : 3;
            // The saved depth is removed once read, so it applies to this query only; the next
            // query falls back to 3 unless the value is stored again.
            if (SessionCacheManager.Get("GridDisplayMode") != null)
                SessionCacheManager.Remove("GridDisplayMode");

            // Merges chosen columns, detail fields and expanded category levels into one list.
            // Example: dlistfield "ptypecategory,branchid", ddistdetailfield "saleqty,stockqty"
            // and levels "1,2" give "ptypecategory,branchid,saleqty,stockqty,ptypeid1,ptypeid2,".
            // The Replace then drops "ptypecategory,".
            dlistfieldEx = string.Format("{0},{1},{2}"
                                         , dlistfieldEx
                                         , queryData.GetValue<string>("ddistdetailfield", "")
                                         , dlistfieldEx.IndexOf("ptypecategory") != -1 ? string.IsNullOrEmpty(sbptypeids.ToString()) ? "ptypeid1" : sbptypeids.ToString() : "");
            dlistfieldEx = dlistfieldEx.Replace("ptypecategory,", "");
            string[] tmpK = dlistfieldEx.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
            // saleqty becomes a quantity field paired with the name "saleqtyExpand", and stockqty
            // a plain quantity field. Other names become other fields in the flat layout. In the
            // size-comparison layout they become assistant keys, except ptypeid, colorid and
            // sizeid, which are already dimensions.
            foreach (string key in tmpK)
            {
                if (key.ToLower().Equals("saleqty"))
                    AddQtyField(key, string.Format("{0}Expand", key));
                else if (key.ToLower().Equals("stockqty"))
                    AddQtyField(key);
                else
                {
                    if (!issizecompare)
                        AddOtherField(key);
                    else if (!key.Equals("ptypeid") && !key.Equals("colorid") && !key.Equals("sizeid"))
                        AddAssistantKeyField(key);
                }

            }

            // Collects the chosen column and detail names, lowercased and with ptypecategory
            // expanded, to test the subtotal field against.
            string accField = CheckFieldExists(queryData, "", "");

            // The current subtotal is kept only if its name, or its part before the first
            // underscore, is a whole entry of accField and the display depth still shows its
            // level. Depth below 3 drops size subtotals and depth below 2 drops color ones.
            // Example: "sizeid_psusercode" with depth 2 is replaced even when sizeid was chosen.
            if (!string.IsNullOrEmpty(SubtotalField)
                && (("," + accField + ",").Contains("," + SubtotalField.Split(new char[] { '_' })[0] + ",")
                    || ("," + accField + ",").Contains("," + SubtotalField + ",")
                    )
                && !(gridDisplayModecount < 3 && SubtotalField.Contains("size"))
                && !(gridDisplayModecount < 2 && SubtotalField.Contains("color")))
            {
                //各项字段存在
            }
            else
            {
                string defaultSubTotalField = null;
                // Picks the default from the first collected name. A leading ptypecategory arrives
                // here as ptypeid1, and any name not listed, including a detail field, falls to
                // ptypeid_pusercode.
                switch (accField.Split(new char[] { ',' })[0])
                {
                    case "branchid":
                        defaultSubTotalField = "branchid_bcusercode";
                        break;
                    case "ptypeid1":
                        defaultSubTotalField = "ptypeid1_pusercode";
                        break;
                    case "ptypeid":
                    default:
                        defaultSubTotalField = "ptypeid_pusercode";
                        break;
                    case "colorid":
                        defaultSubTotalField = "colorid_pcusercode";
                        break;
                    case "sizeid":
                        defaultSubTotalField = "sizeid_psusercode";
                        break;
                    case "ktypeid":
                        defaultSubTotalField = "ktypeid_kusercode";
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
        private string CheckFieldExists(IHashObject queryData, string dlistfieldEx, string ddistdetailfieldEx)
        {
            string fields = "";

            string dlistfield = queryData.GetValue<string>("dlistfield", "");
            // An absent ptypecategory counts as one level. The split keeps empty entries, so an
            // empty value also gives one level, and "1,2" gives two.
            string ptypecategory = queryData.GetValue<string>("ptypecategory", "1");
            string dDistdetailfield = queryData.GetValue<string>("ddistdetailfield", "");
            string s;
            string[] key = ptypecategory.Split(',');
            int indexnum = 0;
            // Builds one "ptypeidN," name per level, e.g. "ptypeid1,ptypeid2," for two levels.
            for (s = ""; indexnum < key.Length; indexnum++)
            {
                s = s + "ptypeid" + (indexnum + 1) + ",";
            }
            // Expansion applies only when ptypecategory is among the chosen columns.
            if (dlistfield.Contains("ptypecategory"))
                dlistfield = dlistfield.Replace("ptypecategory", s);
            else
                s = "";

            // Joins the two extra strings with dlistfield and the detail fields inside commas; the
            // caller here passes both extras empty. Example: dlistfield "ptypecategory,branchid"
            // with two levels and details "SaleQty" give
            // ",,ptypeid1,ptypeid2,,branchid,SaleQty,,".
            fields = string.Format(",{0},{1},{2},{3},", dlistfieldEx
                                                        , dlistfield
                                                        , dDistdetailfield
                                                        , ddistdetailfieldEx);
            // Collapses repeated commas until none remain; trimming and lowercasing then give
            // "ptypeid1,ptypeid2,branchid,saleqty".
            for (; fields.Contains(",,"); fields = fields.Replace(",,", ",")) { }

            return fields.Trim(',').ToLower();
        }
    }
        #endregion

}
