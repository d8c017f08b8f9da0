/*
 * Runs a money-bill editing form. The constructor reads settings from the form's server context,
 * builds the head, grid and menu controls from the field lists found there, and then applies the
 * loaded bill's state. Edits in the head and the grid set a shared modified flag and call the bill
 * service for numbers, departments, balances and detail rows. Saving copies the form into
 * _BillData, checks it locally and posts it. SavedResult branches on the reply type, and several
 * branches prompt the user and resend the same _BillData, with an extra flag, back into
 * SavedResult. After each save or load, SetBillState builds a status label and an edit-state code,
 * and SetBillEditState uses that code to enable or lock the panels, grids and menus.
 */
using System;
using SelneFen.vch;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using CarpaClient.Selector;
using CarpaServer.vch.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.vch{
    /// <summary>
    /// Most members are virtual so derived bill forms can override them, but AfterSavedResult and
    /// AuditConfirm are not virtual, so their close-or-reload flow stays fixed.
    /// </summary>
    public class MoneyBillBase:IMoneyBill{
        protected string _VchType;
        /// <summary>
        /// Show opens the bill read-only. Edit changes the draft value sent by LoadBillFromBtn and
        /// makes several save paths close the form instead of reloading it.
        /// </summary>
        protected VchUtils_OperateBill.VchOpenType _VchOpenType;
        protected bool _BillReadOnly;
        /// <summary>
        /// Holds the code most recently passed to SetBillEditState from outside. The recursive
        /// calls made with CallSelf true leave it unchanged. Recode tests its absolute value
        /// against 4.
        /// </summary>
        protected int _BillEditState;
        protected MoneyBillForm _BillForm;
        protected MoneyBillServiceProxy _BillService;
        /// <summary>
        /// This is a copy of the form data, not a live view. Methods that need current values
        /// refresh it first with _BillForm.SaveData(), and successful saves and loads replace it
        /// with the bill the server returns.
        /// </summary>
        protected IHashObject _BillData;
        /// <summary>
        /// The value "1" selects a batch mode: successful saves and audits close the form without
        /// the usual message, and posted saves increase AppUtils.PassOkNum.
        /// </summary>
        protected string _PassAll;
        /// <summary>
        /// When true, the form closes after a save or audit that would otherwise reload the new
        /// bill.
        /// </summary>
        protected bool _CreateByOrder;
        public bool BillModified
        {
            get
            {
                return _BillModified;
            }
            set
            {
                _BillModified = value;
            }
        }
        /// <summary>
        /// Set by head and grid change handlers and by appended rows. Cleared after each successful
        /// save, load or close. LoadBillFromBtn reads it to ask before discarding edits.
        /// </summary>
        protected bool _BillModified = false;
        protected bool _BillRedWord = false;
        /// <summary>
        /// Sent with every save under the key "checkclientnumber". Nothing in this class changes it
        /// from 0.
        /// </summary>
        protected int checkclientnumber = 0;
        /// <summary>
        /// This column's grid summary is used both as the bill's "total" on save and as this bill's
        /// amount in the accumulated balance.
        /// </summary>
        protected string _BillIndexTotalFieldName = "total";//单据合计列
        protected bool _AllowSaveWhenRecode = true; //当新单编号与已存在的编号重复时，允许直接保存，服务器端自动替换新编号。
        /// <summary>
        /// Reads every setting from the server context first, because the later steps depend on
        /// them. The order is: head controls, grid columns (only if InfoGridField exists), menus
        /// with the balance setup, the InitializeSelf hook, and finally SetBillState. Overrides of
        /// these virtual calls run before the body of a derived constructor.
        /// </summary>
        public MoneyBillBase(MoneyBillForm InBillForm, MoneyBillServiceProxy InBillService){
            _BillForm = InBillForm;
            _BillService = InBillService;
            // The form's DataSource must already be a HashObject when this runs; SetBillState
            // below reads the bill from it.
            _BillData = (HashObject)InBillForm.DataSource;

            _VchType = ((GamlContext)_BillForm.ServerContext)["VchType"].ToString();
            _AllowSaveWhenRecode = (bool)((GamlContext)_BillForm.ServerContext)["AllowSaveWhenRecode"];

            // The context value goes through its string form to an int and then to the enum, so it
            // can be stored as text or as a number.
            _VchOpenType = (VchUtils_OperateBill.VchOpenType)System.Convert.ToInt32(((GamlContext)_BillForm.ServerContext)["VchOpenType"].ToString());
            _PassAll = ((GamlContext)_BillForm.ServerContext)["PassAll"].ToString();
            // Only the Show open type makes the bill read-only. SetBillState later turns this into
            // edit state -2.
            _BillReadOnly = _VchOpenType == VchUtils_OperateBill.VchOpenType.Show ? true : false;
            _CreateByOrder = (bool)((GamlContext)_BillForm.ServerContext)["CreateByOrder"];

            this.CreateHead();
            // The grid is configured only when the server provides InfoGridField. Without it the
            // grid keeps its own columns, and no Change handlers are attached.
            if (((GamlContext)_BillForm.ServerContext).VariableExists("InfoGridField"))
            {
                DataGrid CurGrid = _BillForm.GetControl<DataGrid>("Grid");
                IList InfoGridField = (IList)((GamlContext)_BillForm.ServerContext)["InfoGridField"];
                this.CreateGrid(CurGrid, InfoGridField);
            }
            CreateMenu();

            // Derived classes can prepare their own controls here, before SetBillState applies
            // enablement and colours to the whole form.
            InitializeSelf();
            SetBillState(_BillData);
        }
        public virtual void InitializeSelf(){
        }
        #region 界面控件初始化函数
        /// <summary>
        /// Configures each head control named in InfoHeadField through VchUtils.SetFormControl.
        /// </summary>
        public virtual void CreateHead(){
            if ( ! ((GamlContext)_BillForm.ServerContext).VariableExists("InfoHeadField"))
                return;
            IControl CurControl;
            IList InfoHeadFields = (IList)((GamlContext)_BillForm.ServerContext)["InfoHeadField"];
            // Both early returns also skip the hook on the BCtype selector below. A form without
            // head fields therefore never runs OnBCtypeBeforeChange.
            if (InfoHeadFields == null || InfoHeadFields.Count == 0)
                return;
            foreach (IHashObject InfoHeadField in InfoHeadFields){
                CurControl = (IControl)_BillForm.FindControl(InfoHeadField["name"].ToString());
                VchUtils.SetFormControl(CurControl, InfoHeadField);
                // Only selector edits get bDisplayStop set to 0. The null check comes first
                // because FindControl can miss a name from the list.
                if (CurControl != null && CurControl is XWSelectorEdit) {
                    ((SelectorEdit)(CurControl as XWSelectorEdit)).SelectorPageParams["bDisplayStop"] = 0; //机构选择不显示停用的
                }
            }
            (_BillForm.BCtype.Selector as ReportSelector).SetParamsBeforeBegin = new SelectorSetParams(this.OnBCtypeBeforeChange);
        }
        /// <summary>
        /// Every column gets the same Change handler, so a change in any cell marks the bill
        /// modified, and clearing a row's code or name deletes the row.
        /// </summary>
        public virtual void CreateGrid(DataGrid CurGrid, IList lstGridField){
            VchUtils.SetGridColumn(CurGrid, lstGridField, -1);
            foreach (Column col in CurGrid.Columns)
                col.Change += new EventHandler<ColumnChangeEventArgs>(this.OnGridDataFiledChanged);
        }
        /// <summary>
        /// The menu panel hpMenu1 is shown only when InfoMenuField exists and is non-empty.
        /// Otherwise it keeps its default visibility.
        /// </summary>
        public virtual void CreateMenu(){
            if (((GamlContext)_BillForm.ServerContext).VariableExists("InfoMenuField")){
                IList MenuFields = (IList)((GamlContext)_BillForm.ServerContext)["InfoMenuField"];
                if (MenuFields != null && MenuFields.Count > 0){
                    IControl CurControl;
                    foreach (IHashObject MenuField in MenuFields){
                        CurControl = (IControl)_BillForm.FindControl(MenuField["name"].ToString());
                        VchUtils.SetFormControl(CurControl, MenuField);
                    }
                    HPanel CurPanel = (HPanel)_BillForm.FindControl("hpMenu1");
                    CurPanel.IsVisible = true;
                }
            }

            // Runs whether or not menu fields exist, so the accumulated-balance boxes and their
            // recalculation are always set up at this point of construction.
            YSYF_SetBill();
        }
        #endregion
        #region 界面控件事件处理函数
        /// <summary>
        /// 重置单据编号。
        /// </summary>
        public virtual void OnGetVchNumber(object sender, EventArgs e){
            // Asks the service for a fresh number for the current type, date and organisation. The
            // flag ismustnosame = 1 is sent with the request.
            IHashObject Params = new HashObject();
            Params["vchtype"] = _VchType;
            Params["date"] = _BillForm.BillDate.Value;
            Params["bctypeid"] = _BillForm.BCtype.Value;
            Params["ismustnosame"] = 1;
            IHashObject returndata = _BillService.GetVchNumber(Params);
            // A non-zero returndata code shows the server message and leaves the number unchanged.
            if(UIUtils.CheckAlert(returndata.GetValue<int>("returndata") != 0, returndata.GetValue<string>("returnmessage")))
                return;
            (_BillForm.Number).Value = returndata.GetValue<string>("number");
            // The number is written both to the control and to the data controller, so the next
            // SaveData sees it even if the control does not push its value back. isnewnumber "1"
            // goes with it.
            _BillForm.DataController.SetValue("number", returndata.GetValue<string>("number"));
            (_BillForm.IsNewNumber).Value = "1";
            _BillForm.DataController.SetValue("isnewnumber", "1");
        }
        /// <summary>
        /// 机构修改后事件。
        /// </summary>
        public virtual void OnBCtypeChange(object sender, EventArgs e){
        }
        /// <summary>
        /// Runs before the organisation selector opens. With an empty grid it returns true and the
        /// selector opens normally. With rows present it always returns false, and any later
        /// selector opening happens inside the confirm callback, after the rows are cleared.
        /// </summary>
        public virtual bool OnBCtypeBeforeChange(object sender, string PageUrl, bool IsEnterPress) {
            if (_BillForm.Grid.RecordCount > 0) {//当明细记录数＞0时不可修改机构
                // A disabled or read-only organisation field blocks the change without any
                // message.
                if (! (sender as XWSelectorEdit).IsEnabled || ((TextEditBase)(sender as XWSelectorEdit)).IsReadOnly)
                    return false;
                // If the rows cannot be removed because the grid is locked, the user is told why
                // and the change is refused.
                if (UIUtils.CheckAlert(_BillForm.Grid.IsReadOnly || !_BillForm.Grid.IsEnabled, "已有记录，且记录不能删除。不能修改机构。"))
                    return false;
                // The typed text is captured now because the confirm dialog calls back later, when
                // the editor's text may have changed.
                string strCurText = ((EditBase)(sender as XWSelectorEdit)).Text;
                MessageBox.Confirm("单据已有记录，改变机构之前将清除记录，确定将继续，取消则返回。", delegate(bool Result) {
                    if (Result) {
                        _BillForm.Grid.Clear();
                        ReportSelector sel = (ReportSelector)((sender as XWSelectorEdit).Selector as ReportSelector);
                        // SetSelectorParams can veto the lookup. In that case the grid has already
                        // been cleared but no selector appears.
                        if (sel.SetSelectorParams()) {
                            if (IsEnterPress) {
                                ((SelectorEdit)(sender as XWSelectorEdit)).SelectorPageParams["filter"] = strCurText; //首先自动查询并显示第一条。
                                // On Enter, the typed text is used as a filter for a quick query.
                                // If the query finds a match, the selector page is not shown at
                                // all.
                                if (sel.DoQuikQueryInfo(null)) {
                                    sel.ClearChildrenControl();//若显示了则清空子表数据。
                                    return; //转掉下面的ShowSelector()。
                                }
                            }
                            (sender as XWSelectorEdit).ShowSelector();
                        }
                    }
                });
                return false; //不在选择左边传入false，以暂时不让选择器FormShow.
            } else
                return true;
        }
        /// <summary>
        /// 职员修改后事件。
        /// </summary>
        public virtual void OnEtypeChange(object sender, EventArgs e){
            // Marks the bill modified and refreshes _BillData so the current etypeid and dtypeid
            // are read.
            _BillModified = true;
            _BillData = this._BillForm.SaveData();
            // A department that is already filled is never overwritten. The lookup runs only when
            // dtypeid is empty.
            if (! string.IsNullOrEmpty(_BillData.GetValue<string>("dtypeid")))
                return;
            HashObject Params = new HashObject();
            Params["etypeid"] = _BillData.GetValue<string>("etypeid");
            Params["pageparams"] = _BillForm.PageParams;
            // A null or empty result leaves the department blank.
            IHashObject dType = _BillService.QueryBaseInfo_GetDtypeFromEtype(Params);
            if (dType == null || dType.Count == 0)
                return;
            XWSelectorEdit ControlFor = (XWSelectorEdit) _BillForm.FindControl("Dtype");
            // The display name is also written to the data controller under the selector's
            // DisplayField, so it survives the next SaveData.
            if (ControlFor.DisplayField != null)
                ControlFor.Form.DataController.SetValue(ControlFor.DisplayField, dType.GetValue<string>("dfullname"));
            ControlFor.Value = (object) dType.GetValue<string>("dtypeid");
            ControlFor.Text = dType.GetValue<string>("dfullname");
        }
        /// <summary>
        /// 往来单位修改后事件。
        /// </summary>
        public virtual void OnBtypeChange(object sender, EventArgs e) {
            // A new business partner changes the opening balance, so it is fetched again from the
            // server.
            _BillModified = true;
            this.YSYF_GetBtypeYSYFTotal();
        }
        /// <summary>
        /// Loads the second tab's flow records on demand. The first tab, unsaved bills (no vchcode)
        /// and a busy service all return without a request.
        /// </summary>
        public virtual void OnTabPageClick(object sender, EventArgs e) {
            //流水展示
            if (_BillForm.pgBody.SelectedTabIndex == 0) return;
            if (!_BillData.ContainsKey("vchcode")) return;
            if (string.IsNullOrEmpty(_BillData.GetValue<string>("vchcode"))) return;
            if(UIUtils.CheckAlert(_BillService.IsBusy, "系统繁忙，请重试！")) return;
            // The call is asynchronous. GridEx is filled only when the callback runs, and
            // switching tabs again while busy shows the busy alert.
            _BillService.GetBillInfoEx(_BillData.GetValue<int>("vchcode"), false,
                delegate(System.Collections.IList objResult) {
                    _BillForm.GridEx.DataSource = objResult;
                }
            );
        }
        /// <summary>
        /// 累计欠款相关。
        /// </summary>
        protected virtual void YSYF_SetBill() {
            //设置单据是否显示累计欠款相关文本框。
            if (VchUtils_VchSet.CheckVch_YSYFTotal(_VchType) != 0) {
                // Both balance boxes are shown only for bill types where CheckVch_YSYFTotal
                // returns non-zero. For other types the refresh below is never wired.
                _BillForm.YSYFTotal.IsVisible = true;
                _BillForm.LJYSYFTotal.IsVisible = true;
                // Every change to the grid's summary recomputes the accumulated balance, so it
                // follows row edits without a server call.
                _BillForm.Grid.SummaryChanged += delegate(object sender, EventArgs e) {
                    YSYF_RefreshYSYFTotal(); 
                };
            }
        }
        /// <summary>
        /// Builds the query from the form's current controls. Empty organisation or partner becomes
        /// "", and an empty VchCode becomes 0, so the server receives defined values.
        /// </summary>
        protected virtual void YSYF_GetBtypeYSYFTotal(){
            if (VchUtils_VchSet.CheckVch_YSYFTotal(_VchType) != 0){
                IHashObject Params = new HashObject();
                Params["vchtype"] = this._VchType;
                Params["bctypeid"] = _BillForm.BCtype.Value == null || string.IsNullOrEmpty(_BillForm.BCtype.Value.ToString()) ? "" : _BillForm.BCtype.Value;
                Params["btypeid"] = _BillForm.Btype.Value == null || string.IsNullOrEmpty(_BillForm.Btype.Value.ToString()) ? "" : _BillForm.Btype.Value;
                Params["vchcode"] = _BillForm.VchCode.Value == null || string.IsNullOrEmpty(_BillForm.VchCode.Value.ToString()) ? 0 : _BillForm.VchCode.Value;
                YSYF_GetBtypeYSYFTotal(Params);
            }
        }
        /// <summary>
        /// Clears the opening balance first, so a stale figure from a previous partner never stays
        /// when no query is made.
        /// </summary>
        protected virtual void YSYF_GetBtypeYSYFTotal(IHashObject Params){
            (_BillForm.YSYFTotal).Text = "";
            _BillForm.DataController.SetValue(_BillForm.YSYFTotal.DataField, 0);
            // Because && binds tighter than ||, the query runs when the organisation is set
            // together with either btypeid or bctypeid2. The overload above never sets bctypeid2,
            // so from there both organisation and partner must be non-empty.
            if (!string.IsNullOrEmpty(Params.GetValue("bctypeid", "")) && !string.IsNullOrEmpty(Params.GetValue("btypeid", ""))
                || !string.IsNullOrEmpty(Params.GetValue("bctypeid", "")) && !string.IsNullOrEmpty(Params.GetValue("bctypeid2", "")) //单位为空时，组合也不查询。必须是组合同时为空
                )
                _BillService.QueryBtypeYSYFTotal(Params, delegate(IHashObject objReturn) {
                    (_BillForm.YSYFTotal).Text = objReturn.GetValue("ysyftotal", (decimal)0).toString();
                    // The callback stores the server figure both as text and in the data
                    // controller, then recomputes the totals with it.
                    _BillForm.DataController.SetValue(_BillForm.YSYFTotal.DataField, objReturn.GetValue("ysyftotal", (decimal)0));
                    YSYF_RefreshYSYFTotal();
                });
            else
                YSYF_RefreshYSYFTotal();
        }
        /// <summary>
        /// Returns this bill's amount: the summary of the index total column, with null treated as
        /// 0, rounded with AppUtils.Pub_Total.
        /// </summary>
        protected virtual decimal YSYF_GetBillYSYFTotal() {
            decimal total = (_BillForm.Grid.Columns[this._BillIndexTotalFieldName].SummaryValue ?? 0);
            return NumberUtils.Round(total, AppUtils.Pub_Total);
        }
        /// <summary>
        /// Combines the opening balance shown in YSYFTotal with this bill's grid total and writes
        /// all three boxes and two data fields.
        /// </summary>
        protected virtual void YSYF_RefreshYSYFTotal() {
            decimal bylsytotal = YSYF_GetBillYSYFTotal();
            // The opening balance is read back from the text box, not from the data controller, so
            // it is whatever the last query or refresh displayed.
            decimal ysyftotal = string.IsNullOrEmpty(_BillForm.YSYFTotal.Text) ? 0 : NumberUtils.Round(Convert.ToDecimal(_BillForm.YSYFTotal.Text), AppUtils.Pub_Total);
            decimal ljysyftotal = 0;
            // A positive setting adds the bill to the balance, any other value subtracts it.
            // Example: opening 500 and bill 120 give 620 when positive and 380 otherwise.
            ljysyftotal = VchUtils_VchSet.CheckVch_YSYFTotal(this._VchType) > 0 ? ysyftotal + bylsytotal : ysyftotal - bylsytotal;
            ljysyftotal = NumberUtils.Round(ljysyftotal, AppUtils.Pub_Total);
            (_BillForm.YSYFTotal).Text = ysyftotal.toString();//期初应收、应付
            (_BillForm.BYSYFTotal).Text = bylsytotal.toString();//本单总计
            (_BillForm.LJYSYFTotal).Text = ljysyftotal.toString();//总计
            // The bill total and the accumulated figure are stored in the data controller so they
            // are saved and printed with the bill.
            _BillForm.DataController.SetValue(_BillForm.BYSYFTotal.DataField, bylsytotal);
            _BillForm.DataController.SetValue(_BillForm.LJYSYFTotal.DataField, ljysyftotal);
        }
        /// <summary>
        /// 网格单元格绘制事件。
        /// </summary>
        public virtual void OnCellRendering(object sender, DataGridCellRenderingEventArgs e){
            // All cells take their colour from the bill's red-word flag, so a red-word bill shows
            // its whole grid in red.
            e.TextColor = _BillRedWord ? "red" : "black";
            if (string.IsNullOrEmpty(e.Column.DataField))
                return;
            if (e.RowData == null)
                return;
            DataGrid CurGrid = sender as DataGrid;
            if (CurGrid.IsReadOnly || !CurGrid.IsEnabled){
                if (_BillRedWord)
                    e.TextColor = "red";
            }
        }
        /// <summary>
        /// 网格内容改变事件。
        /// </summary>
        public virtual void OnGridDataFiledChanged(object sender, ColumnChangeEventArgs e) {
            // Any change in a grid cell marks the bill modified.
            _BillModified = true;
            Column Col = sender as Column;
            string DataField = Col.DataField.ToLower();
            DataGrid CurGrid = Col.OwningGrid;
            if (Col.DataField == "usercode" || Col.DataField == "fullname") {
                // A row is deleted only when its code or name is cleared from a non-empty value
                // and the row already holds an item (non-empty typeid). Clearing a blank row
                // leaves it as it is.
                if ((e.Value == null || string.IsNullOrEmpty(e.Value.ToString())) && e.OldValue != null && !string.IsNullOrEmpty(e.OldValue.ToString()) 
                    &&  !string.IsNullOrEmpty((e.RowData as IHashObject).GetValue<string>("typeid"))
                    ){
                    //删除记录。
                    CurGrid.DeleteRow(e.RowIndex);
                    // Refocusing is queued on the dispatcher so it runs after the deletion and the
                    // grid's own change handling have finished.
                    CurGrid.Dispatcher.BeginInvoke(delegate() {
                        CurGrid.FocusSelectedRowColumn(Col.DataField);
                    });
                }
            }
        }
        /// <summary>
        /// 选择改变事件。
        /// </summary>
        public virtual void OnGridSelectionChanged(object sender,EventArgs e){
            // Only marks the bill modified; the newly selected row is not used.
            _BillModified = true;
        }
        /// <summary>
        /// 开始编辑事件。
        /// </summary>
        public virtual void OnGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e){
            // On a locked grid nothing is cancelled here; the grid's own read-only state applies.
            XWGrid CurGrid = sender as XWGrid;
            if (CurGrid.IsReadOnly || !CurGrid.IsEnabled)
                return;
            // The code and name columns are always editable, because they select the item. Other
            // columns are blocked until the row has a typeid, and columns without a caption are
            // never editable.
            if (e.Column.DataField != "usercode" && e.Column.DataField != "fullname"){
                IHashObject RowData = (HashObject)e.RowData;
                if (RowData == null || !RowData.ContainsKey("typeid"))
                    e.Cancel = true;
                if (string.IsNullOrEmpty(e.Column.Caption))
                    e.Cancel = true;
            }
        }
        #endregion
        #region 界面网格栏位的选择器相关的事件处理函数
        /// <summary>
        /// Prepares the grid item selector. It refuses to open until an organisation is chosen,
        /// because the organisation becomes the parentcontrolid filter.
        /// </summary>
        public virtual bool GridSelector_SetParams(IHashObject Params){
            Params["vchtype"] = _VchType;
            XWSelectorEdit SelectorEditFor = _BillForm.FindControl<XWSelectorEdit>("BCtype");
            if (SelectorEditFor.Value == null || string.IsNullOrEmpty(SelectorEditFor.Value.ToString())) {
                string lableName = VchUtils_BillCheck.GetControlLabel(SelectorEditFor.Label);
                // When nomessage is true the alert is suppressed, but focus still moves to the
                // organisation field and false is still returned.
                UIUtils.CheckAlert(!Params.GetValue<bool>("nomessage"), string.Format("请先选择“{0}”后继续！", lableName));
                SelectorEditFor.Focus(true);
                return false;
            }
            // isaddnew = 1 is sent together with the organisation filter on every successful call.
            Params["parentcontrolid"] = SelectorEditFor.Value.ToString();
            Params["isaddnew"] = 1;
            return true;
        }
        /// <summary>
        /// Receives the ids picked in the selector. An empty selection does nothing. Otherwise the
        /// matching records are fetched with the current organisation and page parameters.
        /// </summary>
        public virtual void GridSelector_ReturnSel(object sender, string strTypeIds){
            if (string.IsNullOrEmpty(strTypeIds))
                return;
            XWSelectorEdit OwningEdit = (XWSelectorEdit)sender;
            IHashObject SelectorParams = OwningEdit.SelectorPageParams;
            HashObject Params = new HashObject();
            Params["vchtype"] = _VchType;
            Params["bctypeid"] = _BillForm.BCtype.Value.ToString();
            Params["types"] = strTypeIds;
            Params["searchtype"] = "";
            Params["filter"] = "";
            Params["pageparams"] = _BillForm.PageParams;
            // The query is asynchronous. Rows are appended to the selector's owning grid only when
            // the callback runs.
            _BillService.QueryGridBaseInfo(Params, delegate(IList result){
                RowData_ReturnLst(OwningEdit.Selector.OwningGrid, result);
            });
        }
        /// <summary>
        /// Gives a new row one key for each grid column that has a data field, set to null, so
        /// every column has a value. Keys already present are left unchanged.
        /// </summary>
        public virtual void RowData_Init(DataGrid CurGrid, IHashObject RowData){
            foreach (Column Col in CurGrid.Columns){
                if (!string.IsNullOrEmpty(Col.DataField) && !RowData.ContainsKey(Col.DataField)){
                    string defaultValue;
                    switch (Col.DataField){
                        default:
                            defaultValue = null;
                            break;
                    }
                    RowData.Add(Col.DataField, defaultValue);
                }
            }
            // typeid is always present, even without a typeid column, so RowData_FillField can
            // copy the item id.
            RowData["typeid"] = null;
        }
        /// <summary>
        /// Copies one field from a query result into the row. Fields missing from the result keep
        /// the value set by RowData_Init.
        /// </summary>
        public virtual void RowData_FillField(DataGrid CurGrid, string DataField, IHashObject RowData, IHashObject ResultRowData){
            if (ResultRowData.ContainsKey(DataField))
                RowData[DataField] = ResultRowData[DataField];
        }
        /// <summary>
        /// Appends one grid row per result record. A null list does nothing, and an empty list
        /// appends nothing and changes no selection.
        /// </summary>
        public virtual void RowData_ReturnLst(XWGrid SenderGrid, IList ResultData){
            if (ResultData == null)
                return;//允许有多个数据记录
            IHashObject AppendRowData;
            XWGrid CurGrid = SenderGrid;
            int iFirstRowIndex = -1;
            foreach (IHashObject RowResult in ResultData){
                AppendRowData = new HashObject();
                this.RowData_Init(CurGrid, AppendRowData);
                // The keys are copied to an array first, so writing values inside the loop does
                // not change the collection being enumerated. Only column fields and typeid are
                // copied; any other result fields are dropped.
                string[] keys = new string[AppendRowData.Keys.Count];
                AppendRowData.Keys.CopyTo(keys, 0);
                foreach (string key in keys)
                    RowData_FillField(CurGrid, key, AppendRowData, RowResult);
                // Each append is preceded by CheckCanAppend, so the grid's own append rule runs
                // once per record.
                CurGrid.CheckCanAppend();
                CurGrid.AppendRowData(AppendRowData);
                // Records the index of the first appended row. Example: with 3 existing rows, the
                // first append makes RecordCount 4, so index 3 is kept.
                if (iFirstRowIndex < 0) iFirstRowIndex = CurGrid.RecordCount - 1;
                _BillModified = true;
            }
            //选中第一行
            if (iFirstRowIndex >= 0) {
                // After a batch, the first new row is selected so the user can go on from it.
                CurGrid.SelectedRowIndex = iFirstRowIndex;
                //焦点投影到第一行的 数量 或 金额。
                if (CurGrid.FindColumn("total") != null)
                    CurGrid.Columns["total"].Focus();
                // When both columns exist, jtotal is focused last and ends up with the focus.
                if (CurGrid.FindColumn("jtotal") != null)
                    CurGrid.Columns["jtotal"].Focus();
            }
        }
        #endregion
        #region 过账、单据状态改变等后续动作相关函数
        /// <summary>
        /// Sends a message about the bill, using the form title, the inputnoname field of the last
        /// data copy and the current number.
        /// </summary>
        public virtual void OnVchSendMessage(){
            HashObject Params = new HashObject();
            Params.Add("vchname", _BillForm.BillTitle.Text);
            Params.Add("inputnoname", _BillData.GetValue<string>("inputnoname"));
            Params.Add("number", _BillForm.Number.Value.ToString());
            VchUtils.VchSendMessage(_BillForm, Params);
        }
        public virtual void OnShowAccountSubject(){
            // Shows a fixed text when the bill has no accountsubject, so the dialog always has
            // content.
            string strAccountSubject = _BillData.GetValue<string>("accountsubject");
            if (string.IsNullOrEmpty(strAccountSubject))
                strAccountSubject = "无科目详情！";
            ShowAccountSubjectAction action = new ShowAccountSubjectAction();
            action.PageParams["accountsubject"] = strAccountSubject;
            action.ExecuteModal();
        }
        public virtual void LoadBill(){
        }
        /// <summary>
        /// Replaces the form with a bill the server picks from the current vchcode and LoadTag.
        /// Unsaved edits are discarded only after the user confirms.
        /// </summary>
        public virtual void LoadBillFromBtn(int LoadTag){
            if (_BillModified)
                if (!UIUtils.Confirm(string.Format("当前【{0}】已改变，确定将放弃修改！", _BillForm.Title)))
                    return;
            IHashObject Params = new HashObject();
            _BillData = _BillForm.SaveData();
            Params["vchtype"] = _BillData["vchtype"];
            Params["vchcode"] = _BillData.GetValue<int>("vchcode");
            // Edit mode sends draft 1; every other open type sends 2.
            Params["draft"] = (_VchOpenType == VchUtils_OperateBill.VchOpenType.Edit ? 1 : 2);
            Params["loadtag"] = LoadTag;
            Params["pageparams"] = _BillForm.PageParams;
            IHashObject returndata = _BillService.LoadBillFromBtn(Params);
            // On failure the message is shown and the form keeps its current bill and modified
            // flag.
            if(UIUtils.CheckAlert(returndata.GetValue<int>("returndata") != 0, returndata.GetValue<string>("returnmessage")))
                return;
            // The returned bill becomes the data source, the state is reapplied and the modified
            // flag is cleared, so the new bill starts clean.
            _BillData = returndata.GetValue<IHashObject>("bill");
            _BillForm.DataSource = _BillData;
            SetBillState(_BillData);
            _BillModified = false;
            if (_BillForm.pgBody.SelectedTabIndex != 0) {//换单后直接回到单据页
                _BillForm.pgBody.SelectedTabIndex = 0;
            }
        }
        /// <summary>
        /// Supplies print master data from a fresh form copy, adding business-partner details when
        /// a partner is set.
        /// </summary>
        public virtual void doGetReportMasterData(object sender, ReportGetMasterDataEventArgs e){
            IHashObject data = _BillForm.SaveData();
            string currVchCode = "0";
            //为应对单据决补，取到当前显示的实际单据号码
            string btypeid = data.GetValue<string>("btypeid", "");
            string vipcardid = data.GetValue<string>("vipcardid", "0");//获取会员卡编号
            if (data.ContainsKey("lastVchCode"))
                currVchCode = data.GetValue<string>("lastVchCode", "0");
            else
                currVchCode = data.GetValue<string>("vchcode", "0");
            IList items = data.GetValue<IList>("storemoneycardpaylist");
            IHashObject btypeInfo = new HashObject();
            IHashObject masterInfo = new HashObject();
            IHashObject masterInfoField = new HashObject();
            // With no partner, no master fields are added and only the form data is printed.
            if (btypeid != "")
            {
                btypeInfo = _BillService.QueryBtypeInfo(btypeid, _VchType);
                if (btypeInfo != null)
                {
                    // Each AddMasterField pairs a printed label with a key that is filled in
                    // masterInfoField below.
                    e.AddMasterField("往来单位编号：", "usercode", true);
                    e.AddMasterField("往来单位电话：", "tel", true);
                    e.AddMasterField("往来单位地址：", "address", true);
                    e.AddMasterField("往来单位备注：", "comment", true);
                    e.AddMasterField("信用额度：", "arwarnup", true);
                    e.AddMasterField("联系人1：", "tela", true);
                    e.AddMasterField("联系人2：", "telb", true);
                    e.AddMasterField("联系人3：", "telc", true);
                    masterInfoField["usercode"] = btypeInfo.GetValue<string>("usercode");
                    masterInfoField["tel"] = btypeInfo.GetValue<string>("tel1");
                    masterInfoField["arwarnup"] = btypeInfo.GetValue<string>("arwarnup");
                    masterInfoField["address"] = btypeInfo.GetValue<string>("address");
                    masterInfoField["comment"] = btypeInfo.GetValue<string>("comment");
                    // Each contact line joins a person and a phone with a space, for example "Li
                    // 123".
                    masterInfoField["tela"] = btypeInfo.GetValue<string>("person") + " " + btypeInfo.GetValue<string>("tel2");
                    masterInfoField["telb"] = btypeInfo.GetValue<string>("personb") + " " + btypeInfo.GetValue<string>("telb");
                    masterInfoField["telc"] = btypeInfo.GetValue<string>("personc") + " " + btypeInfo.GetValue<string>("telc");
                    // The partner fields are merged into the form copy, so the print data holds
                    // both the bill and partner values.
                    masterInfoField.CopyTo(data);
                }
            }
            // masterInfo is created above and is never null, so e.Data always receives the form
            // copy.
            if (masterInfo != null || btypeInfo != null)
            {
                e.Data = data;
            }
        }
        /// <summary>
        /// 保存单据的核心函数。
        /// </summary>
        /// <param name="strTag"></param>
        public virtual void SaveBill(string strTag){
            //检查，整理，并通讯过账。
            this._BillData = this._BillForm.SaveData();
            // Page parameters go with the bill, so the server knows the page context.
            _BillData["pageparams"] = _BillForm.PageParams;
            // PassAll is taken from the page parameters and defaults to 0 when absent or null.
            // This can differ from the _PassAll field read from the server context.
            _BillData["PassAll"] = _BillForm.PageParams.ContainsKey("PassAll") && _BillForm.PageParams["PassAll"] != null ? _BillForm.PageParams["PassAll"] : 0;
            _BillData["savetag"] = strTag;
            _BillData["checkclientnumber"] = checkclientnumber;
            //单据索引金额
            try {
                // The bill's index total is the grid column summary, with 0 when there is none.
                _BillData["total"] = _BillForm.Grid.Columns[this._BillIndexTotalFieldName].SummaryValue ?? 0;
                // Checks run head first, then details. The first failing check throws, and its
                // message stops the save.
                SaveCheckBillIndex();//检查常用
                SaveCheckBillDetail();//检查明细
            } catch (Exception e) {
                // An exception with an empty message aborts the save without any alert.
                if(!string.IsNullOrEmpty(e.Message))
                    UIUtils.CheckAlert(true, e.Message);
                return;
            }
            // The service disables the form while the request runs; SavedResult is called with the
            // server's reply.
            _BillService.AutoDisableOwningForm = true;
            _BillService.SaveBill(_BillData, SavedResult);//由过帐函数负责Lock和Unlock。
        }
        /// <summary>
        /// Each failed check focuses the control concerned and throws again with only the message,
        /// which SaveBill then shows.
        /// </summary>
        public virtual void SaveCheckBillIndex(){
            try{
                VchUtils_BillCheck.CheckDate(_BillData);
            }catch(Exception e){
                _BillForm.BillDate.Focus(true);
                throw new Exception(e.Message);
            }
            try{
                VchUtils_BillCheck.CheckNumber(_BillData);
            }catch(Exception e){
                _BillForm.Number.Focus(true);
                throw new Exception(e.Message);
            }
            // Without an InfoHeadField list, only the date and number are checked.
            if(!((GamlContext)_BillForm.ServerContext).VariableExists("InfoHeadField")) 
                return;
            IList infoHeadFields = (IList)((GamlContext)_BillForm.ServerContext)["InfoHeadField"];
            if(infoHeadFields == null) 
                return;
            foreach (IHashObject infoHeadField in infoHeadFields){
                try{
                    VchUtils_BillCheck.CheckInfoHeadField(_BillData, infoHeadField);
                } catch(Exception e){
                    // Focus moves to the field's control only when it is an enabled EditBase. The
                    // error is thrown in every case.
                    Object ControlFor = _BillForm.FindControl(infoHeadField.GetValue<string>("name"));
                    if(ControlFor != null && ControlFor is EditBase && ((ControlFor as EditBase)).IsEnabled){
                        (ControlFor as EditBase).Focus(true);
                    }
                    throw new Exception(e.Message);
                }
            }
        }
        /// <summary>
        /// A bill with no detail rows cannot be saved. Each row is then checked in order, and the
        /// first bad row stops the save.
        /// </summary>
        public virtual void SaveCheckBillDetail(){
            IList BillDetail = (IList)_BillData["details"];
            if (BillDetail == null || BillDetail.Count == 0)
                throw new Exception("没有明细记录！");
            foreach (IHashObject ItemData in BillDetail)
                SaveCheckBillDetailRow(ItemData);
        }
        public virtual void SaveCheckBillDetailRow(IHashObject RowData){
            decimal total = RowData.GetValue<decimal>("total");
            int rowIndex;
            // Row numbers shown to the user start at 1: a __rowIndex of 2 gives row 3.
            if (total == 0) {
                rowIndex = RowData.GetValue<int>("__rowIndex") + 1;
                throw new Exception(string.Format("第{0}行，没有发生额，请确定后继续！", rowIndex));
            }
            // Only a total of exactly 0 or above 10000000000 is rejected here; negative totals
            // pass this check.
            if (total > 10000000000) {
                rowIndex = RowData.GetValue<int>("__rowIndex") + 1;
                throw new Exception(string.Format("第{0}行，当前单据单行金额应该<=10000000000！", rowIndex));
            }
        }
        /// <summary>
        /// 过账结果的处理。
        /// </summary>
        /// <param name="objResult"></param>
        public virtual void SavedResult(IHashObject objResult){
            // The reply type decides the next step. Replies of any other type are ignored with no
            // message.
            string strErrMsg = "", strSaveTag = "";
            if (objResult["type"].ToString() == "ok"){
                strSaveTag = objResult["savetag"].ToString();
                if (strSaveTag == "1"){
                    _BillForm.labBillState.Text = "已过账";
                }
                // In batch mode the form closes at once without printing or a success message.
                // Only a posted save (savetag "1") increases the counter.
                if (_PassAll == "1"){
                    if (objResult["type"].ToString() == "ok" && strSaveTag == "1")
                        AppUtils.PassOkNum++;
                    _BillModified = false;
                    _BillForm.Close();
                } else {
                    PrintAfterSave(objResult);
                    // For vch types 66, 4 and 253, when the print for this save type is on and
                    // printing is allowed, the success message is skipped. The bill is not
                    // reloaded in that case.
                    if((_VchType == "66" || _VchType == "4" || _VchType == "253")
                        && ((objResult.GetValue<string>("savetag","0") == "1" && System.Convert.ToBoolean(_BillForm.ServerContext["ConPrintAfterSave"]))
                        || (objResult.GetValue<string>("savetag","0") == "0" && System.Convert.ToBoolean(_BillForm.ServerContext["AllowPrintAfterSaveDraft"])))
                        && System.Convert.ToBoolean(_BillForm.ServerContext["CanPrint"])
                         ) {
                        return;//打印时不显示保存或过账提示框
                    }
                    AfterSavedResult(strErrMsg, strSaveTag, objResult);
                }
            } else if (objResult["type"].ToString() == "error" || objResult["type"].ToString() == "hint") {
                // Errors and hints are shown and the form stays as it is, so the user can correct
                // the bill and save again.
                UIUtils.CheckAlert(true, objResult["message"].ToString());
            } else if (objResult["type"].ToString() == "billconfirm") {//单据日期跨期提示
                // The confirm, recode and cost-price branches may resend the same _BillData to the
                // service with an added flag, and the reply comes back to this method.
                BillConfirm(_BillData, objResult);
            } else if (objResult["type"].ToString() == "recode") {//重新获取编号提示
                Recode(objResult);
            } else if (objResult["type"].ToString() == "inputcostprice") {//负库存成本单价输入
                // The cost-price prompt is handled by doGridCostPriceInput.
                doGridCostPriceInput(_BillData, objResult);
            } else if (objResult["type"].ToString() == "auditingconfirm" || objResult["type"].ToString() == "haveauditingconfirm") {//提交审核。
                // Both audit reply types go to AuditConfirm, which decides by the reply type.
                AuditConfirm(_BillData, objResult);
            }
        }
        /// <summary>
        /// 保存单据之后的后续动作需要客户端单据界面支持并区别操作，故抽象于下面。
        /// 根据保存方式、操作方式等区分。
        /// </summary>
        public void AfterSavedResult(string strErrMsg, string strSaveTag, IHashObject objResult) {
            // The strErrMsg value passed in is always replaced: savetag "1" shows the posted
            // message, anything else shows the draft message.
            strErrMsg = strSaveTag == "1" ? "单据过账成功！" : "单据保存草稿成功！";
            // A posted bill opened for editing closes after the message.
            if (strSaveTag == "1" && _VchOpenType == VchUtils_OperateBill.VchOpenType.Edit) {
                MessageBox.Show(strErrMsg, delegate() {
                    _BillModified = false;
                    _BillForm.Close();
                });
            } else {
                MessageBox.Show(strErrMsg, delegate() {
                    // Otherwise an edited bill that already has a vchcode closes. A new bill is
                    // replaced by the server's returned bill, so the form is ready for the next
                    // entry.
                    if (_VchOpenType == VchUtils_OperateBill.VchOpenType.Edit && _BillData.GetValue<int>("vchcode") > 0) {
                        _BillModified = false;
                        _BillForm.Close();
                    } else {
                        // The returned bill must be in objResult["bill"]; it becomes both
                        // _BillData and the form's data source.
                        _BillData = (IHashObject)objResult["bill"];
                        _BillForm.DataSource = _BillData;
                        SetBillState(_BillData);
                        AfterSavedResultEx();
                        // For these two types the hidden hdOpid field is cleared, if the form has
                        // one, before the next bill is entered.
                        if (_VchType == "4" || _VchType == "66") {//pos销售单/POS零售退货单
                            HiddenField hdOpid = _BillForm.FindControl<HiddenField>("hdOpid");
                            if (hdOpid != null) hdOpid.Value = null;
                        }
                        _BillModified = false;
                        // The modified flag is cleared before closing, so the close is not blocked
                        // by unsaved edits.
                        if (_CreateByOrder) _BillForm.Close();
                    }
                });
            }
        }
        /// <summary>
        /// Runs after a saved bill has been reloaded into the form, before the modified flag is
        /// cleared.
        /// </summary>
        protected virtual void AfterSavedResultEx() {
        }
        /// <summary>
        /// Prints after posting when ConPrintAfterSave is on, and after a draft save when
        /// AllowPrintAfterSaveDraft is on. Both also need CanPrint.
        /// </summary>
        protected virtual void PrintAfterSave(IHashObject Params) {
            if (Params.GetValue<string>("savetag", "0") == "1") {//仅过账后才打印。
                if (System.Convert.ToBoolean(_BillForm.ServerContext["ConPrintAfterSave"]) && System.Convert.ToBoolean(_BillForm.ServerContext["CanPrint"])) {
                    // QuickPrint prints directly. Otherwise the hidden print button is clicked.
                    if ((bool)_BillForm.ServerContext["QuickPrint"]) {
                        _BillForm.PrintObject.PrintDirectly();  //快速打印
                    } else {
                        // If PrintOnExecuteForReport is on, it is switched off only for this click
                        // and then set back to true.
                        if (ClientSettings.PrintOnExecuteForReport) {
                            ClientSettings.PrintOnExecuteForReport = false;
                            _BillForm.btnPrintHidden.DoClick();
                            ClientSettings.PrintOnExecuteForReport = true;
                        } else {
                            _BillForm.btnPrintHidden.DoClick();
                        }
                    }
                }
            }
            if (Params.GetValue<string>("savetag", "0") == "0") {//仅保存草稿才打印。
                if (System.Convert.ToBoolean(_BillForm.ServerContext["AllowPrintAfterSaveDraft"]) && System.Convert.ToBoolean(_BillForm.ServerContext["CanPrint"])) {
                    if ((bool)_BillForm.ServerContext["QuickPrint"]) {
                        _BillForm.PrintObject.PrintDirectly();  //快速打印
                    } else {
                        if (ClientSettings.PrintOnExecuteForReport) {
                            ClientSettings.PrintOnExecuteForReport = false;
                            _BillForm.btnPrintHidden.DoClick();
                            ClientSettings.PrintOnExecuteForReport = true;
                        } else {
                            _BillForm.btnPrintHidden.DoClick();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Prompts for a cost price and sets it on every quantity record of every detail row, then
        /// resends the bill. Invalid input asks again, by calling itself, only if the user
        /// confirms; declining stops the save.
        /// </summary>
        protected virtual void doGridCostPriceInput(IHashObject data, IHashObject info){
            MessageBox.Prompt(info.GetValue<string>("message"), "", delegate(string intReturnValue){
                // An empty answer counts as no input and goes through the retry confirmation.
                if (intReturnValue == ""){
                    if (UIUtils.Confirm("您没有输入任何内容或内容为空格，请确认后重试！\n")) {
                        doGridCostPriceInput(data, info);
                    }
                } else {
                    decimal price;
                    // Text that is not a decimal and negative prices both go through a retry
                    // confirmation instead of being sent.
                    if(!decimal.TryParse(intReturnValue, out price)){
                        if (UIUtils.Confirm("您输入的不是数字，请确认后重试！\n")){
                            doGridCostPriceInput(data, info);
                        }
                    }else if(price < 0){
                        if (UIUtils.Confirm("您输入的成本数据不能小于 0，请确认后重试！\n")){
                            doGridCostPriceInput(data, info);
                        }
                    } else {
                        // A price of 0 needs an explicit confirmation; declining leaves the bill
                        // unsaved.
                        if(price == 0 && !UIUtils.Confirm("您输入的成本数据是 0，是否继续过账？\n"))
                            return;
                        IList details = (IList)data["details"];
                        HashObject row;
                        foreach (object item in details){//必须重新赋值，重新赋值无Change事件，不会执行单据合计重算等问题
                            row = (HashObject)item;
                            // Rows without a typeid are skipped, so blank rows get no cost values.
                            if(string.IsNullOrEmpty((string)row["typeid"]))
                                continue;
                            // With price 0 each item row also gets costmode 4.
                            if (price == 0)
                            {
                                row["costmode"] = 4;//服务端封装方式
                            }
                            foreach (object item2 in (IList)row["_detailQty"]){
                                HashObject row2 = (HashObject)item2;
                                row2["costprice"] = price;
                                // Example: price 2.5 and qty 4 give a costtotal of 10 for that
                                // quantity record.
                                row2["costtotal"] = price * row2.GetValue<decimal>("qty");
                            }
                        }
                        //16进4订购单
                        if(data.GetValue<string>("_VchType") == "24"){
                            // Type "24" also carries details2, which gets the same cost assignment
                            // as details.
                            IList details2 = (IList)data["details2"];
                            foreach (object item in details2){
                                row = (HashObject)item;
                                if(string.IsNullOrEmpty((string)row["typeid"]))
                                    continue;
                                if (price == 0){
                                    row["costmode"] = 4;
                                }
                                foreach (object item2 in (IList)row["_detailQty"]){
                                    HashObject row2 = (HashObject)item2;
                                    row2["costprice"] = price;
                                    row2["costtotal"] = price * row2.GetValue<decimal>("qty");
                                }
                            }
                        }
                        // The changed bill is resent. Its reply returns to SavedResult, which can
                        // ask again if the server still needs input.
                        _BillData["pageparams"] = _BillForm.PageParams;
                        _BillService.SaveBill(_BillData, SavedResult);
                    }
                }
            });
        }
        /// <summary>
        /// Builds a continue-or-cancel prompt from the server message. The wording depends on
        /// savetag, where "0" means saving a draft and anything else means posting.
        /// </summary>
        protected virtual void BillConfirm(IHashObject  data, IHashObject result){
            string MessageTemplate = "\n请问是否继续{0}，[ 取消] 则退到单据编辑。\n";
            //区分保存还是过账
            result["message"] = result.GetValue<string>("message","") + string.Format(MessageTemplate, data.GetValue<string>("savetag", "0") == "0" ? "保存？\n"+"\n[ 确定] 则保存" : "过账？\n\n[ 确定] 则继续过账");
            // The dialog is asynchronous; the answer is handled in the callback.
            MessageBox.Confirm(result.GetValue<string>("message",""), delegate(bool ifConfirm) {
                if (ifConfirm){//boconfirm为true表示选择继续过账
                    // On confirm, the server's checkindex is stored and the bill is sent again, so
                    // this check is not repeated.
                    _BillData["checkindex"] = result.GetValue<int>("checkindex");
                    _BillData["pageparams"] = _BillForm.PageParams;
                    _BillService.SaveBill(_BillData, SavedResult);
                } else {//为-1，退单。
                    // On cancel, checkindex -1 is stored and nothing is sent, so the form stays
                    // open for editing.
                    _BillData["checkindex"] = -1;
                }
            });
        }
        /// <summary>
        /// Handles a number clash reported by the server. Depending on _AllowSaveWhenRecode, the
        /// user may keep the number, or gets a new one.
        /// </summary>
        protected virtual void Recode(IHashObject result){
            if (_AllowSaveWhenRecode) {
                string returnmessage = result.GetValue<string>("message","");
                int savetage = result.GetValue<int>("savetag", 0);
                string savetagname = "过账";
                savetagname = savetage == 0 ? "保存" : savetagname;
                // When the stored edit state has absolute value 4, the message says a new number
                // is fetched automatically on cancel, and the cancel branch below does fetch one.
                if (Math.Abs(_BillEditState) == 4)
                    returnmessage = returnmessage + "，是否继续" + savetagname + "？取消将自动取得一个最新的单据编号";
                else
                    returnmessage = returnmessage + "，是否继续" + savetagname + "？您可以点击单据编号输入框旁边的按钮获取一个新的编号";
                result["message"] = returnmessage;
                string messagecontent = result.GetValue<string>("message", "");
                // Confirm sets checknumber 1 and resends; cancel sets checknumber 0 and sends
                // nothing.
                MessageBox.Confirm(messagecontent, delegate(bool ifConfirm) {
                    if(ifConfirm){
                        _BillData["checknumber"] = 1;
                        _BillData["pageparams"] = _BillForm.PageParams;
                        _BillService.SaveBill(_BillData, SavedResult);
                    } else{
                        _BillData["checknumber"] = 0;
                        if(Math.Abs(_BillEditState) == 4)
                            OnGetVchNumber(null,null);
                    }
                });
            } else {
                // When keeping a clashing number is not allowed, the message only tells the user,
                // and closing it always fetches a fresh number. The user must then save again.
                string returnmessage = result.GetValue<string>("message","");
                int savetage = result.GetValue<int>("savetag", 0);
                string savetagname = "过账";
                savetagname = savetage == 0 ? "保存" : savetagname;
                returnmessage = returnmessage + "，不允许" + savetagname + "！\n点击确定后系统将自动为您获取一个新的编号，然后请重新" + savetagname + "。";
                result["message"] = returnmessage;
                string messagecontent = result.GetValue<string>("message","");
                MessageBox.Show(messagecontent, delegate() {
                    _BillData["checknumber"] = 0;
                    OnGetVchNumber(null, null);
                });
            }
        }
        /// <summary>
        /// Handles audit replies. An already-audited reply only shows its message. A submit
        /// question is answered with a blocking confirm, and the answer is sent to BillAuditing.
        /// </summary>
        private void AuditConfirm(IHashObject data, IHashObject result) {
            if (result.GetValue<string>("type")=="haveauditingconfirm") {
                string checkContent = result.GetValue<string>("message");
                MessageBox.Show(checkContent, delegate() {
                    // After the message, the form closes only in batch mode; otherwise it stays
                    // open.
                    if (_PassAll == "1") {
                        _BillModified = false;
                        _BillForm.Close();
                    }
                });
            } else {
                // The answer chooses between submitting for audit (true) and keeping a draft
                // (false). Both go to the service.
                bool ifConfirm = UIUtils.Confirm(result.GetValue<string>("message"));
                data["pageparams"] = _BillForm.PageParams;
                // The vchcode and billindextype come from the server reply, not from _BillData.
                _BillService.BillAuditing(data, ifConfirm, result.GetValue<int>("billindextype"), System.Convert.ToInt32(result.GetValue<int>("vchcode")), delegate() {
                    string strCaption = "";
                    if(ifConfirm)
                        strCaption = "单据已经提交审核！    \n";
                    else
                        strCaption = "单据保存草稿成功！    \n";
                    if (_PassAll != "1") {
                        UIUtils.CheckAlert(true, strCaption);
                    }
                    // Batch mode or Edit mode closes the form. Otherwise the returned bill is
                    // loaded as with a normal save, and bills created from an order close
                    // afterwards.
                    if (_PassAll == "1" || _VchOpenType == VchUtils_OperateBill.VchOpenType.Edit) {
                        _BillModified = false;
                        _BillForm.Close();
                    } else {
                        _BillData = (IHashObject)result["bill"];
                        _BillForm.DataSource = _BillData;
                        SetBillState(_BillData);
                        _BillModified = false;
                        if (_CreateByOrder) _BillForm.Close();
                    }
                });
            }
        }
        #region 单据界面状态相关
        /// <summary>
        /// Applies a loaded bill to the form: status label, balance figures, edit-state code,
        /// red-word columns and colours. Called from the constructor and after each load or save
        /// that keeps the form open.
        /// </summary>
        public virtual void SetBillState(IHashObject Bill){
            int vchcode = Bill.GetValue<int>("vchcode", 0);
            int vchtype = Bill.GetValue<int>("vchtype", 0);
            IList details = Bill.GetValue<IList>("details", null);
            // A bill with a vchcode but no details is treated as gone or changed, except for type
            // 253. The user is alerted and the form is closed.
            if (UIUtils.CheckAlert(vchtype != 253 && (vchcode > 0 && (details == null || details.Count == 0)), "当前单据已不存在，或单据状态已改变不能使用当前打开方式！")){
                _BillModified = false;
                // The close is queued on the dispatcher, so it runs after the current call,
                // including the constructor, has returned.
                _BillForm.Dispatcher.BeginInvoke(delegate() {
                    _BillForm.Close();
                });
                return;
            }
            string strBillState = "";
            // A missing draft value reads as 0 and gives the new-bill label. Values other than 0,
            // 1, 2 and 7 leave the label empty.
            int iDraft = Bill.GetValue<int>("draft");
            // A missing auditstate defaults to -2, which adds no audit text.
            int iAuditState = Bill.GetValue<int>("auditstate", -2);
            switch (iDraft) {
                case 0:
                    strBillState = "新单";
                    break;
                case 1:
                    strBillState = "草稿";
                    break;
                case 2:
                    strBillState = "已过账";
                    break;
                case 7://待验收
                    strBillState = "待验收";
                    break;
            }
            // A posted bill only recomputes the totals locally. Any other bill fetches the opening
            // balance again from the server.
            if (iDraft == 2){
                // For posted red-word bills, redword "T" marks the red-word entry itself;
                // otherwise the bill is the one that was reversed.
                if (Bill.GetValue<string>("redold") == "T"){
                    strBillState += Bill.GetValue<string>("redword") == "T" ? "-红冲单据" : "-被红冲单据";
                }
                if (VchUtils_VchSet.CheckVch_YSYFTotal(_VchType) != 0)
                    this.YSYF_RefreshYSYFTotal();
            }else {
                switch (iAuditState) {
                    case -2:
                        break;
                    case -1:
                        strBillState += "-审核不通过";
                        break;
                    case 0:
                        strBillState += "-待审核";
                        break;
                    case 1:
                        strBillState += "-审核通过";
                        break;
                    default:
                        //错误，未知的单据业务状态！
                        break;
                }
                this.YSYF_GetBtypeYSYFTotal();
            }
            _BillForm.labBillState.Text = strBillState;
            // Later conditions override earlier ones, so the last true one wins. Example: a draft
            // with auditstate 0 and CanEdit true gives -4, but the same bill opened read-only
            // gives -2.
            int editstate = 0;
            // A bill from BillIsFromZDT gets -7, which SetBillEditState handles by disabling
            // selected controls only.
            if (_BillService.BillIsFromZDT(_BillData.GetValue<int>("vchcode", 0)))//调单系统造成的单据无法进行修改
                editstate = (-7);
            if(!System.Convert.ToBoolean(_BillForm.ServerContext["CanEdit"])) 
                editstate = (-3);
            if(iAuditState >= 0) 
                editstate = (-4);
            if (_BillReadOnly || iDraft == 2)     
                editstate = (-2);
            // A code of 0 means a fully editable new bill.
            SetBillEditState(editstate);

            // Bills with redold "T" show the GridEx columns retypename and rdate.
            if (Bill.GetValue<string>("redold") == "T") {
                _BillForm.GridEx.Columns["retypename"].IsVisible = true;
                _BillForm.GridEx.Columns["rdate"].IsVisible = true;
            }
            // Colours are applied last and change only when the red-word flag actually changes.
            SetVchRedWord(Bill.GetValue<string>("redword") == "T");
        }
        //2010-03-26新增
        public virtual void SetBillEditState(int EditState){
            // Stores the code in _BillEditState, because CallSelf is false, and then applies it.
            SetBillEditState(EditState, false);
        }
        //2010-03-26新增
        public virtual void SetBillEditState(int EditState,bool CallSelf){
            // Internal recursive calls pass CallSelf true so the stored outer code is kept. For
            // example, state -7 is still stored after it applies state 0 internally.
            if(!CallSelf)
                _BillEditState = EditState;
            //可编辑标志，小于0则不可编辑
            bool Editable = true;
            // The sign decides editability and the absolute value picks the group of controls.
            // Example: -3 locks the group handled by the 3 branch, while 3 unlocks it.
            if(EditState < 0) 
                Editable = false;
            
            //新单状态
            if(Math.Abs(EditState) == 0){
                // State 0 is applied as state 2 with Editable true, which unlocks head, grids,
                // menus and the delete column.
                SetBillEditState(2,true);//清空后状态转成为创建状态。避免无法继续输入
            }
            
            //控制单据编辑状态。
            if(Math.Abs(EditState) == 2){
                // State 2 covers the most controls: both head panels, the editors in hpHead3, both
                // grids, the row-delete column, three menu panels, the copy-bill menu and the
                // print button.
                _BillForm.vpHead1.IsEnabled = Editable;
                _BillForm.vpHead2.IsEnabled = Editable;
                foreach (object item in _BillForm.hpHead3.Items){
                    if (item is TextEdit) {
                        (item as TextEdit).IsReadOnly = ! Editable;
                    } else if (item is XWSelectorEdit) {
                        (item as XWSelectorEdit).IsEnabled = Editable;
                    } else if (item is NumberEdit) {
                        (item as NumberEdit).IsEnabled = Editable;
                    }
                }
                _BillForm.Grid.IsReadOnly = ! Editable;
                _BillForm.Grid.Columns["__rowDelete"].IsVisible = Editable;
                _BillForm.Grid.Columns["__rowDelete"].DesignVisible = Editable;
                _BillForm.Grid2.IsReadOnly = ! Editable;
                _BillForm.hpMenu1.IsEnabled = Editable;
                _BillForm.hpMenu21.IsEnabled = Editable;
                _BillForm.hpMenu22.IsEnabled = Editable;
                //【复制一张单据】
                _BillForm.hpMenu29.IsVisible = (_BillData.GetValue<int>("draft") == 2 && !Editable);
                // Print enablement comes from VchUtils.CanPrint with the current draft value, not
                // from Editable.
                _BillForm.btnPrint.IsEnabled = VchUtils.CanPrint(_BillForm.ServerContext, _BillData.GetValue<int>("draft"), true);
            }
            // State 3 handles the same head and grid controls as state 2, but only the first menu
            // panel, and leaves the delete column's DesignVisible unchanged.
            if(Math.Abs(EditState) == 3) {
                _BillForm.vpHead1.IsEnabled = Editable;
                _BillForm.vpHead2.IsEnabled = Editable;
                foreach (object item in _BillForm.hpHead3.Items){
                    if (item is TextEdit) {
                        (item as TextEdit).IsReadOnly = ! Editable;
                    } else if(item is XWSelectorEdit) {
                        (item as XWSelectorEdit).IsEnabled = Editable;
                    } else if (item is NumberEdit) {
                        (item as NumberEdit).IsEnabled = Editable;
                    }
                }
                _BillForm.Grid.IsReadOnly = ! Editable;
                _BillForm.Grid.Columns["__rowDelete"].IsVisible = Editable;
                _BillForm.Grid2.IsReadOnly = ! Editable;
                _BillForm.hpMenu1.IsEnabled = Editable;
            }
            // State 4 also handles hpMenu21 and, unlike state 2, shows the copy-bill menu only
            // while the bill is editable.
            if(Math.Abs(EditState) == 4) {
                _BillForm.vpHead1.IsEnabled = Editable;
                _BillForm.vpHead2.IsEnabled = Editable;
                foreach (object item in _BillForm.hpHead3.Items){
                    if (item is TextEdit) {
                        (item as TextEdit).IsReadOnly = ! Editable;
                    } else if (item is XWSelectorEdit) {
                        (item as XWSelectorEdit).IsEnabled = Editable;
                    } else if (item is NumberEdit) {
                        (item as NumberEdit).IsEnabled = Editable;
                    }
                }
                _BillForm.Grid.IsReadOnly = ! Editable;
                _BillForm.Grid.Columns["__rowDelete"].IsVisible = Editable;
                _BillForm.Grid2.IsReadOnly = ! Editable;
                _BillForm.hpMenu1.IsEnabled = Editable;
                _BillForm.hpMenu21.IsEnabled = Editable;
                //【复制一张单据】
                _BillForm.hpMenu29.IsVisible = Editable ? true : false;
            }
            // State 7 first unlocks everything through state 0, then disables the number, PHID,
            // organisation, both partner fields, the third head panel, both grids and three menu
            // panels.
            if(Math.Abs(EditState) == 7){
                SetBillEditState(0, true); //先继承新单状态
                _BillForm.Number.IsEnabled = false;
                _BillForm.PHID.IsEnabled = false;
                _BillForm.BCtype.IsEnabled = false;
                _BillForm.outBtype.IsEnabled = false;
                _BillForm.inBtype.IsEnabled = false;
                _BillForm.vpHead3.IsEnabled = false;
                _BillForm.Grid.IsReadOnly = true;
                _BillForm.Grid2.IsReadOnly = true;
                _BillForm.hpMenu0.IsEnabled = false;
                _BillForm.hpMenu1.IsEnabled = false;
                _BillForm.hpMenu20.IsEnabled = false;
            }
        }
        //2010-03-26新增
        public virtual void SetVchRedWord(bool IsRedWord){
            // A bill whose red-word flag is unchanged is left as it is. The field starts false, so
            // a normal bill changes nothing here.
            if (_BillRedWord == IsRedWord)
                return;
            // Red-word bills hide tabpage2; switching back to a normal bill shows it again.
            _BillForm.tabpage2.IsVisible = !IsRedWord;
            // The flag is stored before the colours are set, so OnCellRendering uses the same
            // value on its next pass.
            _BillRedWord = IsRedWord;
            string strRadWord = IsRedWord ? "red" : "black";
            _BillForm.BillDate.TextColor = strRadWord;
            _BillForm.Number.TextColor = strRadWord;
            _BillForm.Etype.TextColor = strRadWord;
            _BillForm.Dtype.TextColor = strRadWord;
            _BillForm.Btype.TextColor = strRadWord;
            _BillForm.Summary.TextColor = strRadWord;
            _BillForm.Comment.TextColor = strRadWord;
            _BillForm.Preferential.TextColor = strRadWord;
            _BillForm.Cash.TextColor = strRadWord;
            _BillForm.Bank.TextColor = strRadWord;
            _BillForm.BankTotal.TextColor = strRadWord;
            _BillForm.Ticket.TextColor = strRadWord;
        }
        #endregion
        #endregion
    }
}
