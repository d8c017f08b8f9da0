/*
 * Looks up the form's hidden Fyear field, selector, state label and radio list. It then routes
 * selector changes to DoStypeChange and the unnamed first button's click to DoConfirm.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.AC 
{
	public class Te_MonthProcForm : Form
	{
		#region InitializeAction Methods

		protected override void InitializeAction()
		{
		    Fyear = GetControl<HiddenField>("Fyear");
		    stypeFullName = GetControl<XWSelectorEdit>("stypeFullName");
		    stypeState = GetControl<TextLabel>("stypeState");
		    rb = GetControl<RadioButtonList>("rb");
		    // This button is held only in a local, not a field.
		    Button button1 = GetControl<Button>("__button1");
		    Te_MonthProcAction action = (Te_MonthProcAction)Action;
		    stypeFullName.Change += new System.EventHandler(action.DoStypeChange);
		    button1.Click += new System.EventHandler(action.DoConfirm);
		}
		#endregion

		#region Control Declare

		internal HiddenField Fyear;
		internal XWSelectorEdit stypeFullName;
		internal TextLabel stypeState;
		internal RadioButtonList rb;
		#endregion
	}
}
