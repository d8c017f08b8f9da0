namespace CarpaClient.ReportSelectorBase {

public class SalePlanTimeselectorForm : global::Galbenia.Windows.Controls.Form {

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
protected override void InitializeAction() {
this.filter = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("filter");
this.search = base.GetControl<global::Galbenia.Windows.Controls.Button>("search");
this.grid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
this.btn = base.GetControl<global::Galbenia.Windows.Controls.Button>("btn");
SalePlanTimeselectorAction action = (SalePlanTimeselectorAction)this.Action;
}

#region Locals

/// <summary>
/// The control filter.
/// </summary>
internal global::Galbenia.Windows.Controls.TextEdit filter;

/// <summary>
/// The control search.
/// </summary>
internal global::Galbenia.Windows.Controls.Button search;

/// <summary>
/// The control grid.
/// </summary>
internal global::Galbenia.Windows.Controls.XWGrid grid;

/// <summary>
/// The control btn.
/// </summary>
internal global::Galbenia.Windows.Controls.Button btn;
#endregion

#region Ctor
/// <summary>
/// Initialize a new instance of the <see cref="SalePlanTimeselectorForm"/> class.
/// </summary>
public SalePlanTimeselectorForm() {
}
#endregion
}
}
