namespace CarpaClient.Vip
{
	using System;
	using CarpaClient.Vip;
	using Galbenia.Windows.Controls;
	public class ZalbenixVipEnrollMoreForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.VPanel plVipEnrollSet;
		
		internal Galbenia.Windows.Controls.NumberEdit cardMin;
		
		internal Galbenia.Windows.Controls.NumberEdit cardMax;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit VipType;
		
		internal Galbenia.Windows.Controls.DateEdit cardSendDate;
		
		internal Galbenia.Windows.Controls.DateEdit validateDate;
		
		internal Galbenia.Windows.Controls.NumberEdit neCumulateConsumeTotal;
		
		internal Galbenia.Windows.Controls.NumberEdit neCumulateIntegralTotal;
		
		internal Galbenia.Windows.Controls.TextEdit holderpy;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit HandOutDept;
		
		internal Galbenia.Windows.Controls.CheckBox cardStateIsStart;
		
		internal Galbenia.Windows.Controls.Label lblIsAllowAdd;
		
		internal Galbenia.Windows.Controls.XWGrid grid;
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.plVipEnrollSet = this.GetControl<Galbenia.Windows.Controls.VPanel>("plVipEnrollSet");
			Galbenia.Windows.Controls.NumberEdit __numberEdit1 = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("__numberEdit1");
			this.cardMin = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("cardMin");
			this.cardMax = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("cardMax");
			this.VipType = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("VipType");
			this.cardSendDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("cardSendDate");
			this.validateDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("validateDate");
			this.neCumulateConsumeTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("neCumulateConsumeTotal");
			this.neCumulateIntegralTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("neCumulateIntegralTotal");
			Galbenia.Windows.Controls.TextEdit __textEdit1 = this.GetControl<Galbenia.Windows.Controls.TextEdit>("__textEdit1");
			this.holderpy = this.GetControl<Galbenia.Windows.Controls.TextEdit>("holderpy");
			this.HandOutDept = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("HandOutDept");
			this.cardStateIsStart = this.GetControl<Galbenia.Windows.Controls.CheckBox>("cardStateIsStart");
			this.lblIsAllowAdd = this.GetControl<Galbenia.Windows.Controls.Label>("lblIsAllowAdd");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			CarpaClient.Vip.ZalbenixVipEnrollMoreAction action = ((CarpaClient.Vip.ZalbenixVipEnrollMoreAction)(this.Action));
			__numberEdit1.Change += new System.EventHandler(action.doChangeLen);
			__textEdit1.Change += new System.EventHandler(action._fullNameExit);
			__button1.Click += new System.EventHandler(action.doOK);
			__button2.Click += new System.EventHandler(action.doSave);
		}
	}
}
