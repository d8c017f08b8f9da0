/*
 * Prepares a voucher print form by fetching its hidden ids field, two grids, a report action and
 * an unnamed button. The report action's master data, detail list and report style events are
 * handed to the Print_AcVoucherAction, and the button's click goes to doShowMsg. A non-null
 * base.Action of any other type makes the cast throw InvalidCastException.
 */
namespace CarpaClient.AC {
	using System;
	using Galbenia.Windows.Controls;
	
	
	public class Print_AcVoucherForm : Form {
		
		internal Galbenia.Windows.Controls.HiddenField billnumberids;
		
		internal Galbenia.Windows.Controls.XWGrid grid;
		
		internal Galbenia.Windows.Controls.XWGrid grid2;
		
		internal Galbenia.Windows.Controls.ReportAction btnPrintMore;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			this.billnumberids = this.GetControl<Galbenia.Windows.Controls.HiddenField>("billnumberids");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.grid2 = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid2");
			this.btnPrintMore = this.GetControl<Galbenia.Windows.Controls.ReportAction>("btnPrintMore");
			// __button1 stays a local because it is needed here only to attach its click handler.
			Galbenia.Windows.Controls.Button __button1;
			__button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Print_AcVoucherAction action = ((Print_AcVoucherAction)(base.Action));
			// All three report events are bound to the one action instance cast above, so any
			// state it keeps is shared across them.
			this.btnPrintMore.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.DoMasterData);
			this.btnPrintMore.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.DoInitDetailList);
			this.btnPrintMore.InitReportStyle += new System.EventHandler<Galbenia.Windows.Controls.ReportInitStyleEventArgs>(action.DoInitReportStyle);
			__button1.Click += new System.EventHandler(action.doShowMsg);
		}
	}
}
