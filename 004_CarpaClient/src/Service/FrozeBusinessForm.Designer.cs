namespace CarpaClient.Service {

public class FrozeBusinessForm : global::Galbenia.Windows.Controls.Form {

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
protected override void InitializeAction() {
this.frozepanel = base.GetControl<global::Galbenia.Windows.Controls.HPanel>("frozepanel");
this.grid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
this.stypeFullName = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
this.curfrozedate = base.GetControl<global::Galbenia.Windows.Controls.DateEdit>("curfrozedate");
this.DoFroze = base.GetControl<global::Galbenia.Windows.Controls.Button>("DoFroze");
FrozeBusinessAction action = (FrozeBusinessAction)this.Action;
this.DoFroze.Click += action.doFrozes;
}

#region Locals

/// <summary>
/// The control frozepanel.
/// </summary>
internal global::Galbenia.Windows.Controls.HPanel frozepanel;

/// <summary>
/// The control grid.
/// </summary>
internal global::Galbenia.Windows.Controls.XWGrid grid;

/// <summary>
/// The control stypeFullName.
/// </summary>
internal global::Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;

/// <summary>
/// The control curfrozedate.
/// </summary>
internal global::Galbenia.Windows.Controls.DateEdit curfrozedate;

/// <summary>
/// The control DoFroze.
/// </summary>
internal global::Galbenia.Windows.Controls.Button DoFroze;
#endregion

#region Ctor
/// <summary>
/// Initialize a new instance of the <see cref="FrozeBusinessForm"/> class.
/// </summary>
public FrozeBusinessForm() {
}
#endregion
}
}
