namespace CarpaClient.ShopExchange {

public class EshopFreightDownloadForm : global::Galbenia.Windows.Controls.Form {

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
protected override void InitializeAction() {
this.starttime = base.GetControl<global::Galbenia.Windows.Controls.TimeEdit>("starttime");
this.endtime = base.GetControl<global::Galbenia.Windows.Controls.TimeEdit>("endtime");
global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
EshopFreightDownloadAction action = (EshopFreightDownloadAction)this.Action;
__button1.Click += action.DoDownLoad;
}

#region Locals

/// <summary>
/// The control starttime.
/// </summary>
internal global::Galbenia.Windows.Controls.TimeEdit starttime;

/// <summary>
/// The control endtime.
/// </summary>
internal global::Galbenia.Windows.Controls.TimeEdit endtime;
#endregion

#region Ctor
/// <summary>
/// Initialize a new instance of the <see cref="EshopFreightDownloadForm"/> class.
/// </summary>
public EshopFreightDownloadForm() {
}
#endregion
}
}
