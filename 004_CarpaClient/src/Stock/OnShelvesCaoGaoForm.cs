/*
 * Looks up a form's check box, grid, column and buttons by name and connects their events to an
 * OnShelvesCaoGaoAction. The grid has four hooks: before data binding, after data binding, row
 * rendering and row double-click. This lets the action take part in each load and draw of the
 * grid's rows. Selection can change through the selall check box or through the grid's
 * multi-select column, and each of these goes to a separate handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Stock
{
    public class OnShelvesCaoGaoForm:Form
    {
        internal Galbenia.Windows.Controls.CheckBox selall;
        internal CarpaClient.Controls.RFGrid grid;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.Button btnRedBack;
        internal Galbenia.Windows.Controls.Button btnBatchDelete;
        internal Galbenia.Windows.Controls.Button btnBatchPass;
        
        protected override void InitializeAction()
        {
            this.selall = base.GetControl<Galbenia.Windows.Controls.CheckBox>("selall");
            this.grid = base.GetControl<CarpaClient.Controls.RFGrid>("grid");
            // The column is found by its own key string and kept only as a local, because this
            // class needs it only for its Change subscription.
            Galbenia.Windows.Controls.MultiSelectColumn o_multiSelectColumn1 = base.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            Galbenia.Windows.Controls.Button o_button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnRedBack = base.GetControl<Galbenia.Windows.Controls.Button>("btnRedBack");
            this.btnBatchDelete = base.GetControl<Galbenia.Windows.Controls.Button>("btnBatchDelete");
            this.btnBatchPass = base.GetControl<Galbenia.Windows.Controls.Button>("btnBatchPass");
            OnShelvesCaoGaoAction action = ((OnShelvesCaoGaoAction)(base.Action));
            this.selall.Change += new System.EventHandler(action.doSelAll);
            this.grid.RowDoubleClick += new System.EventHandler(action.doBillDouble);
            // BeforeDataBind and AfterDataBind bracket each data load, so the action can act both
            // before the rows are filled and after they are present.
            this.grid.BeforeDataBind += new System.EventHandler(action.doBindHistoryData);
            this.grid.AfterDataBind += new System.EventHandler(action.doAfterDataBind);
            this.grid.RowRendering += new System.EventHandler<DataGridRowRenderingEventArgs>(action.doRowRendering);
            o_multiSelectColumn1.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doChange);
            o_button1.Click += new System.EventHandler(action.doGridPagerRefresh);
            this.btnRedBack.Click += new System.EventHandler(action.DoBillRedWord);
            this.btnBatchDelete.Click += new System.EventHandler(action.doDelete);
            this.btnBatchPass.Click += new System.EventHandler(action.doBatchPass);
        }
    }
}
