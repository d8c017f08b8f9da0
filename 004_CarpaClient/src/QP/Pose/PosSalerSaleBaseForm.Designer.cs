namespace CarpaClient.QP.Pose {

public class PosSalerSaleBaseForm : global::Galbenia.Windows.Controls.Form {

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
protected override void InitializeAction() {
this.startdate = base.GetControl<global::Galbenia.Windows.Controls.Label>("startdate");
this.enddate = base.GetControl<global::Galbenia.Windows.Controls.Label>("enddate");
this.lblStype = base.GetControl<global::Galbenia.Windows.Controls.Label>("lblStype");
this.StypeName = base.GetControl<global::Galbenia.Windows.Controls.TextLabel>("StypeName");
this.StockName = base.GetControl<global::Galbenia.Windows.Controls.TextLabel>("StockName");
this.grid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
global::Galbenia.Windows.Controls.MultiSelectColumn __卍grid卍multiSelectColumn1 = base.GetControl<global::Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
this.btnPrint = base.GetControl<global::Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
this.printPannel = base.GetControl<global::Galbenia.Windows.Controls.HSpacer>("printPannel");
global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
this.BillSelection = base.GetControl<global::Galbenia.Windows.Controls.XWMenuButton>("BillSelection");
this.pmDropDown = base.GetControl<global::Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
this.CurrentPageSelection = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("CurrentPageSelection");
this.ReverseSelection = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("ReverseSelection");
this.AllSelection = base.GetControl<global::Galbenia.Windows.Controls.MenuItem>("AllSelection");
global::Galbenia.Windows.Controls.Button __button2 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
PosSalerSaleBaseAction action = (PosSalerSaleBaseAction)this.Action;
this.grid.AfterDataBind += action.doBindHistoryData;
__卍grid卍multiSelectColumn1.Change += action.doCheckChange;
__button1.Click += action.doGridPagerRefresh;
this.CurrentPageSelection.Click += action.doCurrentPageClick;
this.ReverseSelection.Click += action.doReverseSelectionClick;
this.AllSelection.Click += action.doAllSelectionClick;
__button2.Click += action.doDirectToPosStoreSaleDetails;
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
/// The control lblStype.
/// </summary>
internal global::Galbenia.Windows.Controls.Label lblStype;

/// <summary>
/// The control StypeName.
/// </summary>
internal global::Galbenia.Windows.Controls.TextLabel StypeName;

/// <summary>
/// The control StockName.
/// </summary>
internal global::Galbenia.Windows.Controls.TextLabel StockName;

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
/// The control BillSelection.
/// </summary>
internal global::Galbenia.Windows.Controls.XWMenuButton BillSelection;

/// <summary>
/// The control pmDropDown.
/// </summary>
internal global::Galbenia.Windows.Controls.PopupMenu pmDropDown;

/// <summary>
/// The control CurrentPageSelection.
/// </summary>
internal global::Galbenia.Windows.Controls.MenuItem CurrentPageSelection;

/// <summary>
/// The control ReverseSelection.
/// </summary>
internal global::Galbenia.Windows.Controls.MenuItem ReverseSelection;

/// <summary>
/// The control AllSelection.
/// </summary>
internal global::Galbenia.Windows.Controls.MenuItem AllSelection;
#endregion

#region Ctor
/// <summary>
/// Initialize a new instance of the <see cref="PosSalerSaleBaseForm"/> class.
/// </summary>
public PosSalerSaleBaseForm() {
}
#endregion
}
}
