/*
 * Looks up the controls of a paged grid form by string key, stores them in internal fields and
 * routes grid, pager and button events to a PosMonthSaleDetailAction. Every lookup and the cast of
 * Action run before any subscription, so no handler can fire before the fields are set.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using CarpaClient.Common;
using CarpaClient.Utils;
using CarpaClient.Controls;

namespace CarpaClient.QP.Pose
{
	public class PosMonthSaleDetailForm :Form
	{
        internal Label lblStype;
        internal TextLabel StypeName;
        internal TextLabel StockName;
        internal Label queryDate;
        internal TextLabel pty;
        internal XWGrid grid;
        internal DataPager pgCustomer;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;

        #region Initialize Code

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method by default, so a breakpoint
        /// belongs in the action's handlers, not here.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.lblStype = this.GetControl<Label>("lblStype");
            this.StypeName = this.GetControl<TextLabel>("StypeName");
            this.StockName = this.GetControl<TextLabel>("StockName");
            this.queryDate = this.GetControl<Label>("queryDate");
            this.pty = this.GetControl<TextLabel>("pty");
            this.grid = this.GetControl<XWGrid>("grid");
            this.pgCustomer = this.GetControl<DataPager>("pgCustomer");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            Button __button1 = this.GetControl<Button>("__button1");
			// The cast throws InvalidCastException unless Action is a PosMonthSaleDetailAction, so
			// this form works only when paired with that action type.
			PosMonthSaleDetailAction action_ = (PosMonthSaleDetailAction)this.Action;
			this.grid.SummaryLoaded += new System.EventHandler(action_.doSummaryLoaded);
			this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action_.doRowMouseEnter);
			this.pgCustomer.PageIndexChanged += new System.EventHandler(action_.doCustomerPageIndexChanged);
			// __button1 lives only in a local, so the form keeps no field for it afterwards; its
			// Click subscription is its only hook, and it goes to doSearchRefresh.
			__button1.Click += new System.EventHandler(action_.doSearchRefresh);
		}
        #endregion
    }
}
