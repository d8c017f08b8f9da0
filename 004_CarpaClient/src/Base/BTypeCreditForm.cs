/*
 * Wires a credit list screen: two selector editors, a level drop-down, a refresh button, a paged
 * grid, and print, modify, copy and import buttons. The form's Loaded event, the selector changes,
 * grid summary loading, page changes and each button are routed to handlers on the action object.
 * The screen's behaviour therefore lives in that action, while this class only binds controls by
 * name.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.Base
{
    // 表单类：BTypeCredit
	public class BTypeCreditForm : Form
	{
        internal global::Galbenia.Windows.Controls.XWSelectorEdit Stype;

        internal global::Galbenia.Windows.Controls.XWSelectorEdit Btype;

        /// <summary>
        /// No handler is attached to the level drop-down here, so changing it runs no code from
        /// this method.
        /// </summary>
        internal global::Galbenia.Windows.Controls.DropDownEdit droplevel;

        internal global::Galbenia.Windows.Controls.Button btnRefresh;

        internal global::Galbenia.Windows.Controls.XWGrid grid;

        internal global::Galbenia.Windows.Controls.DataPager pgCustomer;

        internal global::Galbenia.Windows.Controls.HSpacer printPannel;

        internal global::Galbenia.Windows.Controls.XWPrintButton printAll;

        internal global::Galbenia.Windows.Controls.HSpacer hspcer;

        internal global::Galbenia.Windows.Controls.Button btnModify;

        internal global::Galbenia.Windows.Controls.Button btnCopy;

        internal global::Galbenia.Windows.Controls.Button btnImport;

        protected override void InitializeAction()
        {
			this.Stype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("Stype");
			this.Btype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
			this.droplevel = this.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("droplevel");
			this.btnRefresh = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnRefresh");
			this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
			this.pgCustomer = this.GetControl<global::Galbenia.Windows.Controls.DataPager>("pgCustomer");
			this.printPannel = this.GetControl<global::Galbenia.Windows.Controls.HSpacer>("printPannel");
			this.printAll = this.GetControl<global::Galbenia.Windows.Controls.XWPrintButton>("printAll");
			this.hspcer = this.GetControl<global::Galbenia.Windows.Controls.HSpacer>("hspcer");
			this.btnModify = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnModify");
			this.btnCopy = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnCopy");
			this.btnImport = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnImport");
            // Loaded is hooked up together with the control events; each handler below is an
            // instance method of this one action object, so the handlers can share its state.
            BTypeCreditAction action = (BTypeCreditAction)this.Action;
            this.Loaded += action.OnLoaded;
            this.Stype.Change += action.doChangeSType;
            this.Btype.Change += action.doChangeBtype;
            this.btnRefresh.Click += action.doRefre;
            this.grid.SummaryLoaded += action.doSummaryLoaded;
            // The pager's page-change event has its own handler, separate from refresh, so moving
            // between pages and refreshing take different paths in the action.
            this.pgCustomer.PageIndexChanged += action.doCustomerPageIndexChanged;
            this.printAll.Click += action.doFullReportBeforeExecute;
            this.btnModify.Click += action.doModify;
            this.btnCopy.Click += action.doCopy;
            this.btnImport.Click += action.doImport;
        }
	}
}
