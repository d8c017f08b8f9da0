namespace CarpaClient.QP.Pose {

public class PosPickUpDetailForm : global::Galbenia.Windows.Controls.Form {

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
protected override void InitializeAction() {
this.startdate = base.GetControl<global::Galbenia.Windows.Controls.Label>("startdate");
this.enddate = base.GetControl<global::Galbenia.Windows.Controls.Label>("enddate");
this.stype = base.GetControl<global::Galbenia.Windows.Controls.TextLabel>("stype");
this.grid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
PosPickUpDetailAction action = (PosPickUpDetailAction)this.Action;
this.grid.AfterDataBind += action.doBindHistoryData;
__button1.Click += action.doGridPagerRefresh;
}

#region Locals

/// <summary>
/// The control startdate.
/// </summary>
internal global::Galbenia.Windows.Controls.Label startdate;

/// <summary>
/// The control enddate.
/// </summary>
internal global::Galbenia.Windows.Controls.Label enddate;

/// <summary>
/// The control stype.
/// </summary>
internal global::Galbenia.Windows.Controls.TextLabel stype;

/// <summary>
/// The control grid.
/// </summary>
internal global::Galbenia.Windows.Controls.XWGrid grid;
#endregion

#region Ctor
/// <summary>
/// Initialize a new instance of the <see cref="PosPickUpDetailForm"/> class.
/// </summary>
public PosPickUpDetailForm() {
}
#endregion
}
}
