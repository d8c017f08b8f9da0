namespace CarpaClient.Vip
{
	using System;
	using CarpaClient.Vip;
	using Galbenia.Windows.Controls;
	public class uVipCardsFillMoneyForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.HiddenField VIPCZ_YXFSCZ;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit vipno;
		
		internal Galbenia.Windows.Controls.Button btnLoad;
		
		internal Galbenia.Windows.Controls.TextLabel ckrname;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit sAtype;
		
		internal Galbenia.Windows.Controls.TextLabel czqje;
		
		internal Galbenia.Windows.Controls.NumberEdit je;
		
		internal Galbenia.Windows.Controls.TextLabel yhje;
		
		internal Galbenia.Windows.Controls.TextLabel czje;
		
		internal Galbenia.Windows.Controls.TextLabel czhje;
		
		internal Galbenia.Windows.Controls.TextEdit bz;
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.VIPCZ_YXFSCZ = this.GetControl<Galbenia.Windows.Controls.HiddenField>("VIPCZ_YXFSCZ");
			this.vipno = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("vipno");
			this.btnLoad = this.GetControl<Galbenia.Windows.Controls.Button>("btnLoad");
			this.ckrname = this.GetControl<Galbenia.Windows.Controls.TextLabel>("ckrname");
			this.Branch = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
			this.sAtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sAtype");
			this.czqje = this.GetControl<Galbenia.Windows.Controls.TextLabel>("czqje");
			this.je = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("je");
			this.yhje = this.GetControl<Galbenia.Windows.Controls.TextLabel>("yhje");
			this.czje = this.GetControl<Galbenia.Windows.Controls.TextLabel>("czje");
			this.czhje = this.GetControl<Galbenia.Windows.Controls.TextLabel>("czhje");
			this.bz = this.GetControl<Galbenia.Windows.Controls.TextEdit>("bz");
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			CarpaClient.Vip.uVipCardsFillMoneyAction action = ((CarpaClient.Vip.uVipCardsFillMoneyAction)(this.Action));
			this.btnLoad.Click += new System.EventHandler(action.btnLoadClick);
			this.je.Change += new System.EventHandler(action.doChangeMoney);
			__button1.Click += new System.EventHandler(action.doConfirmPrint);
			__button2.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
