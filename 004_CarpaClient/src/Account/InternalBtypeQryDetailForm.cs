/*
 * Binds an XWGrid-based query page to its InternalBtypeQryDetailAction. InitializeAction first
 * looks up each named control and stores it in an internal field, then attaches button and grid
 * events to methods of the action. The fields are internal, so code in the same assembly, such as
 * the action, can reach these controls once this method has run. The lookups must come before the
 * wiring, because each subscription reads a field that the lookups have just filled.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
    /// <summary>
    /// InternalBtypeQryDetailForm
    /// </summary>
    public class InternalBtypeQryDetailForm : Form
    {
        #region page control
        internal Galbenia.Windows.Controls.HPanel HBillTitle;
        internal Galbenia.Windows.Controls.Label BillTitle;
        internal Galbenia.Windows.Controls.XWSelectorEdit BCtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit BCtype2;
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.CheckBox redword;
        internal Galbenia.Windows.Controls.Button btnSerach;
        internal Galbenia.Windows.Controls.Label BeforeTotal;
        internal Galbenia.Windows.Controls.XWGrid Grid;
        internal Galbenia.Windows.Controls.Button btnBill;
        #endregion

        #region Contructors
        /// <summary>
        /// Initializes the action
        /// </summary>
        protected override void InitializeAction()
        {
            HBillTitle = GetControl<Galbenia.Windows.Controls.HPanel>("HBillTitle");
            BillTitle = GetControl<Galbenia.Windows.Controls.Label>("BillTitle");
            BCtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("BCtype");
            BCtype2 = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("BCtype2");
            startdate = GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            enddate = GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            redword = GetControl<Galbenia.Windows.Controls.CheckBox>("redword");
            btnSerach = GetControl<Galbenia.Windows.Controls.Button>("btnSerach");
            BeforeTotal = GetControl<Galbenia.Windows.Controls.Label>("BeforeTotal");
            Grid = GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
            btnBill = GetControl<Galbenia.Windows.Controls.Button>("btnBill");

            // The explicit cast throws InvalidCastException if this form's Action is of any other
            // type, so this form and InternalBtypeQryDetailAction must be paired.
            InternalBtypeQryDetailAction action = (InternalBtypeQryDetailAction)Action;
            btnSerach.Click += new System.EventHandler(action.doSerach);
            // Row deletion reaches the action as a CancelEventArgs handler, so the action receives
            // a Cancel flag that it can set.
            Grid.SelectedRowDeleting += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.SelectedRowDeleted);
            // The same doShowBill method also handles btnBill.Click below, so double-clicking a
            // row and pressing the button run one path.
            Grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
            Grid.RowRendering += new System.EventHandler<DataGridRowRenderingEventArgs>(action.doRowRendering);
            btnBill.Click += new System.EventHandler(action.doShowBill);

        }
        #endregion
    }
}
