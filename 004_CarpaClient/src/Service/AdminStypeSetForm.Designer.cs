namespace CarpaClient.Service {

public class AdminStypeSetForm : global::Galbenia.Windows.Controls.Form {

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
protected override void InitializeAction() {
this.typeid = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("typeid");
this.edParId = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("edParId");
this.edAction = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("edAction");
this.calcSet = base.GetControl<global::Galbenia.Windows.Controls.TabPage>("calcSet");
this.calcInfo = base.GetControl<global::Galbenia.Windows.Controls.VPanel>("calcInfo");
this.calcFullName = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("calcFullName");
this.calcMode = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("calcMode");
this.accountUnit = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("accountUnit");
this.btnOk = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnOk");
AdminStypeSetAction action = (AdminStypeSetAction)this.Action;
this.calcMode.Change += action.AfterChange;
this.accountUnit.Change += action.OnAccounUnitChange;
this.btnOk.Click += action.doSaveAndExit;
}

#region Locals

/// <summary>
/// The control typeid.
/// </summary>
internal global::Galbenia.Windows.Controls.HiddenField typeid;

/// <summary>
/// The control edParId.
/// </summary>
internal global::Galbenia.Windows.Controls.HiddenField edParId;

/// <summary>
/// The control edAction.
/// </summary>
internal global::Galbenia.Windows.Controls.HiddenField edAction;

/// <summary>
/// The control calcSet.
/// </summary>
internal global::Galbenia.Windows.Controls.TabPage calcSet;

/// <summary>
/// The control calcInfo.
/// </summary>
internal global::Galbenia.Windows.Controls.VPanel calcInfo;

/// <summary>
/// The control calcFullName.
/// </summary>
internal global::Galbenia.Windows.Controls.TextEdit calcFullName;

/// <summary>
/// The control calcMode.
/// </summary>
internal global::Galbenia.Windows.Controls.DropDownEdit calcMode;

/// <summary>
/// The control accountUnit.
/// </summary>
internal global::Galbenia.Windows.Controls.DropDownEdit accountUnit;

/// <summary>
/// The control btnOk.
/// </summary>
internal global::Galbenia.Windows.Controls.Button btnOk;
#endregion

#region Ctor
/// <summary>
/// Initialize a new instance of the <see cref="AdminStypeSetForm"/> class.
/// </summary>
public AdminStypeSetForm() {
}
#endregion
}
}
