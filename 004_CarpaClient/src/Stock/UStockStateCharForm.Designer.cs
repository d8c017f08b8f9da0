namespace CarpaClient.Stock
{
	using System;
	using CarpaClient.Stock;
	using Galbenia.Windows.Controls;
	public class UStockStateCharForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.DropDownEdit xmdrp;
		
		internal Galbenia.Windows.Controls.DropDownEdit sjdrp;
		
		internal Galbenia.Windows.Controls.HiddenField ReplaceText;
		
		internal Galbenia.Windows.Controls.XWGrid grid;
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.xmdrp = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("xmdrp");
			this.sjdrp = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("sjdrp");
			this.ReplaceText = this.GetControl<Galbenia.Windows.Controls.HiddenField>("ReplaceText");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			CarpaClient.Stock.UStockStateCharAction action = ((CarpaClient.Stock.UStockStateCharAction)(this.Action));
			this.xmdrp.Change += new System.EventHandler(action.xmdrpchange);
			this.sjdrp.Change += new System.EventHandler(action.sjdrpchange);
			this.grid.BeforeDataBind += new System.EventHandler(action.DoBeforeDataBind);
			this.grid.AfterDataBind += new System.EventHandler(action.DoAfterDataBind);
			__button1.Click += new System.EventHandler(action.DoshowPicture);
		}
	}
}
