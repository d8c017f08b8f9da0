/*
 * Runs the FN_JMDPtypeQrySendLine procedure for a transfer statistics query and then reworks its
 * rows in memory. It adds a computed OutRate column and keeps only the rows that match the
 * requested display mode. The helper works on the DbHelper passed to its constructor and never
 * disposes it, so the caller controls that connection and its parameter list.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.PH
{
    /// <summary>
    /// 货品之间的调拨
    /// 
    /// 调拔量统计向左分析页的数据源，该数据源用于处理数据
    /// </summary>
    public class JMDPtypeQrySendListDataSourceHelper
    {
        DbHelper dbHelper;

        public JMDPtypeQrySendListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// 执行FN_JMDPtypeQrySendLine后台存储过程
        /// </summary>
        /// <param name="queryParams">过滤条件</param>
        /// <returns></returns>
        public DataTable DoQuery(IHashObject queryParams)
        {
            dbHelper.AddParameter("@szBeginData", queryParams["StartDate"]);    //日期开始-->必
            dbHelper.AddParameter("@szEndData", queryParams["Enddate"]);        //日期结束-->必
            dbHelper.AddParameter("@ptypeid", queryParams["ptypeid"]);		//货品ID
            dbHelper.AddParameter("@ktypeId", queryParams["ktypeid"]);		//仓库ID
            dbHelper.AddParameter("@branchId", queryParams["ctypeid"]);		//分店ID
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());      //操作员ID
            dbHelper.AddParameter("@IsJm", AppUtils.UserInfo.IsJmOperator ? 1 : 0);               //操作员是否锁码（0 or 1）
            dbHelper.AddParameter("@SendBranchid",queryParams["sendctypeid"]);      //发货机构
            dbHelper.AddParameter("@drftState", queryParams["drftState"]);		//单据类型（全部 =“不选择”， 未生效=“0”， 生效=“1”）
            dbHelper.AddParameter("@OpId1", queryParams["Opid1"]);		//锁码模式
            dbHelper.AddParameter("@OpId3", queryParams["Opid3"]);	//未发货未接收标志
            DataTable dt = dbHelper.ExecuteProcedure("FN_JMDPtypeQrySendLine");

            //增加出数率
            DataColumn newColumn = dt.Columns.Add("OutRate", typeof(decimal));
            //计算单元格,没有入数不显示出数率—— 出数量/入数量*100
            newColumn.Expression = "IIF(QtyIn<>0,QtyOut/QtyIn*100,0)";

            // OutRate is an expression column evaluated per row. For example, QtyOut 40 with QtyIn
            // 20 gives 200, and QtyIn 0 gives 0 instead of a division by zero.
            DataView dv = dt.DefaultView;
            // Convert.ToInt32 turns a null DisplayMode into 0. A value of 0, or any value outside
            // 1 to 6, matches no case, so the view keeps every row.
            int intdisplayMode = Convert.ToInt32(queryParams["DisplayMode"]);
            switch (intdisplayMode)
            {
                case 1:
                    dv.RowFilter = "QtyIn = 0";
                    break;
                case 2:
                    dv.RowFilter = "QtyIn <> 0";
                    break;
                case 3:
                    dv.RowFilter = "Supplyqty = 0";
                    break;
                case 4:
                    dv.RowFilter = "Supplyqty <> 0";
                    break;
                case 5:
                    dv.RowFilter = "QtyOut = 0";
                    break;
                case 6:
                    dv.RowFilter = "QtyOut <> 0";
                    break;
            }

            // ToTable copies only the rows that pass the filter into a new table, and the caller
            // receives that table.
            return dv.ToTable();
        }
    }
}
