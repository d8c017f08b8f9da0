namespace CarpaClient.vch.Retail
{
	using System;
	using CarpaClient.vch.Retail;
	using Galbenia.Windows.Controls;
	public class RetailAtypeForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit ACash;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit ACard;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit ATicket;
		
		internal Galbenia.Windows.Controls.XWGrid Grid;
		
		internal Galbenia.Windows.Controls.Button btnNew;
		
		internal Galbenia.Windows.Controls.Button btnEdit;
		
		internal Galbenia.Windows.Controls.Button btnDel;
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.Branch = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
			this.ACash = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ACash");
			this.ACard = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ACard");
			this.ATicket = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ATicket");
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.Grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
			this.btnNew = this.GetControl<Galbenia.Windows.Controls.Button>("btnNew");
			this.btnEdit = this.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
			this.btnDel = this.GetControl<Galbenia.Windows.Controls.Button>("btnDel");
			CarpaClient.vch.Retail.RetailAtypeAction action = ((CarpaClient.vch.Retail.RetailAtypeAction)(this.Action));
			__button1.Click += new System.EventHandler(action.OnSearch);
			this.Grid.RowDoubleClick += new System.EventHandler(action.OnEditClick);
			this.btnNew.Click += new System.EventHandler(action.OnNewClick);
			this.btnEdit.Click += new System.EventHandler(action.OnEditClick);
			this.btnDel.Click += new System.EventHandler(action.OnDelClick);
		}
	}
}
