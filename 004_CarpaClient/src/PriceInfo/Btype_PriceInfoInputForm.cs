/*
 * Wires the price info input form to a Btype_PriceInfoInputAction. The scheme panel, scheme grid,
 * scheme buttons, a selector and a hint label are stored for the action to use, but none of them
 * gets a handler here. Only the form's Loaded event and the confirm click are hooked.
 */
using System.Windows.Browser;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System.Windows;
using System;

namespace CarpaClient.PriceInfo {
public class Btype_PriceInfoInputForm: Form
{
#region Code Region: CodeDOMControls
	#region Form Body
	internal VPanel schemePanel;
	internal DataGrid SchemeGrid;
	internal Button saveAsScheme;
	internal Button delectScheme;
	internal VPanel schemevp;
	internal SpeedButton showScheme;
	internal HPanel stypePanel;
	internal XWSelectorEdit stype;
	internal Label hintLabel;
	internal Button defaultScheme;
	#endregion
	protected override void InitializeAction()
	{
		this.schemePanel = base.GetControl<VPanel>("schemePanel");
		this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
		this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
		this.delectScheme = base.GetControl<Button>("delectScheme");
		this.schemevp = base.GetControl<VPanel>("schemevp");
		this.showScheme = base.GetControl<SpeedButton>("showScheme");
		this.stypePanel = base.GetControl<HPanel>("stypePanel");
		this.stype = base.GetControl<XWSelectorEdit>("stype");
		this.hintLabel = base.GetControl<Label>("hintLabel");
		this.defaultScheme = base.GetControl<Button>("defaultScheme");
		Button cButton1 = base.GetControl<Button>("__button1");
		Btype_PriceInfoInputAction action = (Btype_PriceInfoInputAction)Action; 
		// The doini handler is attached to the form's Loaded event rather than a control, so it
		// runs once the form has loaded, not at the time InitializeAction runs.
		Loaded += new EventHandler(action.doini);
		// Confirm is the only click wired here; the save-as, delete, show and default scheme
		// buttons have no handler in this method.
		cButton1.Click += new EventHandler(action.doConfirm);
	}
	#endregion
}
}
