/*
 * Collects the condition form's controls into fields: the scheme panel, scheme grid and scheme
 * buttons, the date range, the selector, the currency drop-down and two check boxes. It then
 * attaches a single handler, sending the first unnamed button's click to doBtn.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Account 
{
	public class ArapAuditAccountDetailConditionForm : Form
	{
		#region InitializeAction Methods

		protected override void InitializeAction()
		{
		    schemePanel = GetControl<VPanel>("schemePanel");
		    SchemeGrid = GetControl<DataGrid>("SchemeGrid");
		    // saveAsScheme, delectScheme, showScheme and defaultScheme are stored, but none of
		    // their events is subscribed in this method.
		    saveAsScheme = GetControl<Button>("saveAsScheme");
		    delectScheme = GetControl<Button>("delectScheme");
		    showScheme = GetControl<SpeedButton>("showScheme");
		    startdate = GetControl<DateEdit>("startdate");
		    enddate = GetControl<DateEdit>("enddate");
		    stypePanel = GetControl<HPanel>("stypePanel");
		    stypeFullName = GetControl<XWSelectorEdit>("stypeFullName");
		    CPanel = GetControl<HPanel>("CPanel");
		    accurrency = GetControl<DropDownEdit>("accurrency");
		    IsDetail = GetControl<CheckBox>("IsDetail");
		    IsAccountDate = GetControl<CheckBox>("IsAccountDate");
		    defaultScheme = GetControl<Button>("defaultScheme");
		    // This button is looked up after all the field controls and kept only as a local; its
		    // Click is the one event wired here.
		    Button button1 = GetControl<Button>("__button1");
		    ArapAuditAccountDetailConditionAction action = (ArapAuditAccountDetailConditionAction)Action;
		    button1.Click += new System.EventHandler(action.doBtn);
		}
		#endregion

		#region Control Declare

		internal VPanel schemePanel;
		internal DataGrid SchemeGrid;
		internal Button saveAsScheme;
		internal Button delectScheme;
		internal SpeedButton showScheme;
		internal DateEdit startdate;
		internal DateEdit enddate;
		internal HPanel stypePanel;
		internal XWSelectorEdit stypeFullName;
		internal HPanel CPanel;
		internal DropDownEdit accurrency;
		internal CheckBox IsDetail;
		internal CheckBox IsAccountDate;
		internal Button defaultScheme;
		#endregion
	}
}
