/*
 * Sets up an SMS template chooser with a label, a grid with two selector columns, four radio
 * buttons, a send-time editor, and save and close buttons. After load the action's DoLoad runs.
 * Both selector columns share DoChange, the radio buttons are split across three handlers, and
 * saving goes through DoSave.
 */
namespace CarpaClient.Service
{
	public class SearchSmsTemplateForm : Galbenia.Windows.Controls.Form
	{		
		#region Auto Generated Code
		internal Galbenia.Windows.Controls.Label lblbillname;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.RadioButton rad1, rad2, rad3, rad4;
		internal Galbenia.Windows.Controls.TimeEdit SendTime;
		internal Galbenia.Windows.Controls.CloseButton btnClose;
		protected override void InitializeAction() {
			this.lblbillname = this.GetControl<Galbenia.Windows.Controls.Label>("lblbillname");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			// Both selector columns are fetched under names that embed the grid's name and are
			// kept only as locals for the subscriptions below.
			Galbenia.Windows.Controls.XWSelectorColumn __卍grid卍xWSelectorColumn1 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍grid卍xWSelectorColumn1");
			Galbenia.Windows.Controls.XWSelectorColumn __卍grid卍xWSelectorColumn2 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍grid卍xWSelectorColumn2");
			this.rad1 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("rad1");
			this.rad2 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("rad2");
			this.rad3 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("rad3");
			this.rad4 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("rad4");
			// SendTime is a TimeEdit with no handler attached here.
			this.SendTime = this.GetControl<Galbenia.Windows.Controls.TimeEdit>("SendTime");
			Galbenia.Windows.Controls.Button btnSave = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.btnClose = this.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
			
			SearchSmsTemplateAction action = (SearchSmsTemplateAction)this.Action;
			this.Loaded += new System.EventHandler(action.DoLoad);
			__卍grid卍xWSelectorColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.DoChange);
			__卍grid卍xWSelectorColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.DoChange);
			// rad1 and rad4 each have their own handler, while rad2 and rad3 share
			// doRadInfoChange, which must therefore handle either sender.
			this.rad1.Change += new System.EventHandler(action.doRad1Change);
			this.rad2.Change += new System.EventHandler(action.doRadInfoChange);
			this.rad3.Change += new System.EventHandler(action.doRadInfoChange);
			this.rad4.Change += new System.EventHandler(action.doRad2Change);
			btnSave.Click += new System.EventHandler(action.DoSave);
		}
		#endregion
	}
}
