/*
 * Hooks up the overdue payment detail form: a report label, an RFGrid, a ReportAction and seven
 * buttons are fetched by name. OutDatePayDetailAction receives every click, plus the grid's
 * double-click and row-hover events. Opening the bill is reachable both from a grid double-click
 * and from the second unnamed button.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls; 
using CarpaClient.Controls;

namespace CarpaClient.Account 
{
    /// <summary>
    /// 逾期回款明细表单
    /// </summary>
    public class OutDatePayDetailForm : Form
    {
        #region SubControl reference
        internal Galbenia.Windows.Controls.Label repname;
        internal RFGrid grid;
        /// <summary>
        /// printGrid is looked up and kept, but no event is attached to it in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.ReportAction printGrid;
        internal Galbenia.Windows.Controls.Button btnStop;
        internal Galbenia.Windows.Controls.Button btnQx;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.repname = this.GetControl<Galbenia.Windows.Controls.Label>("repname");
            this.grid = this.GetControl<RFGrid>("grid");
            this.printGrid = this.GetControl<Galbenia.Windows.Controls.ReportAction>("printGrid");
            Galbenia.Windows.Controls.Button @__button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button @__button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            this.btnStop = this.GetControl<Galbenia.Windows.Controls.Button>("btnStop");
            this.btnQx = this.GetControl<Galbenia.Windows.Controls.Button>("btnQx");
            Galbenia.Windows.Controls.Button @__button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button @__button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            Galbenia.Windows.Controls.Button @__button5 = this.GetControl<Galbenia.Windows.Controls.Button>("__button5");
            OutDatePayDetailAction action = ((OutDatePayDetailAction)(this.Action));
            this.grid.RowDoubleClick+=action.doShowBill;
            this.grid.RowMouseEnter+=action.doRowMouseEnter;
            @__button1.Click+=action.doInput;
            @__button2.Click+=action.doShowBill;
            // btnStop and btnQx are kept as fields, unlike the other five buttons, so code
            // elsewhere in the assembly can reach them after setup; their clicks go to doStop and
            // doQx.
            this.btnStop.Click+=action.doStop;
            this.btnQx.Click+=action.doQx;
            // The last three unnamed buttons each have their own handler: doLj, doCq and doWqx.
            @__button3.Click+=action.doLj;
            @__button4.Click+=action.doCq;
            @__button5.Click+=action.doWqx;
        }
        #endregion

    }
}
