/*
 * Runs the FNOrderPtype stored procedure for sales orders with document type 8. Unit, plate,
 * warehouse and salesperson filters are bound from queryParams on the caller's DbHelper, and the
 * resulting table is returned.
 */
using Galbenia.Web.Script;
using System.Data;
using CarpaServer.Dog;

namespace CarpaServer.SaleSystem
{
    /// <summary>
    /// 订单统计-商品明细表DataSource帮助类
    /// FLVCH_vch_09225---增加商品类型查询条件
    /// </summary>
    public class SalePtypeOrderDataSourceHelper
    {
        /// <summary>
        /// 数据帮助操作类
        /// </summary>
        private DbHelper dbHelper;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">帮助操作类</param>
        public SalePtypeOrderDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        /// <summary>
        /// 实际查询方法
        /// </summary>
        /// <param name="queryParams">参数</param>
        /// <returns>返回查询后的数据结果集</returns>
        public DataTable DoQuery(IHashObject queryParams)
        {
            #region 过滤参数

            //车牌号
            if (!queryParams.ContainsKey("ochildfullname"))
            {
                // A missing, null or empty ochildfullname defaults to "全部", and the default is
                // written back into the caller's queryParams.
                queryParams["ochildfullname"] = "全部";
            }
            else
            {
                if (queryParams["ochildfullname"] == null || queryParams["ochildfullname"].ToString() == "")
                {
                    queryParams["ochildfullname"] = "全部";
                }
            }
            #endregion

            dbHelper.AddParameter("@szvchtype", 8);                                              //单据类型
            dbHelper.AddParameter("@szBeginDate", queryParams["startdate"]);  //开始时间
            dbHelper.AddParameter("@szEndDate", queryParams["enddate"]);    //结束时间
            dbHelper.AddParameter("@szToBeginDate", queryParams["jhstartdate"]);                    //交货日期
            dbHelper.AddParameter("@szToEndDate", queryParams["jhenddate"]);                        //交货日期
            dbHelper.AddParameter("@szPType", queryParams["ptypeid"]);              //商品
            dbHelper.AddParameter("@szBType", queryParams["btypeid"]);              //往来单位
            dbHelper.AddParameter("@szEType", queryParams["etypeid"]);              //车牌号
            dbHelper.AddParameter("@szKType2", "");                                  //后台仓库
            dbHelper.AddParameter("@szKType", queryParams["ktypeid"]);              //仓库
            dbHelper.AddParameter("@include", queryParams["IncludeB"]);     //包含暂存单
            dbHelper.AddParameter("@CustValue1", queryParams["ochildfullname"]);
            // The second branch filter is always empty for this report.
            dbHelper.AddParameter("@branchid2", "");                                 //分店
            dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);             //分店
            // AuditStatus must be present and non-null, or ToString throws.
            dbHelper.AddParameter("@AuditStatus", queryParams["AuditStatus"].ToString());//单据状态
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());                    //操作员ID
            // Passes 1 here, where the product-detail report passes 0.
            dbHelper.AddParameter("@flag", 1);                                                   //操作人显示
            // A null or empty "opid" is sent as "0"; otherwise its string value is passed.
            dbHelper.AddParameter("@OpID1", (string.IsNullOrEmpty(queryParams.GetValue<string>("opid"))) ? "0" : queryParams.GetValue<string>("opid", "0")); //业务员
            DataTable dt = new DataTable();

            dt = dbHelper.ExecuteProcedure("FNOrderPtype");

            return dt;
        }
    }
}
