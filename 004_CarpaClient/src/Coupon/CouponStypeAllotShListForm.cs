/*
 * Binds a coupon list form with a title, a grid, print controls and three buttons. The unnamed
 * __button1 runs doQuery. Both __button2 and a grid row double-click run doCouponDetailQuery, and
 * btnInDetail runs doInDetail.
 */
namespace CarpaClient.Coupon
{
	public class CouponStypeAllotShListForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.Label lblTitle;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.XWPrintButton PrintBtn;
		internal Galbenia.Windows.Controls.ReportAction report;
		internal Galbenia.Windows.Controls.HSpacer printPannel;
		internal Galbenia.Windows.Controls.Button btnInDetail;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.lblTitle = this.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.PrintBtn = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("PrintBtn");
			this.report = this.GetControl<Galbenia.Windows.Controls.ReportAction>("report");
			this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			// The two unnamed buttons are kept only in locals, so their behaviour is set entirely
			// by the subscriptions below and no field can reach them later.
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			this.btnInDetail = this.GetControl<Galbenia.Windows.Controls.Button>("btnInDetail");
			
			// doCouponDetailQuery has two triggers, so any change to it affects both the __button2
			// click and the row double-click.
			CouponStypeAllotShListAction __action__ = (CouponStypeAllotShListAction)this.Action;
			((Galbenia.Windows.Controls.DataGrid)this.grid).RowDoubleClick += new System.EventHandler(__action__.doCouponDetailQuery);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)__button1).Click += new System.EventHandler(__action__.doQuery);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)__button2).Click += new System.EventHandler(__action__.doCouponDetailQuery);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)this.btnInDetail).Click += new System.EventHandler(__action__.doInDetail);
		}
	}
}
