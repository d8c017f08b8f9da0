/*
 * Binds a name label, an RFGrid, a print ReportAction and seven buttons, then routes their events
 * to OutDateGetDetailAction. Five of the buttons are held only as locals (__button1 to __button5);
 * btnStop and btnQx are kept as fields. Each button's Click calls its own handler, except
 * __button2, which shares doShowBill with the grid's row double-click.
 */
using System;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account {
    public class OutDateGetDetailForm : Form {
        #region Attoris generated props//GEN-BEGIN:props
        internal Galbenia.Windows.Controls.Label repname;
        internal CarpaClient.Controls.RFGrid grid;
        internal Galbenia.Windows.Controls.ReportAction printGrid;
        /// <summary>
        /// btnStop and btnQx are the only buttons stored as fields, so they are the only ones the
        /// action can reach through this form.
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnStop;
        internal Galbenia.Windows.Controls.Button btnQx;
        #endregion Attoris generated props//GEN-END:props


        #region Attoris generated code//GEN-BEGIN:code

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.repname = base.GetControl<Galbenia.Windows.Controls.Label>("repname");
            this.grid = base.GetControl<CarpaClient.Controls.RFGrid>("grid");
            this.printGrid = base.GetControl<Galbenia.Windows.Controls.ReportAction>("printGrid");
            var __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            var __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            this.btnStop = base.GetControl<Galbenia.Windows.Controls.Button>("btnStop");
            this.btnQx = base.GetControl<Galbenia.Windows.Controls.Button>("btnQx");
            var __button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            var __button4 = base.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            var __button5 = base.GetControl<Galbenia.Windows.Controls.Button>("__button5");

            // The cast throws InvalidCastException unless Action is an OutDateGetDetailAction, so
            // this form and that action type must be paired.
            var action = (OutDateGetDetailAction)this.Action;





            this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            // Each remaining button maps to exactly one handler: doInput, doStop, doQx, doLj, doCq
            // and doWqx.
            __button1.Click += new System.EventHandler(action.doInput);
            __button2.Click += new System.EventHandler(action.doShowBill);
            this.btnStop.Click += new System.EventHandler(action.doStop);
            this.btnQx.Click += new System.EventHandler(action.doQx);
            __button3.Click += new System.EventHandler(action.doLj);
            __button4.Click += new System.EventHandler(action.doCq);
            __button5.Click += new System.EventHandler(action.doWqx);
        }

        #endregion Attoris generated code//GEN-END:code
    }
}
