/*
 * Collects a configuration form's controls: a password box, a print-count box, an IsAll check box,
 * a page control, and seven tab pages that each hold a grid. For every grid it also fetches five
 * check-box columns by a composed name. It then hands each grid and its columns to one helper,
 * which subscribes the grid's begin-edit and rendering events and each column's change event to a
 * BillPrintConfigAction. All seven grids share the same three handlers, so any per-grid behaviour
 * has to come from the sender or the event arguments.
 */
namespace CarpaClient.Service
{
    using Galbenia.Windows.Controls;
    using System;

    public class BillPrintConfigForm : Form
    {
        internal PasswordEdit PassWord;
        internal NumberEdit PrintNum;
        internal CheckBox IsAll;
        internal PageControl Pages;
        internal TabPage limit_menu_sale;
        internal XWGrid Sale;
        internal TabPage limit_menu_buy;
        internal XWGrid Buy;
        internal TabPage limit_menu_stock;
        internal XWGrid Stock;
        internal TabPage limit_menu_come;
        internal XWGrid Arap;
        internal TabPage limit_menu_all;
        internal XWGrid Account;
        internal TabPage limit_menu_repair;
        internal XWGrid Repair;
        internal TabPage limit_menu_other;
        internal XWGrid Other;

        protected override void InitializeAction()
        {
            this.PassWord = base.GetControl<PasswordEdit>("PassWord");
            this.PrintNum = base.GetControl<NumberEdit>("PrintNum");
            // The copy button is held only in a local; its Click is bound to doCopyConfig once the
            // action is available.
            Button copyConfigButton = base.GetControl<Button>("__button1");
            this.IsAll = base.GetControl<CheckBox>("IsAll");
            this.Pages = base.GetControl<PageControl>("Pages");
            this.limit_menu_sale = base.GetControl<TabPage>("limit_menu_sale");
            this.Sale = base.GetControl<XWGrid>("Sale");
            CheckBoxColumn[] saleColumns = this.GetCheckBoxColumns("Sale");
            this.limit_menu_buy = base.GetControl<TabPage>("limit_menu_buy");
            this.Buy = base.GetControl<XWGrid>("Buy");
            CheckBoxColumn[] buyColumns = this.GetCheckBoxColumns("Buy");
            this.limit_menu_stock = base.GetControl<TabPage>("limit_menu_stock");
            this.Stock = base.GetControl<XWGrid>("Stock");
            CheckBoxColumn[] stockColumns = this.GetCheckBoxColumns("Stock");
            this.limit_menu_come = base.GetControl<TabPage>("limit_menu_come");
            this.Arap = base.GetControl<XWGrid>("Arap");
            CheckBoxColumn[] arapColumns = this.GetCheckBoxColumns("Arap");
            this.limit_menu_all = base.GetControl<TabPage>("limit_menu_all");
            this.Account = base.GetControl<XWGrid>("Account");
            CheckBoxColumn[] accountColumns = this.GetCheckBoxColumns("Account");
            this.limit_menu_repair = base.GetControl<TabPage>("limit_menu_repair");
            this.Repair = base.GetControl<XWGrid>("Repair");
            CheckBoxColumn[] repairColumns = this.GetCheckBoxColumns("Repair");
            this.limit_menu_other = base.GetControl<TabPage>("limit_menu_other");
            this.Other = base.GetControl<XWGrid>("Other");
            CheckBoxColumn[] otherColumns = this.GetCheckBoxColumns("Other");
            Button confirmButton = base.GetControl<Button>("__button2");
            // The cast comes before any subscription because every handler is an instance method
            // of this action; an action of another type makes the cast throw InvalidCastException.
            BillPrintConfigAction action = (BillPrintConfigAction) base.Action;
            copyConfigButton.Click += new EventHandler(action.doCopyConfig);
            this.IsAll.Click += new EventHandler(action.doIsAll);
            this.Pages.Selected += new EventHandler(action.doSelected);
            this.BindGrid(this.Sale, saleColumns, action);
            this.BindGrid(this.Buy, buyColumns, action);
            this.BindGrid(this.Stock, stockColumns, action);
            this.BindGrid(this.Arap, arapColumns, action);
            this.BindGrid(this.Account, accountColumns, action);
            this.BindGrid(this.Repair, repairColumns, action);
            this.BindGrid(this.Other, otherColumns, action);
            confirmButton.Click += new EventHandler(action.doConfirm);
        }

        /// <summary>
        /// Returns exactly five columns for gridName. Each is looked up by the pattern
        /// __卍{gridName}卍checkBoxColumn{n}, with n running from 1 to 5. For "Buy" the first name is
        /// __卍Buy卍checkBoxColumn1 and the last is __卍Buy卍checkBoxColumn5. Columns numbered above
        /// five are never looked up or bound.
        /// </summary>
        private CheckBoxColumn[] GetCheckBoxColumns(string gridName)
        {
            CheckBoxColumn[] columns = new CheckBoxColumn[5];
            for (int index = 0; index < columns.Length; index++)
            {
                // The parentheses make index + 1 an integer sum before concatenation; without
                // them, index 0 would append "0" then "1" and give the suffix "01" instead of "1".
                columns[index] = base.GetControl<CheckBoxColumn>("__卍" + gridName + "卍checkBoxColumn" + (index + 1));
            }
            return columns;
        }

        /// <summary>
        /// Subscribes one grid and its columns to the shared action. Calling this twice for the
        /// same grid would add each handler twice, so every event would then run its handler twice.
        /// </summary>
        private void BindGrid(XWGrid grid, CheckBoxColumn[] columns, BillPrintConfigAction action)
        {
            grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            grid.CellRendering += new EventHandler<DataGridCellRenderingEventArgs>(action.doCellRendering);
            foreach (CheckBoxColumn column in columns)
            {
                column.Change += new EventHandler<ColumnChangeEventArgs>(action.doChange);
            }
        }
    }
}
