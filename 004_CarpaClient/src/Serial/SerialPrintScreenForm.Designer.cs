namespace CarpaClient.Serial {

public class SerialPrintScreenForm : global::Galbenia.Windows.Controls.Form {

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
protected override void InitializeAction() {
this.Serial = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("Serial");
this.PtypeCode = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("PtypeCode");
this.PtypeName = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("PtypeName");
global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
SerialPrintScreenAction action = (SerialPrintScreenAction)this.Action;
__button1.Click += action.BtnOk;
}

#region Locals

/// <summary>
/// The control Serial.
/// </summary>
internal global::Galbenia.Windows.Controls.TextEdit Serial;

/// <summary>
/// The control PtypeCode.
/// </summary>
internal global::Galbenia.Windows.Controls.TextEdit PtypeCode;

/// <summary>
/// The control PtypeName.
/// </summary>
internal global::Galbenia.Windows.Controls.TextEdit PtypeName;
#endregion

#region Ctor
/// <summary>
/// Initialize a new instance of the <see cref="SerialPrintScreenForm"/> class.
/// </summary>
public SerialPrintScreenForm() {
}
#endregion
}
}
