/*
 * Wires a plan list form made of a grid, a print button, a report action and four buttons, with
 * grid and button events routed to PlanTimeDivideAction. The add, modify and delete buttons are
 * held only in locals, so after this method they can be reached only through their Click handlers.
 */
namespace CarpaClient.SalePlan
{
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using CarpaClient.Controls;
    using System;
    using System.Diagnostics;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    public class PlanTimeDivideForm : Form
    {
        internal FXGrid grid;
        internal XWPrintButton btnPrint;
        internal ReportAction printgird;
        internal Galbenia.Windows.Controls.Button planifuse;

        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            grid = GetControl<FXGrid>("grid");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            // printgird is fetched into a field but gets no handler here.
            printgird = GetControl<ReportAction>("printgird");
            Galbenia.Windows.Controls.Button addButton = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            planifuse = GetControl<Galbenia.Windows.Controls.Button>("planifuse");
            Galbenia.Windows.Controls.Button modifyButton = GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button deleteButton = GetControl<Galbenia.Windows.Controls.Button>("__button3");
            PlanTimeDivideAction action = (PlanTimeDivideAction)base.Action;
            grid.RowDoubleClick += action.doRowDoubkeClick;
            // Every selection change on the grid calls doChangeIfuseStatus. This is separate from
            // doChangeIfuse, which runs only when the planifuse button is clicked.
            grid.SelectionChanged += action.doChangeIfuseStatus;
            addButton.Click += action.doAdd;
            planifuse.Click += action.doChangeIfuse;
            modifyButton.Click += action.doModify;
            deleteButton.Click += action.doDel;
        }

        public PlanTimeDivideForm()
        {
        }
    }
}
