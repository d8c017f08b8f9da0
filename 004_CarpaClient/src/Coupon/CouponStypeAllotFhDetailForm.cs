/*
 * Binds the controls of a coupon detail form: a title label, an RFGrid, print controls and two
 * buttons. A grid row double-click and btnOutDetail both call doOutDetail, and the unnamed
 * __button1 calls doQuery.
 */
namespace CarpaClient.Coupon
{
	public class CouponStypeAllotFhDetailForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.Label lblTitle;
		/// <summary>
		/// grid is typed as CarpaClient.Controls.RFGrid rather than XWGrid, yet it is cast to
		/// DataGrid when RowDoubleClick is subscribed.
		/// </summary>
		internal CarpaClient.Controls.RFGrid grid;
		internal Galbenia.Windows.Controls.XWPrintButton PrintBtn;
		internal Galbenia.Windows.Controls.ReportAction report;
		internal Galbenia.Windows.Controls.HSpacer printPannel;
		internal Galbenia.Windows.Controls.Button btnOutDetail;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.lblTitle = this.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
			this.grid = this.GetControl<CarpaClient.Controls.RFGrid>("grid");
			this.PrintBtn = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("PrintBtn");
			// report is a ReportAction fetched the same way as the visible controls. PrintBtn,
			// report and printPannel receive no handler in this method.
			this.report = this.GetControl<Galbenia.Windows.Controls.ReportAction>("report");
			this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.btnOutDetail = this.GetControl<Galbenia.Windows.Controls.Button>("btnOutDetail");
			
			CouponStypeAllotFhDetailAction __action__ = (CouponStypeAllotFhDetailAction)this.Action;
			((Galbenia.Windows.Controls.DataGrid)this.grid).RowDoubleClick += new System.EventHandler(__action__.doOutDetail);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)__button1).Click += new System.EventHandler(__action__.doQuery);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)this.btnOutDetail).Click += new System.EventHandler(__action__.doOutDetail);
		}
	}
}
