namespace CarpaClient.Belvovel
{
	public class Belvovel_BillDownInputForm : global::Galbenia.Windows.Controls.Form
	{
		internal global::Galbenia.Windows.Controls.DateEdit startdate;
		
		internal global::Galbenia.Windows.Controls.DateEdit enddate;
		
		internal global::Galbenia.Windows.Controls.XWSelectorEdit yapibtype;

		[global::System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
		    this.startdate = base.GetControl<global::Galbenia.Windows.Controls.DateEdit>("startdate");
			this.enddate = base.GetControl<global::Galbenia.Windows.Controls.DateEdit>("enddate");
			this.yapibtype = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("yapibtype");
			global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");

		    global::CarpaClient.Belvovel.Belvovel_BillDownInputAction action = (global::CarpaClient.Belvovel.Belvovel_BillDownInputAction)this.Action;
			__button1.Click += new global::System.EventHandler(action.doConfirm);
		}
		public Belvovel_BillDownInputForm()
		{
		}
	}
}
