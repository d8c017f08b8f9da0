/*
 * Paged report source for product purchase, sales and stock statistics. Before each page is
 * fetched, InitField rebuilds the base class's field lists and default subtotal from the query
 * parameters. The report query wrapper then runs the data, count or summary procedure on a fresh
 * DbHelper. GetItemsCount and GetSummary do not call InitField, so they use whatever field lists
 * are set at that time. GetSummary picks which of the ten quantity and ten amount columns to sum
 * from the detail field list, and ReportPowerList exposes the print and cost-view permissions.
 */
using System;
using System.Text;
using CarpaServer.DbPage;
using CarpaClient.SysUtils;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer.SysUtils;

namespace CarpaServer.Report
{
    /// <summary>
    /// 货品进销存统计查询
    /// </summary>
    [DelayQuery]
    [Serializable]
    public class PtypeBuySaleAnalyseDataSource : SpDrpDbPagerDataSource, IReportTemplate
    {
        #region ctor

        /// <summary>
        /// Registers no fields; InitField fills them on every page query.
        /// </summary>
        public PtypeBuySaleAnalyseDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {
        }

        #endregion

        /// <summary>
        /// 根据查询条件生成对应存储过程执行所需参数的wrapper对象
        /// </summary>
        /// <returns>返回包含所有查询参数的wrapper</returns>
        public override object GetQueryParams()
        {
            return base.GetQueryParams();
        }

        #region DataView Provider

        /// <summary>
        /// 获取包含当前请求记录数据的子视图
        /// </summary>
        /// <param name="first">起始索引</param>
        /// <param name="count">记录数</param>
        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            using (DbHelper dbHelper1 = AppUtils.CreateDbHelper())
            {
                //初始化存储过程中所需要的各种字段
                InitField(QueryParams(queryParams));
                ReportQueryWrapper warpper = GetReportQueryWrapper();
                // first is zero-based while the range is one-based and inclusive, so first 40 with
                // count 20 asks for records 41 to 60.
                warpper.AddDataRecodeRange(first + 1, first + count);
                return warpper.ExecuteDataProc(dbHelper1);
            }
        }

