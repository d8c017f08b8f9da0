/*
 * Backs the bill print configuration editor, which shows one grid per bill category (Sale, Buy,
 * Stock, Arap, Account, Repair, Other) on separate tabs. Initialize hides tabs that the menu
 * rights exclude. Cell events then keep each row's save and approval flags consistent with their
 * alerts, lock the approval columns for certain bill types, and treat row 0 of each grid as a
 * select-all row. A per-tab "all" checkbox sets every flag on the current grid, and its state is
 * remembered by tab index. Confirm sends the form to the service and closes the form once the save
 * succeeds.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;
using System;
using System.Collections.Generic;
using System.Linq;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.Service
{
    /// <summary>
    /// 单据打印配置 编辑页
    /// </summary>
    public class BillPrintConfigAction : PageAction<BillPrintConfigForm, BillPrintConfigServiceProxy>
    {
        /// <summary>
        /// Holds the "all" checkbox state for each tab, indexed by Pages.SelectedTabIndex. doIsAll
        /// writes it and doSelected reads it back when the tab changes.
        /// </summary>
        bool[] isAll = new bool[10];

        public BillPrintConfigAction(BillPrintConfigForm form)
            : base(form)
        {
        }

        public BillPrintConfigAction()
        {
        }

        protected override BillPrintConfigForm CreateForm()
        {
            return GamlReader.LoadForm<BillPrintConfigForm>("Service/BillPrintConfig.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // 配置菜单权限
            this.Form.limit_menu_sale.IsVisible = SysData.LIMIT_MENU_SALE;
            this.Form.limit_menu_buy.IsVisible = SysData.LIMIT_MENU_BUY;
            this.Form.limit_menu_stock.IsVisible = SysData.LIMIT_MENU_STOCK;
            this.Form.limit_menu_come.IsVisible = SysData.LIMIT_MENU_COME;
            this.Form.limit_menu_repair.IsVisible = SysData.LIMIT_MENU_REPAIR;
            // The Account tab shows if any one of these five menu rights is granted.
            this.Form.limit_menu_all.IsVisible = (SysData.LIMIT_MENU_AC || SysData.LIMIT_MENU_FIXE || SysData.LIMIT_MENU_TE || SysData.LIMIT_MENU_VIP || SysData.LIMIT_MENU_FINANCE);
        } 

        internal void doCopyConfig(object sender, EventArgs e)
        {
            // Copies the PrintNum value into every data row of all seven grids, including grids on
            // hidden tabs. The loop starts at 1, so row 0, the select-all row, keeps its own
            // value.
            object printnum = this.Form.PrintNum.Value;
            XWGrid[] grids = getAllGrid();
            foreach (XWGrid grid in grids)
            {
                for (int i = 1; i < grid.RowCount; i++)
                {
                    IHashObject rowData = grid.GetRowData(i);
                    rowData["printnum"] = printnum;
                    grid.ModifyRowData(i, rowData, true);
                }
            }
        }

        private XWGrid getGrid()
        {
            int index = this.Form.Pages.SelectedTabIndex;
            // Keys are in tab order. Dropping the keys of hidden tabs makes the list line up with
            // the visible tab indexes.
            List<string> gridkey = new List<string> { "Sale", "Buy", "Stock", "Arap", "Account", "Repair", "Other" };
            // For example, with Buy and Stock hidden the list becomes Sale, Arap, Account, Repair,
            // Other, so selected tab 1 resolves to the Arap grid.
            CorrectGridIndex(gridkey);
            return this.Form.FindControl<XWGrid>(gridkey[index]);
        }

        //菜单权限 矫正gridkey索引
        private void CorrectGridIndex(List<string> gridkey)
        {
            // Each hidden tab drops its key. List.Remove deletes only the first match and does
            // nothing if the key is absent.
            if (!this.Form.limit_menu_other.IsVisible)
                gridkey.Remove("Other");
            if (!this.Form.limit_menu_repair.IsVisible)
                gridkey.Remove("Repair");
            if (!this.Form.limit_menu_all.IsVisible)
                gridkey.Remove("Account");
            if (!this.Form.limit_menu_come.IsVisible)
                gridkey.Remove("Arap");
            if (!this.Form.limit_menu_stock.IsVisible)
                gridkey.Remove("Stock");
            if (!this.Form.limit_menu_buy.IsVisible)
                gridkey.Remove("Buy");
            if (!this.Form.limit_menu_sale.IsVisible)
                gridkey.Remove("Sale");
        }

        private XWGrid[] getAllGrid()
        {
            // Fixed order, matching the key list, with no filtering by tab visibility.
            return new XWGrid[] { this.Form.Sale, this.Form.Buy, this.Form.Stock, this.Form.Arap, this.Form.Account, this.Form.Repair ,this.Form.Other};
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            // Collects the form's bound values into one object. The form closes only in the
            // success callback, after the service has saved.
            IHashObject filter = this.Form.SaveData();
            this.Service.SaveData(filter, delegate { MessageBox.Show("单据打印配置保存成功！", () => { this.Form.Close(); }); });
        }
            
        internal void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            string dataField = e.Column.DataField;
            int rowIndex = e.RowIndex;
            // Row 0 is the select-all row. Its print count can't be edited, but its check boxes
            // stay editable so that doChange can spread them.
            if (rowIndex == 0)
            {
                if (dataField == "printnum")
                {
                    e.Cancel = true;
                    return;
                }
            }
            else
            {
                IHashObject rowData = e.RowData as IHashObject;
                // In data rows, editing the approval state or approval alert is blocked for the
                // listed bill types.
                if (!isCanModify(rowData, dataField))
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        //单据状态、提示框 不可修改项
        private bool isCanModify(IHashObject rowData, string dataField)
        {
            //签核状态、提示框
            if (dataField != "passstate" && dataField != "passalert")
                return true;

            IList<int> billTypes = new List<int>() { 
            184,//销售开单
            300,//第三方系统销售单
            204,//销货单
            185,//销售退货单
            301,//第三方系统销售退货单
            307,//快速退款单
            164,//金额调整单
            306,//第三方系统金额调整单
            163,//金额调整单-优惠券
            162,//金额调整单-领用优惠券
            127,//金额调整单-微信
            208,//金额调整单-礼品券
            209,//金额调整单-礼品券返还
            313,//金额调整单-银联
            22//金额调整单-冲预收
            };
            // For example, billtype 184 with dataField passalert returns false, so that cell is
            // locked and greyed. For the same row, savestate returns true earlier, at the field
            // check.
            return !billTypes.Contains(rowData.GetValue<int>("billtype"));
        }

        internal void doChange(object sender, ColumnChangeEventArgs e)
        {
            string dataField = e.Column.DataField;
            // The new check value is read from the edited row before any rows are rewritten.
            bool value = (bool)(e.RowData as HashObject)[dataField];
            XWGrid grid = e.Column.OwningGrid as XWGrid;
            if (e.RowIndex == 0)
            {
                //全选
                for (int i = 0; i < grid.RowCount; i++)
                {
                    IHashObject rowData = grid.GetRowData(i);
                    // Locked cells are forced to false rather than copied, so select-all never
                    // turns on approval flags for the listed bill types. Row 0 itself is rewritten
                    // too.
                    rowData[dataField] = isCanModify(rowData, dataField) && value;
                    // Passes the stored value rather than the clicked one, so the cascade follows
                    // what was actually set.
                    modifyRowData(grid, dataField, rowData, rowData.GetValue<bool>(dataField));
                    grid.ModifyRowData(i, rowData, true);
                }
            }
            else
            {
                //非全选
                int rowIndex = e.RowIndex;
                IHashObject rowData = grid.GetRowData(e.RowIndex);
                // A change to a single row cascades only within that row; the select-all row is
                // not updated to match.
                modifyRowData(grid, dataField, rowData, value);
                grid.ModifyRowData(rowIndex, rowData, true);
            }
        }

        /*
         * 当修改"保存打印"或"签核打印"时
         * 打开提示框或修改保存/签核状态
         */
        private void modifyRowData(XWGrid grid, string dataField, IHashObject rowData, bool value)
        {
            // Keeps an alert on only while its state is on. Turning an alert on sets its state,
            // and turning a state off clears its alert; any other change leaves the row alone.
            if (dataField == "savealert" && value)
            {
                rowData["savestate"] = true;
            }
            else if (dataField == "passalert" && value)
            {
                rowData["passstate"] = true;
            }
            else if (dataField == "savestate" && !value)
            {
                rowData["savealert"] = false;
            }
            else if (dataField == "passstate" && !value)
            {
                rowData["passalert"] = false;
            }
        }

        internal void doIsAll(object sender, EventArgs e)
        {
            bool isAll = this.Form.IsAll.IsChecked;
            // Stored per tab, so switching back fires doSelected and restores the checkbox.
            this.isAll[this.Form.Pages.SelectedTabIndex] = isAll;
            // Only the grid on the current tab changes, found through the corrected key list.
            XWGrid grid = getGrid();
            for (int i = 0; i < grid.RowCount; i++)
            {
                IHashObject rowData = grid.GetRowData(i);
                rowData["addstate"] = isAll;
                rowData["savestate"] = isAll;
                // Approval flags use the same lock as the editor, so locked bill types stay false
                // even when everything is checked.
                rowData["passstate"] = isCanModify(rowData, "passstate") && isAll;
                rowData["savealert"] = isAll;
                rowData["passalert"] = isCanModify(rowData, "passalert") && isAll;
                grid.ModifyRowData(i, rowData, true);
            }

        }

        internal void doCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            // Uses the same rule as doGridCellBeginEdit, so locked cells look disabled.
            if (!isCanModify(e.RowData as IHashObject, e.Column.DataField))
                e.BackColor = "#DCDCDC";//灰色
        }

        internal void doSelected(object sender, EventArgs e)
        {
            // Tabs that were never toggled read false from the newly created array.
            this.Form.IsAll.IsChecked = isAll[this.Form.Pages.SelectedTabIndex];
        }
    }
}
