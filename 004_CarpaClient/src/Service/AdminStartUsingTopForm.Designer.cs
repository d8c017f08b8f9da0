namespace CarpaClient.Service {

public class AdminStartUsingTopForm : global::Galbenia.Windows.Controls.Form {

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
protected override void InitializeAction() {
this.selfcid = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("selfcid");
this.resultoldname = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("resultoldname");
this.ischeck = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("ischeck");
this.isnature = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("isnature");
this.database = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("database");
this.isdynamic = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("isdynamic");
this.period = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("period");
this.minperiod = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("minperiod");
this.enableEdit = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("enableEdit");
this.parid = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("parid");
this.Custom = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("Custom");
this.tb1 = base.GetControl<global::Galbenia.Windows.Controls.TabPage>("tb1");
this.fyear = base.GetControl<global::Galbenia.Windows.Controls.SpinEdit>("fyear");
this.fmonth = base.GetControl<global::Galbenia.Windows.Controls.SpinEdit>("fmonth");
this.isnaturecheckbox = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("isnaturecheckbox");
this.SE = base.GetControl<global::Galbenia.Windows.Controls.RadioButton>("SE");
this.SS = base.GetControl<global::Galbenia.Windows.Controls.RadioButton>("SS");
this.ZD = base.GetControl<global::Galbenia.Windows.Controls.RadioButton>("ZD");
this.tb1grid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("tb1grid");
global::Galbenia.Windows.Controls.DateColumn __卍tb1grid卍dateColumn1 = base.GetControl<global::Galbenia.Windows.Controls.DateColumn>("__卍tb1grid卍dateColumn1");
this.lbMsg = base.GetControl<global::Galbenia.Windows.Controls.Label>("lbMsg");
this.btnTo1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnTo1");
this.btnExit1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnExit1");
this.btnClosed = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnClosed");
this.tb2 = base.GetControl<global::Galbenia.Windows.Controls.TabPage>("tb2");
this.typePath = base.GetControl<global::Galbenia.Windows.Controls.Label>("typePath");
this.tb2grid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("tb2grid");
this.btnEdit2 = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnEdit2");
this.btnTo2 = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnTo2");
this.btnClosed1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnClosed1");
this.tb3 = base.GetControl<global::Galbenia.Windows.Controls.TabPage>("tb3");
this.accountperiodtime = base.GetControl<global::Galbenia.Windows.Controls.TextLabel>("accountperiodtime");
this.lblStype = base.GetControl<global::Galbenia.Windows.Controls.TextLabel>("lblStype");
this.stype = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("stype");
this.currency = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("currency");
this.grid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
global::Galbenia.Windows.Controls.XWNumberColumn __卍grid卍xWNumberColumn1 = base.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn1");
global::Galbenia.Windows.Controls.XWNumberColumn __卍grid卍xWNumberColumn2 = base.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn2");
global::Galbenia.Windows.Controls.XWNumberColumn __卍grid卍xWNumberColumn3 = base.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn3");
global::Galbenia.Windows.Controls.SelectorColumn __卍grid卍selectorColumn1 = base.GetControl<global::Galbenia.Windows.Controls.SelectorColumn>("__卍grid卍selectorColumn1");
global::Galbenia.Windows.Controls.XWNumberColumn __卍grid卍xWNumberColumn4 = base.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn4");
global::Galbenia.Windows.Controls.XWNumberColumn __卍grid卍xWNumberColumn5 = base.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn5");
global::Galbenia.Windows.Controls.XWNumberColumn __卍grid卍xWNumberColumn6 = base.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn6");
global::Galbenia.Windows.Controls.XWNumberColumn __卍grid卍xWNumberColumn7 = base.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn7");
global::Galbenia.Windows.Controls.XWNumberColumn __卍grid卍xWNumberColumn8 = base.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn8");
global::Galbenia.Windows.Controls.XWNumberColumn __卍grid卍xWNumberColumn9 = base.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn9");
global::Galbenia.Windows.Controls.SelectorColumn __卍grid卍selectorColumn2 = base.GetControl<global::Galbenia.Windows.Controls.SelectorColumn>("__卍grid卍selectorColumn2");
this.btnbalance = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnbalance");
this.btnSave = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnSave");
this.btnClosed2 = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnClosed2");
AdminStartUsingTopAction action = (AdminStartUsingTopAction)this.Action;
this.fyear.Change += action.ChangeData;
this.isnaturecheckbox.Click += action.onclick;
this.SE.Click += action.SEclick;
this.SS.Click += action.SSclick;
this.ZD.Click += action.ZDclick;
this.tb1grid.CellBeginEdit += action.OnCellBeignEdit;
this.tb1grid.RowDeleted += action.doDeleted;
__卍tb1grid卍dateColumn1.Change += action.doChangeBegin;
this.btnTo1.Click += action.doToNext1;
this.btnExit1.Click += action.doExit;
this.btnClosed.Click += action.doClosed;
this.tb2grid.LayerChange += action.doLayerChanged;
this.tb2grid.RowDoubleClick += action.doRowDbClick;
this.tb2grid.RowRendering += action.doRending;
this.btnEdit2.Click += action.doEdit;
this.btnTo2.Click += action.doToNext2;
this.btnClosed1.Click += action.doClosed;
this.stype.Change += action.doDropDownChange;
this.currency.Change += action.doDropDownChange;
this.grid.AfterDataBind += action.doDisableRow;
this.grid.CellBeginEdit += action.doGetOldIHashObject;
this.grid.RowRendering += action.doRendering;
this.grid.Change += action.doDataChange;
__卍grid卍xWNumberColumn1.Change += action.doFunctionalNumChange;
__卍grid卍xWNumberColumn2.Change += action.doFunctionalNumChange;
__卍grid卍xWNumberColumn3.Change += action.doFunctionalNumChange;
__卍grid卍selectorColumn1.ButtonClick += action.doAssistant;
__卍grid卍xWNumberColumn4.Change += action.doForeignNumChange;
__卍grid卍xWNumberColumn5.Change += action.doForeignNumChange;
__卍grid卍xWNumberColumn6.Change += action.doForeignNumChange;
__卍grid卍xWNumberColumn7.Change += action.doForeignNumChange;
__卍grid卍xWNumberColumn8.Change += action.doForeignNumChange;
__卍grid卍xWNumberColumn9.Change += action.doForeignNumChange;
__卍grid卍selectorColumn2.ButtonClick += action.doAssistant;
this.btnbalance.Click += action.doBalance;
this.btnSave.Click += action.doSave;
this.btnClosed2.Click += action.doClosed;
}

#region Locals

/// <summary>
/// The control selfcid.
/// </summary>
internal global::Galbenia.Windows.Controls.HiddenField selfcid;

/// <summary>
/// The control resultoldname.
/// </summary>
internal global::Galbenia.Windows.Controls.HiddenField resultoldname;

/// <summary>
/// The control ischeck.
/// </summary>
internal global::Galbenia.Windows.Controls.HiddenField ischeck;

/// <summary>
/// The control isnature.
/// </summary>
internal global::Galbenia.Windows.Controls.HiddenField isnature;

/// <summary>
/// The control database.
/// </summary>
internal global::Galbenia.Windows.Controls.HiddenField database;

/// <summary>
/// The control isdynamic.
/// </summary>
internal global::Galbenia.Windows.Controls.HiddenField isdynamic;

/// <summary>
/// The control period.
/// </summary>
internal global::Galbenia.Windows.Controls.HiddenField period;

/// <summary>
/// The control minperiod.
/// </summary>
internal global::Galbenia.Windows.Controls.HiddenField minperiod;

/// <summary>
/// The control enableEdit.
/// </summary>
internal global::Galbenia.Windows.Controls.HiddenField enableEdit;

/// <summary>
/// The control parid.
/// </summary>
internal global::Galbenia.Windows.Controls.HiddenField parid;

/// <summary>
/// The control Custom.
/// </summary>
internal global::Galbenia.Windows.Controls.HiddenField Custom;

/// <summary>
/// The control tb1.
/// </summary>
internal global::Galbenia.Windows.Controls.TabPage tb1;

/// <summary>
/// The control fyear.
/// </summary>
internal global::Galbenia.Windows.Controls.SpinEdit fyear;

/// <summary>
/// The control fmonth.
/// </summary>
internal global::Galbenia.Windows.Controls.SpinEdit fmonth;

/// <summary>
/// The control isnaturecheckbox.
/// </summary>
internal global::Galbenia.Windows.Controls.CheckBox isnaturecheckbox;

/// <summary>
/// The control SE.
/// </summary>
internal global::Galbenia.Windows.Controls.RadioButton SE;

/// <summary>
/// The control SS.
/// </summary>
internal global::Galbenia.Windows.Controls.RadioButton SS;

/// <summary>
/// The control ZD.
/// </summary>
internal global::Galbenia.Windows.Controls.RadioButton ZD;

/// <summary>
/// The control tb1grid.
/// </summary>
internal global::Galbenia.Windows.Controls.XWGrid tb1grid;

/// <summary>
/// The control lbMsg.
/// </summary>
internal global::Galbenia.Windows.Controls.Label lbMsg;

/// <summary>
/// The control btnTo1.
/// </summary>
internal global::Galbenia.Windows.Controls.Button btnTo1;

/// <summary>
/// The control btnExit1.
/// </summary>
internal global::Galbenia.Windows.Controls.Button btnExit1;

/// <summary>
/// The control btnClosed.
/// </summary>
internal global::Galbenia.Windows.Controls.Button btnClosed;

/// <summary>
/// The control tb2.
/// </summary>
internal global::Galbenia.Windows.Controls.TabPage tb2;

/// <summary>
/// The control typePath.
/// </summary>
internal global::Galbenia.Windows.Controls.Label typePath;

/// <summary>
/// The control tb2grid.
/// </summary>
internal global::Galbenia.Windows.Controls.XWGrid tb2grid;

/// <summary>
/// The control btnEdit2.
/// </summary>
internal global::Galbenia.Windows.Controls.Button btnEdit2;

/// <summary>
/// The control btnTo2.
/// </summary>
internal global::Galbenia.Windows.Controls.Button btnTo2;

/// <summary>
/// The control btnClosed1.
/// </summary>
internal global::Galbenia.Windows.Controls.Button btnClosed1;

/// <summary>
/// The control tb3.
/// </summary>
internal global::Galbenia.Windows.Controls.TabPage tb3;

/// <summary>
/// The control accountperiodtime.
/// </summary>
internal global::Galbenia.Windows.Controls.TextLabel accountperiodtime;

/// <summary>
/// The control lblStype.
/// </summary>
internal global::Galbenia.Windows.Controls.TextLabel lblStype;

/// <summary>
/// The control stype.
/// </summary>
internal global::Galbenia.Windows.Controls.XWSelectorEdit stype;

/// <summary>
/// The control currency.
/// </summary>
internal global::Galbenia.Windows.Controls.DropDownEdit currency;

/// <summary>
/// The control grid.
/// </summary>
internal global::Galbenia.Windows.Controls.XWGrid grid;

/// <summary>
/// The control btnbalance.
/// </summary>
internal global::Galbenia.Windows.Controls.Button btnbalance;

/// <summary>
/// The control btnSave.
/// </summary>
internal global::Galbenia.Windows.Controls.Button btnSave;

/// <summary>
/// The control btnClosed2.
/// </summary>
internal global::Galbenia.Windows.Controls.Button btnClosed2;
#endregion

#region Ctor
/// <summary>
/// Initialize a new instance of the <see cref="AdminStartUsingTopForm"/> class.
/// </summary>
public AdminStartUsingTopForm() {
}
#endregion
}
}
