/*
 * Collects the scheme panel, grid and scheme buttons of the commission input form. Only the OK
 * button is connected, and its click reaches doConfirm.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.AdvancedCommission 
{
	public class SetReferencePlanCommissionInputForm : Form
	{
		#region InitializeAction Methods

		protected override void InitializeAction()
		{
		    schemePanel = GetControl<VPanel>("schemePanel");
		    SchemeGrid = GetControl<DataGrid>("SchemeGrid");
		    // saveAsScheme, delectScheme, showScheme and defaultScheme are fetched and kept as
		    // fields, but they get no handler in this method.
		    saveAsScheme = GetControl<Button>("saveAsScheme");
		    delectScheme = GetControl<Button>("delectScheme");
		    showScheme = GetControl<SpeedButton>("showScheme");
		    defaultScheme = GetControl<Button>("defaultScheme");
		    btnOk = GetControl<Button>("btnOk");
		    SetReferencePlanCommissionInputAction action = (SetReferencePlanCommissionInputAction)Action;
		    btnOk.Click += new System.EventHandler(action.doConfirm);
		}
		#endregion

		#region Control Declare

		internal VPanel schemePanel;
		internal DataGrid SchemeGrid;
		internal Button saveAsScheme;
		internal Button delectScheme;
		internal SpeedButton showScheme;
		internal Button defaultScheme;
		internal Button btnOk;
		#endregion
	}
}
