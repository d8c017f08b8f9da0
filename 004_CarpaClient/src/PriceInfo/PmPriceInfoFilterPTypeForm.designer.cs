using System;
using Galbenia.Windows.Controls;


namespace CarpaClient.PriceInfo
{	
	public class PmPriceInfoFilterPTypeForm: Form
	{
		
		internal HiddenField mptypeid;
		
		internal HiddenField hptypeid;
		
		internal XWSelectorEdit ptypeFullName;
		
		protected override void InitializeAction() {
			this.mptypeid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("mptypeid");
			this.hptypeid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hptypeid");
			this.ptypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypeFullName");
			Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			PmPriceInfoFilterPTypeAction action = ((PmPriceInfoFilterPTypeAction)(base.Action));
			__button1.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
