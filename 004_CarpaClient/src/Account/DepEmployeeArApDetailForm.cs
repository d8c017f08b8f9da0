/*
 * Connects a detail grid form to DepEmployeeArApDetailAction. It binds the grid, print button and
 * the two zero-quantity buttons as fields and two unnamed buttons as locals, then routes grid row
 * events and button clicks to the action. Unlike several other forms in this namespace, it
 * subscribes no Loading handler here.
 */
using System;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account {
    public class DepEmployeeArApDetailForm : Form {
        #region Attoris generated props//GEN-BEGIN:props
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.Button btnHiddenZero;
        internal Galbenia.Windows.Controls.Button btnShowZero;
        #endregion Attoris generated props//GEN-END:props


        #region Attoris generated code//GEN-BEGIN:code

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.btnHiddenZero = base.GetControl<Galbenia.Windows.Controls.Button>("btnHiddenZero");
            this.btnShowZero = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowZero");
            var __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            var __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");

            // The cast fails with InvalidCastException if Action is any other type. Every handler
            // below must exist on DepEmployeeArApDetailAction.
            var action = (DepEmployeeArApDetailAction)this.Action;





            this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            // The action's RowRendering handler must accept DataGridRowRenderingEventArgs, the
            // type named here.
            this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRowRendering);
            this.btnHiddenZero.Click += new System.EventHandler(action.doHiddenZeroQty);
            this.btnShowZero.Click += new System.EventHandler(action.doShowZeroQty);
            __button1.Click += new System.EventHandler(action.doShowBill);
            // __button2 is the only control wired to doSort.
            __button2.Click += new System.EventHandler(action.doSort);
        }

        #endregion Attoris generated code//GEN-END:code
    }
}
