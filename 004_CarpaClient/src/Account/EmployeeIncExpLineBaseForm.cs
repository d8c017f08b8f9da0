/*
 * Connects a paged, printable grid form to its EmployeeIncExpLineBaseAction. InitializeAction
 * fetches each named control, keeping most in fields and __button1 only as a local. It then casts
 * Action to the action type and subscribes the form's Loading event and the grid, pager and button
 * events to the action's methods. The three hidden fields and btnPrint are looked up but get no
 * handler in this method.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace CarpaClient.Account
{
    /// <summary>
    /// CarpaClient.Account.EmployeeIncExpLineBaseForm 重要提示：此代码在XwService重新生成窗体时
    /// 可能被覆盖， 建议统一使用Action 类处理事件处理代码. 
    /// </summary>
    public class EmployeeIncExpLineBaseForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// These hidden fields have no visible control of their own, and InitializeAction
        /// subscribes to none of their events.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField type;
        internal Galbenia.Windows.Controls.HiddenField dbname;
        internal Galbenia.Windows.Controls.HiddenField atypeTitle;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.DataPager pgCustomer;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrintAll;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.Button btnMx;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.type = base.GetControl<Galbenia.Windows.Controls.HiddenField>("type");
            this.dbname = base.GetControl<Galbenia.Windows.Controls.HiddenField>("dbname");
            this.atypeTitle = base.GetControl<Galbenia.Windows.Controls.HiddenField>("atypeTitle");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.pgCustomer = base.GetControl<Galbenia.Windows.Controls.DataPager>("pgCustomer");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.btnPrintAll = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrintAll");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnMx = base.GetControl<Galbenia.Windows.Controls.Button>("btnMx");
            // The explicit cast throws InvalidCastException if Action holds another type, and that
            // happens before any handler is attached.
            EmployeeIncExpLineBaseAction action = ((EmployeeIncExpLineBaseAction)(this.Action));
            this.Loading += new System.EventHandler(action.doFormLoading);
            this.grid.SummaryLoaded += new System.EventHandler(action.doSummaryLoaded);
            // doShowDetail serves both the grid's NonNextLayerDoubleClick and the btnMx click, so
            // detail can be opened from a row or from the button.
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doShowDetail);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.RowMouseEnter);
            this.pgCustomer.PageIndexChanged += new System.EventHandler(action.doCustomerPageIndexChanged);
            // Only btnPrintAll gets a click handler; btnPrint is wired to nothing in this method.
            this.btnPrintAll.Click += new System.EventHandler(action.doFullReportBeforeExecute);
            __button1.Click += new System.EventHandler(action.doQueryCond);
            this.btnMx.Click += new System.EventHandler(action.doShowDetail);
        }
    }
}
