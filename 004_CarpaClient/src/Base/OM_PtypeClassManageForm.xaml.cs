/*
 * Connects a form with an inventoryid selector, a grid and print controls to
 * OM_PtypeClassManageAction. After resolving the controls, InitializeAction attaches handlers to
 * three buttons: query, save and btnUseTop. It adds a change handler on inventoryid and three grid
 * hooks: cell edit start, deletion of the selected row, and changes in a multi-select column. The
 * print button, report action and spacer are only stored.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight.Framework;

using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class OM_PtypeClassManageForm : Form
    {
        internal XWSelectorEdit inventoryid;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal ReportAction btnreportAction;
        internal HSpacer printPannel;
        internal Galbenia.Windows.Controls.Button btnSave;
        internal Galbenia.Windows.Controls.Button btnUseTop;

        public OM_PtypeClassManageForm()
            : base()
        {
        }

        /// <summary>
        /// Lookups precede subscriptions because every += below dereferences a control resolved
        /// here.
        /// </summary>
        protected override void InitializeAction()
        {
            this.inventoryid = this.GetControl<XWSelectorEdit>("inventoryid");
            this.grid = this.GetControl<XWGrid>("grid");
            MultiSelectColumn multiSelectColumn1 = this.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.btnreportAction = this.GetControl<ReportAction>("btnreportAction");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnSave = this.GetControl<Galbenia.Windows.Controls.Button>("btnSave");
            this.btnUseTop = this.GetControl<Galbenia.Windows.Controls.Button>("btnUseTop");

            // The unnamed button, kept only as a local, is the trigger for DoQuery.
            EventHandler action = ((OM_PtypeClassManageAction)this.Action).DoQuery;
            button1.Click += action;

            EventHandler action3 = ((OM_PtypeClassManageAction)this.Action).doSave;
            this.btnSave.Click += action3;

            // btnUseTop is routed to doEdit, not to a method named after the button.
            EventHandler action4 = ((OM_PtypeClassManageAction)this.Action).doEdit;
            this.btnUseTop.Click += action4;

            EventHandler action2 = ((OM_PtypeClassManageAction)this.Action).doDropDownChange;
            this.inventoryid.Change += action2;

            // doDisableCell receives a DataGridCellBeginEditEventArgs when a grid cell begins
            // editing.
            EventHandler<DataGridCellBeginEditEventArgs> action5 = ((OM_PtypeClassManageAction)this.Action).doDisableCell;
            this.grid.CellBeginEdit += action5;

            // doDelete receives CancelEventArgs, whose Cancel flag is the standard way for a
            // handler of a ...Deleting event to ask that the deletion not go ahead.
            EventHandler<System.ComponentModel.CancelEventArgs> action6 = ((OM_PtypeClassManageAction)this.Action).doDelete;
            this.grid.SelectedRowDeleting += action6;

            // The multi-select column is fetched by its full name and kept local; its Change
            // events reach doCheckItems with a ColumnChangeEventArgs.
            EventHandler<ColumnChangeEventArgs> action21 = ((OM_PtypeClassManageAction)this.Action).doCheckItems;
            multiSelectColumn1.Change += action21;
        }
    }
}
