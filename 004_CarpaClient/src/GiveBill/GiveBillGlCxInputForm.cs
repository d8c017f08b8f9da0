/*
 * Collects a date range, a hidden field and an stype selector for GiveBillGlCxInputAction. The
 * form fetches these controls by name but attaches no event handlers.
 */
namespace CarpaClient.GiveBill
{
	public class GiveBillGlCxInputForm : Galbenia.Windows.Controls.Form
	{		
		#region Auto Generated Code
		internal Galbenia.Windows.Controls.HiddenField intbtypeall;
		internal Galbenia.Windows.Controls.DateEdit startdate, enddate;
		internal Galbenia.Windows.Controls.HPanel stypePanel;
		internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
		protected override void InitializeAction() {
			this.intbtypeall = this.GetControl<Galbenia.Windows.Controls.HiddenField>("intbtypeall");
			this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
			this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
			this.stypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
			this.stypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
			
			// The cast still throws InvalidCastException if Action is not a
			// GiveBillGlCxInputAction.
			GiveBillGlCxInputAction action = (GiveBillGlCxInputAction)this.Action;
		}
		#endregion
	}
}
