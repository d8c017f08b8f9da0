using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Other.Proxy;

namespace CarpaClient.Common
{
    /// <summary>
    /// 业务公共方法：操作日志(操作日志页的 操作模块/业务动作/备注信息，操作员、时间与 IP 由服务端记下)、
    /// 删除后刷新表格、是否已开账。日志经 BusinessCommService 写入。
    /// </summary>
    public static class BusinessComm
    {
        /// <summary>
        /// 写操作日志(不等待服务端返回)
        /// </summary>
        /// <param name="funName">操作模块(多为页面标题)</param>
        /// <param name="actName">业务动作(进入、新增、修改、删除、保存单据、打印 ...)</param>
        /// <param name="comment">备注信息(如 单据号)</param>
        /// <param name="vchcode">单据的 vchcode，无单据时为 0</param>
        public static void WriteLog(string funName, string actName, string comment = "", int vchcode = 0)
        {
            new BusinessCommServiceProxy().WriteLog(funName, actName, comment ?? string.Empty, vchcode, null);
        }

        /// <summary>
        /// 写操作日志，写完才返回(退出、注销系统时用：其后会话即结束)
        /// </summary>
        public static void SynWriteLog(string funName, string actName, string comment = "", int vchcode = 0)
        {
            new BusinessCommServiceProxy().WriteLog(funName, actName, comment ?? string.Empty, vchcode);
        }

        /// <summary>
        /// 给职员 etypeid 发消息(不等待服务端返回)：消息内容 msg、附加信息 msgaddtion、消息类型 msgtype，
        /// 审批列表的消息记录(GetHistoryLisr)按这些读回
        /// </summary>
        public static void SendMessage(string etypeid, string msg, string msgaddtion, int msgtype)
        {
            new BusinessCommServiceProxy().SendMessage(etypeid, msg, msgaddtion ?? string.Empty, msgtype, null);
        }

        /// <summary>
        /// 写错误日志(调用方传 "操作;异常信息")
        /// </summary>
        public static void WriteErrorLog(string message)
        {
            new BusinessCommServiceProxy().WriteErrorLog(message, null);
        }

        /// <summary>
        /// 写自定义字段的修改日志(修改前、修改后的数据类型；CustomBaseInfoLog 页按 controlname、groupid 查看)
        /// </summary>
        public static void CustomChangeWriteLog(int groupid, string controlName, string beforeEdit, string afterEdit, int vchcode = 0)
        {
            new BusinessCommServiceProxy().CustomChangeWriteLog(groupid, controlName, beforeEdit, afterEdit, vchcode, null);
        }

        /// <summary>
        /// 是否已开账(系统设置 iniover 为 1)
        /// </summary>
        public static bool IsInitialed()
        {
            return SysData.IniOver == 1;
        }

        /// <summary>
        /// 删除一行后刷新分页表格：按 pageParams 重查删除前所在页(data 的 pageindex)，并选中原位置(rowindex)的行；
        /// 被删的是第一页之后某页仅有的一行(rowcount 为 1)时，改查前一页并选中其最后一行。
        /// data 中缺的位置取表格当前的。
        /// </summary>
        public static void DelectToRefreshGrid(DataGrid grid, IHashObject pageParams, IHashObject data)
        {
            int rowIndex = data.GetValue<int>("rowindex", grid.SelectedRowIndex);
            int rowCount = data.GetValue<int>("rowcount", grid.RowCount);
            int pageIndex = data.GetValue<int>("pageindex", grid.Pager.PageIndex);
            if (rowCount <= 1 && pageIndex > 0)
            {
                pageIndex--;
                rowIndex = grid.Pager.PageSize - 1;
            }
            grid.Pager.RefreshPage(pageParams, pageIndex, () => SelectRow(grid, rowIndex));
        }

        /// <summary>
        /// 新增一行后刷新分页表格：按 pageParams 重查 data 的 pageindex 页并选中 rowindex 行(缺的取表格当前的)。
        /// </summary>
        public static void AddToRefreshGrid(DataGrid grid, IHashObject pageParams, IHashObject data)
        {
            int rowIndex = data.GetValue<int>("rowindex", grid.SelectedRowIndex);
            int pageIndex = data.GetValue<int>("pageindex", grid.Pager.PageIndex);
            grid.Pager.RefreshPage(pageParams, pageIndex, () => SelectRow(grid, rowIndex));
        }

        /// <summary>
        /// 提示单据保存、过账失败的原因：服务端按错误号 errorCode 与 data 中的商品、单位、科目、仓库、单据类型、单据号
        /// (ptypeid、btypeid、atypeid、ktypeid、vchtype、vchcode、cmode)给出提示，以异常抛给调用方。
        /// </summary>
        public static void ShowBillErrorMessage(int errorCode, IHashObject data)
        {
            new BusinessCommServiceProxy().ShowBillErrorMessage(errorCode, data);
        }

        /// <summary>
        /// 读单据检查临时表中第 id 行(出错的商品、单位、仓库等)
        /// </summary>
        public static IHashObject GetFromTmptabID(int id)
        {
            return new BusinessCommServiceProxy().GetFromTmptabID(id);
        }

        /// <summary>
        /// 发送单据 vchcode(单据类型 vchtype)的审批流消息(不等待服务端返回)
        /// </summary>
        public static void SendFlowMessage(int vchtype, string vchcode)
        {
            new BusinessCommServiceProxy().SendFlowMessage(vchtype, vchcode, null);
        }

        /// <summary>
        /// 会计年度的开始日期、结束日期(startdate、enddate)；year 为 "0" 时是本年
        /// </summary>
        public static IHashObject YearDateInfo(string year)
        {
            return new BusinessCommServiceProxy().YearDateInfo(year);
        }

        /// <summary>
        /// 选中 rowIndex 行；行数不足时选中最后一行，无行时不选
        /// </summary>
        static void SelectRow(DataGrid grid, int rowIndex)
        {
            int count = grid.RecordCount;
            if (count == 0) return;
            grid.SelectedRowIndex = System.Math.Max(0, System.Math.Min(rowIndex, count - 1));
        }
    }
}
