/*
 * Sets up the consultant business entry form: two hidden fields, a label, a panel, a grid and the
 * print and report parts are found by name and stored, and three unnamed buttons are fetched as
 * locals. NewJ_Js_CommissionLineBaseAction then receives the grid's double-click and row-hover
 * events and the three clicks. A grid double-click and the third button both lead to doShowDetail.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls; 

namespace CarpaClient.Commission 
{
    /// <summary>
    /// 顾问营业录入
    /// </summary>
    public class NewJ_Js_CommissionLineBaseForm : Form
    {
        #region SubControl reference
        internal Galbenia.Windows.Controls.HiddenField TypeField;
        internal Galbenia.Windows.Controls.HiddenField ifLine;
        internal Galbenia.Windows.Controls.Label lblReport;
        internal Galbenia.Windows.Controls.HPanel HPanel;
        internal Galbenia.Windows.Controls.XWGrid grid;
        /// <summary>
        /// btnPrint, tReport and printPannel are stored but get no handler in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.ReportAction tReport;
        internal Galbenia.Windows.Controls.HSpacer printPannel;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.TypeField = this.GetControl<Galbenia.Windows.Controls.HiddenField>("TypeField");
            this.ifLine = this.GetControl<Galbenia.Windows.Controls.HiddenField>("ifLine");
            this.lblReport = this.GetControl<Galbenia.Windows.Controls.Label>("lblReport");
            this.HPanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("HPanel");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.tReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("tReport");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            Galbenia.Windows.Controls.Button @__button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button @__button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button @__button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            // The cast throws if Action is of another type, so this form must be paired with
            // NewJ_Js_CommissionLineBaseAction.
            NewJ_Js_CommissionLineBaseAction action = ((NewJ_Js_CommissionLineBaseAction)(this.Action));
            this.grid.RowDoubleClick+=action.doShowDetail;
            this.grid.RowMouseEnter+=action.RowMouseEnter;
            // The first two unnamed buttons go to doInput and doShowDist, and the third repeats
            // the double-click's doShowDetail.
            @__button1.Click+=action.doInput;
            @__button2.Click+=action.doShowDist;
            @__button3.Click+=action.doShowDetail;
        }
        #endregion

    }
}
