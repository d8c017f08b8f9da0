/*
 * Binds SelectMaterialAuditBillForm to SelectMaterialAuditBillAction. InitializeAction fetches
 * three hidden fields, a date range, two selectors, a bill code edit, the query button and two
 * grids into fields, then subscribes form loading, the query click, selection and cell rendering
 * on the first grid, checkbox changes in the second grid's multi-select column, and a confirm
 * button.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Vch
{
    public partial class SelectMaterialAuditBillForm : Form
    {
        protected override void InitializeAction()
        {

            this.hdnBillType = base.GetControl<HiddenField>("hdnBillType");
            this.IfCostPrice = base.GetControl<HiddenField>("IfCostPrice");
            this.SelectedItems = base.GetControl<HiddenField>("SelectedItems");
            this.startDate = base.GetControl<DateEdit>("startDate");
            this.endDate = base.GetControl<DateEdit>("endDate");
            this.btnQuery = base.GetControl<Button>("btnQuery");
            this.stype = base.GetControl<XWSelectorEdit>("stype");
            this.dtype = base.GetControl<XWSelectorEdit>("dtype");
            this.billcode = base.GetControl<TextEdit>("billcode");
            this.grid = base.GetControl<XWGrid>("grid");
            this.grid2 = base.GetControl<XWGrid>("grid2");
            MultiSelectColumn __卍grid2卍multiSelectColumn1 = base.GetControl<MultiSelectColumn>("__卍grid2卍multiSelectColumn1");
            Button __button1 = base.GetControl<Button>("__button1");

            SelectMaterialAuditBillAction _action = (SelectMaterialAuditBillAction)this.Action;
            // Loaded is subscribed here, so DoFormLoaded runs only if this method completes before
            // the form raises Loaded.
            this.Loaded += new EventHandler(_action.DoFormLoaded);
            this.btnQuery.Click += new EventHandler(_action.doQuery);
            this.grid.SelectionChanged += new EventHandler(_action.DoSelectionChanged);
            // The first grid reports both selection changes and cell rendering; the checkboxes
            // belong to grid2's column, not to grid.
            this.grid.CellRendering += new EventHandler<DataGridCellRenderingEventArgs>(_action.doCellRendering);
            __卍grid2卍multiSelectColumn1.Change += new EventHandler<ColumnChangeEventArgs>(_action.doCheckBox);
            __button1.Click += new EventHandler(_action.doConfirm);
        }
    }
}
