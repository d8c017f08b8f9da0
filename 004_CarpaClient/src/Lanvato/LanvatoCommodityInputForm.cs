using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Lanvato {
	/// <summary>
	/// 品牌进货查询条件表单类 (the controls LanvatoCommodityInputAction reads, and its confirm button).
	/// </summary>
	public class LanvatoCommodityInputForm : Form {
		internal Galbenia.Windows.Controls.DateEdit startdate ;
		internal Galbenia.Windows.Controls.DateEdit enddate ;
		internal Galbenia.Windows.Controls.HPanel stypePanel ;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate") ;
			this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate") ;
			this.stypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel") ;
			Galbenia.Windows.Controls.Button _button = this.GetControl<Galbenia.Windows.Controls.Button>("__button1") ;
			LanvatoCommodityInputAction action = (LanvatoCommodityInputAction)this.Action ;
			_button.Click += new EventHandler(action.doConfirm) ;
		}
	}
}
