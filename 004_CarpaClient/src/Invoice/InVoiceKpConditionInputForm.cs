/*
 * Fetches the condition form's controls by layout name and wires four events to an
 * InVoiceKpConditionInputAction: a change of ywtype, the billtype selector's button and its
 * selection, and the OK button. The scheme grid, the scheme buttons, the two XWSelectorEdits and
 * the hidden fields are only stored in fields here.
 */
using System;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;

namespace CarpaClient.Invoice {
  public class InVoiceKpConditionInputForm: Form {
    /// <summary>
    /// The two hidden fields are fetched by name but never read or written in this class.
    /// </summary>
    internal HiddenField bTypeLx;
    internal HiddenField type;
    internal VPanel schemePanel;
    internal DataGrid SchemeGrid;
    internal Button saveAsScheme;
    internal Button delectScheme;
    internal SpeedButton showScheme;
    internal HPanel stypePanel;
    internal XWSelectorEdit stypeFullName;
    internal XWSelectorEdit ptype;
    internal DropDownEdit ywtype;
    internal SelectorEdit billtype;
    /// <summary>
    /// Like saveAsScheme, delectScheme and showScheme, defaultScheme gets no click handler in this
    /// method.
    /// </summary>
    internal Button defaultScheme;
    internal Button btnOk;

    protected override void InitializeAction() {
      bTypeLx = GetControl<HiddenField>("bTypeLx");
  		type = GetControl<HiddenField>("type");
  		schemePanel = GetControl<VPanel>("schemePanel");
  		SchemeGrid = GetControl<DataGrid>("SchemeGrid");
  		saveAsScheme = GetControl<Button>("saveAsScheme");
  		delectScheme = GetControl<Button>("delectScheme");
  		showScheme = GetControl<SpeedButton>("showScheme");
  		stypePanel = GetControl<HPanel>("stypePanel");
  		stypeFullName = GetControl<XWSelectorEdit>("stypeFullName");
  		ptype = GetControl<XWSelectorEdit>("ptype");
  		ywtype = GetControl<DropDownEdit>("ywtype");
  		billtype = GetControl<SelectorEdit>("billtype");
  		defaultScheme = GetControl<Button>("defaultScheme");
  		btnOk = GetControl<Button>("btnOk");

  		InVoiceKpConditionInputAction _action = (InVoiceKpConditionInputAction)Action;
  		ywtype.Change += new EventHandler(_action.doywChange);
			// billtype gets two handlers: ButtonClick calls doBillSelect, and SelectorSelected
			// passes SelectorSelectedEventArgs to doBillSelectSelected.
			billtype.ButtonClick += new EventHandler(_action.doBillSelect);
			billtype.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(_action.doBillSelectSelected);
			btnOk.Click += new EventHandler(_action.doConfirm);
  	}
  }
}
