namespace CarpaClient.Service {

public class SMSShowSendInfoForm : global::Galbenia.Windows.Controls.Form {

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
protected override void InitializeAction() {
this.grid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
this.btnPrint = base.GetControl<global::Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
this.printPannel = base.GetControl<global::Galbenia.Windows.Controls.HSpacer>("printPannel");
global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
this.lblshowcount = base.GetControl<global::Galbenia.Windows.Controls.Label>("lblshowcount");
SMSShowSendInfoAction action = (SMSShowSendInfoAction)this.Action;
this.Loaded += action.DOLoad;
__button1.Click += action.doGridPagerRefresh;
}

#region Locals

/// <summary>
/// The control grid.
/// </summary>
internal global::Galbenia.Windows.Controls.XWGrid grid;

/// <summary>
/// The control btnPrint.
/// </summary>
internal global::Galbenia.Windows.Controls.XWPrintButton btnPrint;

/// <summary>
/// The control printPannel.
/// </summary>
internal global::Galbenia.Windows.Controls.HSpacer printPannel;

/// <summary>
/// The control lblshowcount.
/// </summary>
internal global::Galbenia.Windows.Controls.Label lblshowcount;
#endregion

#region Ctor
/// <summary>
/// Initialize a new instance of the <see cref="SMSShowSendInfoForm"/> class.
/// </summary>
public SMSShowSendInfoForm() {
}
#endregion
}
}
