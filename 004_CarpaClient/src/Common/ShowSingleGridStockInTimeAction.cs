/*
 * Configures and renders an editable stock grid whose columns and colours depend on the upstream
 * bill type. Initialize runs once after the form loads and locks or relabels columns using the
 * page parameters and the hidden "billtype" field. DoFormLoading selects the grid column layout
 * from the "billtype" page parameter. The grid events then drive the rest: doCellRendering colours
 * quantity cells, doGridCellBeginEdit blocks edits on rows without a "typeid", and doQtyChange
 * pushes the edited row back into the grid.
 */
using System;

using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Common.Proxy;
using Galbenia.Common;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Common
{
    public class ShowSingleGridStockInTimeAction : PageAction<ShowSingleGridStockInTimeForm,ShowSingleGridStockInTimeServiceProxy>
    {
        public ShowSingleGridStockInTimeAction(ShowSingleGridStockInTimeForm form) : base(form)
        {
        }

        public ShowSingleGridStockInTimeAction()
        {
        }

        protected override ShowSingleGridStockInTimeForm CreateForm()
        {
            return GamlReader.LoadForm<ShowSingleGridStockInTimeForm>("Common/ShowSingleGridStockInTime.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            HiddenField hiOriginalBillType = this.Form.FindControl<HiddenField>("billtype");

            // The "bqty" column can only be locked here, never unlocked. A column already
            // read-only stays read-only, and an editable one becomes read-only when the
            // "isCanModify" page parameter is false.
            Column column = this.Form.grid.FindColumn("bqty");
            if (column != null)
            {
                if (!column.IsReadOnly)
                {
                    column.IsReadOnly = !this.PageParams.GetValue<bool>("isCanModify");
                }
            }

            // For bill type 418, "factqty" is shown under a new caption, and the price, "wxqty"
            // and "recprice" columns are hidden.
            if (hiOriginalBillType.Value.ToString() == "418")
            {
                this.Form.grid.FindColumn("factqty").Caption = "实物库存";
                this.Form.grid.FindColumn("factqty").IsVisible = true;
                this.Form.grid.FindColumn("price").IsVisible = false;
                this.Form.grid.FindColumn("wxqty").IsVisible = false;
                this.Form.grid.FindColumn("recprice").IsVisible = false;
            }
        }

        public void doCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            IHashObject rowData = e.RowData as IHashObject;
            if (null == rowData)
                return;

            HiddenField hiOriginalBillType = this.Form.FindControl<HiddenField>("billtype");
            object originalBillType = null;
            if (hiOriginalBillType != null)
                originalBillType = hiOriginalBillType.Value;
            Column column = e.Column;

            //数量彩色
            if (AppUtils.CheckExists(column.DataField, "bqty,qty,factqty,kfhqty,salecanqty"))
            {
                e.TextColor = "blue";
            }

            //上游单据为销售单、订货单时  满足 红色显示条件
            if (!AppUtils.CheckExists(originalBillType as string, "11,305,140"))
            {
                return;
            }

            // Example: bqty 5 and kfhqty 3 turn every cell in the row red. With bqty 3 and kfhqty
            // 5 the colour is reset to null, which also removes the blue set above for quantity
            // columns.
            if (Convert.ToDouble(rowData["bqty"]) > Convert.ToDouble(rowData["kfhqty"]))
            {
                e.TextColor = "red";
            }
            else
            {
                e.TextColor = null;
            }
        }

        /// <summary>
        /// 动态显示表头
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoFormLoading(object sender, EventArgs e)
        {
            // The grid's ConfigID picks its column layout. It falls back to 0 when no "billtype"
            // parameter is passed.
            this.Form.grid.ConfigID = this.PageParams.GetValue<int>("billtype", 0);
        }

        public void DoOk(object sender, EventArgs e)
        {
            this.Form.DoOk();
        }

        public void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            IHashObject row = (IHashObject)e.RowData;
            // Rows without a "typeid" key, such as blank rows, cannot be edited.
            if (null == row || !row.ContainsKey("typeid"))
            {
              
              e.Cancel=true;
            }
        }

        public void doQtyChange(object sender, ColumnChangeEventArgs e)
        {
            DataGrid dg = ((Column)sender).OwningGrid;
            // This reads the selected row rather than the row the event came from, so it relies on
            // the edited row being the selected one.
            int row = dg.SelectedRowIndex;
            IHashObject rowData = dg.GetRowData(row);
            dg.ModifyRowData(row, rowData, true);
        }
        
    }
}
