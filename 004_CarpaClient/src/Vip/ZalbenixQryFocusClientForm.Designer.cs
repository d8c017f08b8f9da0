namespace CarpaClient.Vip
{
	using System;
	using CarpaClient.Vip;
	using Galbenia.Windows.Controls;
	public class ZalbenixQryFocusClientForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.HPanel BranchGroup;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit sOtype;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit vipcardno;
		
		internal Galbenia.Windows.Controls.Button btnLoad;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit sOParenttype;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit sOChildtype;
		
		internal Galbenia.Windows.Controls.XWGrid grid;
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.BranchGroup = this.GetControl<Galbenia.Windows.Controls.HPanel>("BranchGroup");
			this.sOtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype");
			this.vipcardno = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("vipcardno");
			this.btnLoad = this.GetControl<Galbenia.Windows.Controls.Button>("btnLoad");
			this.Employee = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
			this.sPtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
			this.sOParenttype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOParenttype");
			this.sOChildtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOChildtype");
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			Galbenia.Windows.Controls.Button __button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
			Galbenia.Windows.Controls.Button __button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
			CarpaClient.Vip.ZalbenixQryFocusClientAction action = ((CarpaClient.Vip.ZalbenixQryFocusClientAction)(this.Action));
			this.btnLoad.Click += new System.EventHandler(action.btnLoadClick);
			__button1.Click += new System.EventHandler(action.doStat);
			__button2.Click += new System.EventHandler(action.ShowList);
			__button3.Click += new System.EventHandler(action.ShowDetail);
			__button4.Click += new System.EventHandler(action.ShowBillDetail);
		}
	}
}
