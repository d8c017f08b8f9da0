#pragma warning disable 1591

namespace CarpaClient.LendBorrow
{
	public class DetailProductQueryForm : Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// __lblDate2 
		/// </summary>
		internal Galbenia.Windows.Controls.Label lblDate2;
		/// <summary>
		/// __stype 
		/// </summary>
		internal Galbenia.Windows.Controls.TextLabel stype;
		/// <summary>
		/// __grid 
		/// </summary>
		internal Galbenia.Windows.Controls.XWGrid grid;
		
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.lblDate2 = this.GetControl<Galbenia.Windows.Controls.Label>("lblDate2");
			this.stype = this.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			DetailProductQueryAction action = (DetailProductQueryAction)this.Action;
			this.grid.RowDoubleClick += action.doShowBill;
			this.grid.RowMouseEnter += action.doRowMouseEnter;
			this.grid.AfterDataBind += action.doAfterDataBind;
			this.grid.RowRendering += action.doRowRendering;
			button1.Click += action.doShowBill;
		}
	}
}
#pragma warning restore 1591
