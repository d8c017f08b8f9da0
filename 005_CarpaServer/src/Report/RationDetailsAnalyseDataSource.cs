/*
 * Produces the ration details analysis report. InitField sets the dimension, other, quantity and
 * total field lists from the chosen querymethod. RationDetailsAnalyseDataSourceHelper maps the
 * query hash onto the FZRationDetailsAnalyse stored procedure and passes the result through
 * initSource. initSource negates quantity and amount columns on rows whose optype is 3, so those
 * rows count against the others when summed. DoQuery runs InitField before the helper and caches
 * the final table in the base class.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Common;
using CarpaClient.SysUtils;
using CarpaServer.DbPage;
using CarpaServer.SysUtils;
using Galbenia.Web;

namespace CarpaServer.Report
{
    [Serializable]
    [DelayQuery]
    public class RationDetailsAnalyseDataSource : DrpDbPagerDataSource, IReportTemplate
    {
        public IHashObject ReportPowerList
        {
            get
            {
                IHashObject hash = new HashObject();
                // Printing is enabled by the constant 1 here rather than by a user limit.
                hash.Add("ReportPrintEnable", 1);
                return hash;
            }
        }
        public RationDetailsAnalyseDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            IHashObject queryData = QueryParams(queryParams);
            InitField(queryData);
            RationDetailsAnalyseDataSourceHelper helper = new RationDetailsAnalyseDataSourceHelper(dbHelper);
            DataTable dt = helper.DoQuery(queryData);
            CacheDataTable(dt);

            return dt;
        }

        #region 生成查询结果字段集

        private void InitField(IHashObject queryData)
        {
            // The three locals hold the field keys ptypeid, branchid and etypeid, which are also
            // the accepted querymethod values.
            string 商品 = "ptypeid";
            string 分店 = "branchid";
            string 供应商 = "etypeid";

            ClearDimensionField();
            ClearOtherFields();
            // querymethod is compared in lower case. The matching key becomes the dimension field,
            // the other two become other fields, and the subtotal default follows the dimension;
            // if none matches, no dimension or default subtotal is set, but the fields below are
            // still added.
            if (queryData.GetValue<string>("querymethod").ToLower().Equals(商品))//分析方式
            {
                AddDimensionField(商品);

                AddOtherField(分店);
                AddOtherField(供应商);

                //合计字段
                SetDefaultSubTotalField("ptypeid_pusercode");
            }
            else if (queryData.GetValue<string>("querymethod").ToLower().Equals(分店))
            {
                AddDimensionField(分店);

                AddOtherField(商品);
                AddOtherField(供应商);

                //合计字段
                SetDefaultSubTotalField("branchid_bcusercode");
            }
            else if (queryData.GetValue<string>("querymethod").ToLower().Equals(供应商))
            {
                AddDimensionField(供应商);

                AddOtherField(商品);
                AddOtherField(分店);

                //合计字段
                SetDefaultSubTotalField("etypeid_eusercode");
            }

            // These bill columns are added for every querymethod.
            AddOtherField("Number");
            AddOtherField("CreateDate");
            AddOtherField("TypeName");
            AddOtherField("OperName");

            //显示字段_数量汇总
            ClearQtyFields();
            ClearTotalFields();
            // Only fields containing qty or total, case-insensitive and with qty checked first,
            // are added; any other detail field is left out of the lists.
            string[] tempFields = queryData.GetValue<string>("ddistdetailfield", "").Split(new String[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (String tempField in tempFields)
            {
                if (tempField.ToLower().IndexOf("qty") != -1)
                {
                    AddQtyField(tempField);
                }
                else if (tempField.ToLower().IndexOf("total") != -1)
                {
                    AddTotalField(tempField);
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// 配货明细分析类
    /// </summary>
    public class RationDetailsAnalyseDataSourceHelper
    {

        /// <summary>
        /// 查询基类
        /// </summary>
        private DbHelper dbHelper;

        /// <summary>
        /// 初始化配货明细分析类
        /// </summary>
        /// <param name="dbHelper">查询基类</param>
        public RationDetailsAnalyseDataSourceHelper(DbHelper dbHelper)
        {

            this.dbHelper = dbHelper;

        }

        /// <summary>
        /// 查询配货明细分析
        /// </summary>
        /// <param name="param">配货明细分析条件设置</param>
        /// <returns></returns>
        public DataTable DoQuery(IHashObject param)
        {
            // OpIds gets a comma only when both opid and opid2 are set, so '3' and '5' give '3,5',
            // while '3' and '' give '3'.
            string OpIds = "";
            string opid = param.GetValue<string>("opid", "");
            string opid2 = param.GetValue<string>("opid2", "");

            if (!opid.Equals("") && !opid2.Equals(""))
                OpIds = ",";

            string DjType = "0";
            string TypeSide = "0";
            #region 处理生成单据类型及单据子类型的参数
            // djType may carry a subtype after an underscore: '12_2' gives DjType 12 and TypeSide
            // 2, and '12' keeps TypeSide at 0. More than two parts leaves both at 0, and an empty
            // djType splits into one empty entry, so DjType becomes empty.
            string[] strings = param.GetValue<string>("djType", "").Split('_');
            if (strings.Length == 1)
            {
                DjType = strings[0];
            }
            else if (strings.Length == 2)
            {
                DjType = strings[0];
                TypeSide = strings[1];
            }
            #endregion
            dbHelper.AddParameter("@QueryMethod", param.GetValue<string>("querymethod"));
            // containsstop defaults to true and is passed as a boolean, unlike the string filters.
            dbHelper.AddParameter("@IsContainStop", param.GetValue<bool>("containsstop", true));
            dbHelper.AddParameter("@BranchID1", param.GetValue<string>("ctypeid", ""));
            dbHelper.AddParameter("@BranchID2", param.GetValue<string>("ctypeid1", ""));
            dbHelper.AddParameter("@PtypeID", param.GetValue<string>("ptypeid", ""));
            dbHelper.AddParameter("@KtypeID", param.GetValue<string>("ktypeid", ""));
            dbHelper.AddParameter("@EtypeID", param.GetValue<string>("etypeid", ""));
            dbHelper.AddParameter("@PriceTypeId", param.GetValue<string>("salepriceid", ""));
            dbHelper.AddParameter("@DjType", DjType);
            dbHelper.AddParameter("@OpIds", opid + OpIds + opid2);
            // The subtype taken from djType is sent as @PhId.
            dbHelper.AddParameter("@PhId", TypeSide);
            dbHelper.AddParameter("@LDBeginDate", param.GetValue<DateTime>("billdate_s").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("@LDEndDate", param.GetValue<DateTime>("billdate_e").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("@CustomFieldValue", param.GetValue<string>("definename", ""));
            // The eight assistant filters come from keys '1' to '8' as integers defaulting to 0.
            dbHelper.AddParameter("@Assist1", param.GetValue<int>("1", 0));
            dbHelper.AddParameter("@Assist2", param.GetValue<int>("2", 0));
            dbHelper.AddParameter("@Assist3", param.GetValue<int>("3", 0));
            dbHelper.AddParameter("@Assist4", param.GetValue<int>("4", 0));
            dbHelper.AddParameter("@Assist5", param.GetValue<int>("5", 0));
            dbHelper.AddParameter("@Assist6", param.GetValue<int>("6", 0));
            dbHelper.AddParameter("@Assist7", param.GetValue<int>("7", 0));
            dbHelper.AddParameter("@Assist8", param.GetValue<int>("8", 0));
            dbHelper.AddParameter("@ShowFields", param.GetValue<string>("ddistdetailfield", ""));
            dbHelper.AddParameter("@OperateId", AppUtils.UserInfo.UserID);

            DataTable dt = initSource(dbHelper.ExecuteProcedure("FZRationDetailsAnalyse"));
            return dt;
        }
        /// <summary>
        /// Changes the procedure's table in place and returns the same instance; every row's optype
        /// is read, so the table must have that column.
        /// </summary>
        private DataTable initSource(DataTable dt)
        {

            //如果该行单据类型为退库(optype==3)时，汇总数量时要注意类型。            
            foreach (DataRow row in dt.Rows)
            {
                // For optype 3 rows, qty is negated as an Int32 and total and dhreftotal as
                // decimals, so qty 5 becomes -5. Each column has its own try, so a value that
                // fails to convert, such as DBNull, stays unchanged without affecting the others.
                if (row["optype"].ToString().Equals("3"))
                {
                    try
                    {
                        if (dt.Columns.IndexOf("qty") > 0)
                            row["qty"] = -Convert.ToInt32(row["qty"]);
                    }
                    catch { }
                    try
                    {
                        if (dt.Columns.IndexOf("total") > 0)
                            row["total"] = -Convert.ToDecimal(row["total"]);
                    }
                    catch { }
                    try
                    {
                        if (dt.Columns.IndexOf("dhreftotal") > 0)
                            row["dhreftotal"] = -Convert.ToDecimal(row["dhreftotal"]);
                    }
                    catch { }
                }
            }
            return dt;
        }
    }
}
