/*
 * Drives a paged repair bill list that serves two queries, chosen by the flag page parameter. The
 * value "0" selects the first permission pair and grid configuration 1; any other value selects
 * the second pair and configuration 2. The stypeid column is shown only when SysData.IfSType is
 * on. Double-clicking a row opens its original bill, and rows are coloured by their redword value.
 */
using System;
using System.Windows;
using CarpaServer.Repair;
using CarpaServer.Repair.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaClient.Plug;

namespace CarpaClient.Repair
{
    public class RepairBillListAction : ReportBasePager<RepairBillListForm, RepairBillListServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            //设置自定义列是否可视
            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
            // Both the column returned by FindColumn and the entry in Columns are set, so either
            // lookup sees the same visibility.
            Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
        }
        /// <summary>
        /// 导出权限
        /// </summary>
        /// <returns>是否选择</returns>
        public override bool ExportLimit()
    {
        // Only the exact string "0" counts as the first case; any other flag value, such as "1",
        // falls through to the second permission.
        if (PageParams["flag"].ToString() == "0") return Limit.LIMIT_WX_ENGAGE_QUERY_EXPORT;
        else return Limit.LIMIT_WX_BX_QUERY_EXPORT;
    }
        /// <summary>
        /// 打印权限
        /// </summary>
        /// <returns>是否选择</returns>
    public override bool PrintLimit()
    {
            if (PageParams["flag"].ToString() == "0") return Limit.LIMIT_WX_ENGAGE_QUERY_PRINT;
            else return Limit.LIMIT_WX_BX_QUERY_PRINT;
    }

        /// <summary>
        /// 双击打开单据
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        public void doShowBill(object sender, EventArgs e)
		{

            // Opens the selected row's bill in the AuditBill display model.
            new CarpaClient.ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
		}
        public void RowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
             new CarpaClient.SetTipCustomerTraveler("标鼠双击查看原始单据").SetTipCustomer(sender, e);
        }
        /// <summary>
        /// 数据渲染
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        public void doCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            // Takes the row data from the grid by the event's row index.
            IHashObject d = Form.grid.GetRowData(e.RowIndex);
            // A redword of 1 turns the text blue and 2 turns it red; any other value, such as 0,
            // leaves the default colour.
            if (d.GetValue<int>("redword") == 1)
            {
                e.TextColor = "#0000ff";
            }
            if (d.GetValue<int>("redword") == 2)
            {
                e.TextColor = "#ff0000";
            }


        }

        public void doLoading(object sender, EventArgs e)
        {
            int a = 0;
            if (PageParams["flag"].ToString() == "0")    //本厂保修信息查询
                a = 1;
            else       //保修入库信息查询
                a = 2;

            // Applies the column configuration that matches the query: 1 for flag "0", 2
            // otherwise.
            Form.grid.ConfigID = a;
        }

        public RepairBillListAction(RepairBillListForm form) : base(form) { }
        public RepairBillListAction() { }

        protected override RepairBillListForm CreateForm()
        {
            return (RepairBillListForm)GamlReader.LoadForm<RepairBillListForm>("Repair/RepairBillList.gaml");
        }

    }
}
