using System;
using Galbenia.Windows.Controls;


namespace CarpaClient.Auditing
{	
	public class AuditingBillCxInputForm: Form
	{
		internal DateEdit startdate;
		
		internal DateEdit enddate;
		
		internal HPanel stypePanel;
		
		internal XWSelectorEdit stypeFullName;
		
		internal DropDownEdit billtype;
		
		protected override void InitializeAction() {
			this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
			this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
			this.stypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
			this.stypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
			this.billtype = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("billtype");
			AuditingBillCxInputAction action = ((AuditingBillCxInputAction)(base.Action));
		}
	}
}