        /// <summary>
        /// 获取记录数
        /// </summary>
        /// <returns></returns>
        protected override int GetItemsCount()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper warpper = GetReportQueryWrapper();
                return warpper.ExecuteDataCountProc(dbHelper);
            }
        }

        /// <summary>
        /// 获取合计行数据
        /// </summary>
        /// <returns>合计行数据</returns>
        protected override DataTable GetSummary()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sFieldStr = QueryParams(queryParams).GetValue<string>("ddistdetailfield", "");
                //如果没有选择要返回的数据的字段，则返回一个空的表，
                //这是由于报表框架中总是要计算总计。
                if (string.IsNullOrEmpty(sFieldStr))
                {
                    return new DataTable();
                }
                //货品进扩展-采购进货数量，采购进货金额，配货进货数量，配货进货金额，店配进货数量，店配进货金额，退货进货数量，退货进货金额，进货合计数量，进货合计金额
                string strQty_pt = "cgjhqty,phjhqty,dpjhqty,thjhqty,jhhjqty,lsqty,pfxsqty,jmphqty,xshjqty,kcqty";
                string strTotal_pt = "cgjhtotal,phjhtotal,dpjhtotal,thjhtotal,jhhjtotal,lstotal,pfxstotal,jmphtotal,xshjtotal,kctotal";
                string needSumFiled = "";
                //当前查询的列存在数量列，则添加结存列表的数量求和列
                if (sFieldStr.IndexOf("qty") != -1)
                {
                    needSumFiled = string.Format("{0},", strQty_pt);
                }
                //当前查询的列存在金额列，则添加结存列表的金额求和列
                if (sFieldStr.IndexOf("total") != -1)
                {
                    // Example: when both tests match, the string becomes the quantity list, a
                    // double comma, then the amount list. With only total it starts with a comma.
                    // RemoveEmptyEntries drops the empty pieces either way, and when neither test
                    // matches no fields are passed.
                    needSumFiled = string.Format("{0},{1}", needSumFiled, strTotal_pt);
                }

                ReportQueryWrapper warpper = GetReportQueryWrapper();
                warpper.AddSummaryParam(needSumFiled.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries));
                return warpper.ExecuteDataSummaryProc(dbHelper);
            }
        }

        #endregion

        #region ReportPowerList

        //权限模块
        public IHashObject ReportPowerList
        {
            get
            {
                IHashObject hoRes = new HashObject();
                hoRes.Add("ReportPrintEnable", UserLimit.SPJXCFX_DY);
                hoRes.Add("CostView", UserLimit.SPJXCFX_CBCK);//添加成本价限制

                return hoRes;
            }
        }

   
        #endregion


        #region 根据查询条件初始化存储过程字段

        /// <summary>
        /// 根据查询字段初始化外局位置字段
        /// </summary>
        /// <param name="queryData">查询字段</param>
        private void InitField(IHashObject queryData)
        {
            //外局-二级类别-求和操作处理
            ClearDimensionField();
            // All five field lists are cleared first, so fields from an earlier query do not carry
            // over into this one.
            ClearAssistantKeyFields();
            ClearOtherFields();
            ClearQtyFields();
            ClearTotalFields();

            //货品扩展数量-金额字段
            string[] sarrQtyField_pt = new string[10] { "cgjhqty","phjhqty","dpjhqty","thjhqty","jhhjqty","lsqty","pfxsqty","jmphqty", "xshjqty","kcqty" };
            string[] sarrTotalField_pt = new string[10] { "cgjhtotal", "phjhtotal", "dpjhtotal", "thjhtotal", "jhhjtotal", "lstotal", "pfxstotal", "jmphtotal", "xshjtotal", "kctotal" };

            //货品二级分类-处理问题
            string strTypeCategory = queryData.GetValue<string>("ptypecategory", "");
            // Counts the comma-separated entries in ptypecategory. With two entries, the loop
            // builds "ptypeid1,ptypeid2,". An empty value gives 0 and leaves the builder empty.
            int strDimensionLen = strTypeCategory.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Length;
            StringBuilder strNewPtypeid = new StringBuilder();
            for (int i = 1; i <= strDimensionLen; i++)
                strNewPtypeid.Append("ptypeid" + i + ",");

            // The combined string is dlistfield, then ddistdetailfield, then, only when dlistfield
            // mentions ptypecategory, the ptypeidN names built above, or ptypeid1 if none were
            // built.
            string strFiledString = queryData.GetValue<string>("dlistfield", "");
            //汇总项中有二级类别是为了防止查询速度过慢，
            //把二级分类进行了单独处理
            strFiledString = string.Format("{0},{1},{2}", strFiledString, queryData.GetValue<string>("ddistdetailfield", ""),
                (strFiledString.IndexOf("ptypecategory") != -1) ?
                (string.IsNullOrEmpty(strNewPtypeid.ToString()) ? "ptypeid1" : strNewPtypeid.ToString()) : "");

            // The ptypecategory entry is removed because the ptypeidN names replace it. Only an
            // occurrence followed by a comma is removed, and the format above always puts a comma
            // after dlistfield.
            strFiledString = strFiledString.Replace("ptypecategory,", "");
            string[] items = strFiledString.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string fieldItem in items)
            {
                //外局参考序时簿报表的传的数据格式
                if (fieldItem.ToLower().IndexOf("qty") != -1)
                {
                    foreach (string shortField in sarrQtyField_pt)
                    {
                        AddQtyField(shortField);
                    }
                }
                else if (fieldItem.ToLower().IndexOf("total") != -1)
                {
                    foreach (string shortField in sarrTotalField_pt)
                    {
                        AddTotalField(shortField);
                    }
                }
                else
                    AddOtherField(fieldItem);
            }

            // The || short-circuits, so CheckFieldExists runs only when SubtotalField is
            // non-empty, which its Split(...)[0] requires. The default is reset when no subtotal
            // is set or when its prefix is missing from dlistfield.
            if ((string.IsNullOrEmpty(SubtotalField)) || (!CheckFieldExists(queryData)))
            {
                string strDefaultSubTotalField = null;
                string strFieldString_curr = queryData.GetValue<string>("dlistfield", "");
                // dlistfield must hold at least one entry here, because index 0 of an empty split
                // result throws. The first entry picks the default; for example, colorid gives
                // colorid_pcusercode, and an unlisted entry passes null.
                string firstField = strFieldString_curr.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[0];//查询项的第一项 
                switch (firstField)           
                {
                    case "branchid":
                        strDefaultSubTotalField = "branchid_bcusercode";
                        break;
                    case "ptypecategory":
                        strDefaultSubTotalField = "ptypeid1_pusercode";
                        break;
                    case "ptypeid":
                        strDefaultSubTotalField = "ptypeid_pusercode";
                        break;
                    case "colorid":
                        strDefaultSubTotalField = "colorid_pcusercode";
                        break;
                    case "btypeid":
                        strDefaultSubTotalField = "btypeid_busercode";
                        break;
                    case "sizeid":
                        strDefaultSubTotalField = "sizeid_psusercode";
                        break;
                    case "assist1":
                        strDefaultSubTotalField = "assist1";
                        break;
                    case "assist2":
                        strDefaultSubTotalField = "assist2";
                        break;
                    case "assist3":
                        strDefaultSubTotalField = "assist3";
                        break;
                    case "assist4":
                        strDefaultSubTotalField = "assist4";
                        break;
                    case "assist5":
                        strDefaultSubTotalField = "assist5";
                        break;
                    case "assist6":
                        strDefaultSubTotalField = "assist6";
                        break;
                    case "assist7":
                        strDefaultSubTotalField = "assist7";
                        break;
                    case "assist8":
                        strDefaultSubTotalField = "assist8";
                        break;
                    default:
                        break;
                }
                SetDefaultSubTotalField(strDefaultSubTotalField);
            }
        }

        /// <summary>
        /// 检查小计字段为否合法
        /// </summary>
        /// <param name="queryData">查询条件</param>
        /// <returns></returns>
        private bool CheckFieldExists(IHashObject queryData)
        {
            // ptypecategory defaults to "1" here, which is one entry, unlike the empty default in
            // InitField, so ptypecategory in dlistfield becomes at least ",ptypeid1". Example:
            // "ptypecategory,colorid" with two category entries becomes
            // ",ptypeid1,ptypeid2,colorid".
            string strFiledString = queryData.GetValue<string>("dlistfield", "");
            string strTypeCategory = queryData.GetValue<string>("ptypecategory", "1");
            int strDimensionLen = strTypeCategory.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Length;
            //0：1，代表ptypeid1；1：2，代表ptypeid2...依此类推
            string sReplaceStr = string.Empty;
            for (int i = 1; i <= strDimensionLen; i++)
            {
                sReplaceStr = string.Format("{0}{1}{2}", sReplaceStr, ",ptypeid", i.ToString());
            }
            strFiledString = strFiledString.Replace("ptypecategory", sReplaceStr);
            // Only the part of SubtotalField before the first underscore is searched for, and as a
            // substring: ptypeid1_pusercode looks for ptypeid1, and a search for ptypeid would
            // also match inside ptypeid1.
            if (strFiledString.IndexOf(SubtotalField.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries)[0], 0) == -1)
                return false;
            else
                return true;
        }

        #endregion
    }
}
