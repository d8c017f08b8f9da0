/*
 * A distribution-center report page lists bills in a grid, lets the user narrow them by
 * distribution state and by draft or history, and starts new, modified or batch distribution
 * bills. InitPage builds the filter controls and buttons and wires their handlers.
 * AppendGridColumns defines the columns and seeds PageParams with a default query. Filter changes,
 * the condition dialog and batch saves all write into or rely on PageParams, then refresh the
 * current pager page. Each refresh callback restores the previously selected row index, and
 * SetBtnState keeps the Modify button in step with the selected row's draft flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using CarpaServer.Report.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaServer.Common.Proxy;
using CarpaClient.BillRunner;
using CarpaClientScheme.Input;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using GraspControls;
using GraspControls.Tc;
using CarpaClient.Common;
using System.Collections;
using CarpaClient.Tc;
using InputMode = CarpaClientScheme.Input.InputMode;
using ListItem = Galbenia.Windows.Controls.ListItem;

namespace CarpaClient.Report {
    public class DistCenter : ReportPage<DistCenterServiceProxy> {       

        public override void Initialize() {
            base.Initialize();
        }
        /// <summary>
        /// Reports permission key 732 together with the View right from LimitType; DoNewAdd and
        /// DoModify check Add and Modify on the same key.
        /// </summary>
        public override int Limit() {
            var limitKey = 0;
            limitKey = 732;
            return limitKey;
        }

        public override OperatorLimit LimitType() {
            return OperatorLimit.View;
        }
        /// <summary>
        /// Prepares the grid and the query parameters before returning the columns, so the first
        /// page load already has a complete PageParams.
        /// </summary>
        protected override IList<Column> AppendGridColumns() {
            this.Initialize();
            this.MainForm.Grid.PagerShowAll = true;
            this.MainForm.Grid.IsReadOnly = false;
            this.MainForm.Grid.IsModifyOnly = true;
            // The default filter written here matches the dropdown's initial index 1 (diststate =
            // 0) and the draft = 1 clause that radio index 0 produces in SetFilterCoditon.
            InitParam(this.PageParams);
            this.MainForm.Grid.ConfigID = 1053;
            var columnArray = new List<Column>();

            // The multi-select column cannot be hidden; batch distribution reads the rows it marks
            // through Grid.SelectedItems.
            var selColumn = HHColumn.MultSelectColumn(true, "选择", "selected", true,false);
            selColumn.AllowHide = false;
            columnArray.Add(selColumn);
            // vchcode and draft are read back from the selected row by DoModify and SetBtnState.
            columnArray.Add(HHColumn.IntColumn("vchcode", "vchcode", false, true));
            columnArray.Add(HHColumn.IntColumn("draft", "draft", false, true));
            columnArray.Add(HHColumn.TextColumn("单据编号", "number", true, true, textAlignment:HorizontalAlignment.Left));
            columnArray.Add(HHColumn.DateColumn("单据日期", "date", true, true));
            columnArray.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
            columnArray.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
            columnArray.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));
            columnArray.Add(HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人姓名", "etypeid", true, true, "*@#$%8", false));
            columnArray.Add(HHColumn.ZCtypeColumn("zcusercode,zcfullname,platenumber", "", "zctypeid", true, true));            
            columnArray.Add(HHColumn.TextColumn("配货状态", "diststatename", true, true, textAlignment: HorizontalAlignment.Left));
            ReportCommon.ReportIniGridVsfData(columnArray, false);
            return columnArray;
        }

        /// <summary>
        /// Reloads the page the pager is on with the current PageParams. It captures the selected
        /// index first so the callback can reselect it, then recomputes the Modify button for
        /// whatever row ends up selected.
        /// </summary>
        public void LoadBrGridData() {
            var selectIndex = this.MainForm.Grid.SelectedRowIndex;
            var pageIndex = this.MainForm.Grid.Pager.PageIndex;
            this.MainForm.Grid.Pager.RefreshPage(this.PageParams, pageIndex, () => {
                ReportCommon.SelectOldIndex(this.MainForm.Grid, selectIndex);
                SetBtnState();
            });          
        }

        /// <summary>
        /// Text criteria start empty. The filter opens with " 1 = 1 " so that every later condition
        /// can be appended with " and " without checking whether it is the first.
        /// </summary>
        public void InitParam(IHashObject param) {
            param["type"] = "QueryList";
            param["operid"] = UserInfo.UserID;
            param["number"] = string.Empty;
            param["etypeid"] = string.Empty;
            param["summary"] = string.Empty;
            param["comment"] = string.Empty;
            param["dlycomm"] = string.Empty;
            param["filter"] = " 1 = 1  and diststate = 0 and draft = 1";
        }

        /// <summary>
        /// Batch distribution runs only after the active check and Add permission on key 162 pass,
        /// and after CheckDataBatchAdd validates the current selection.
        /// </summary>
        public void DoBatchDist(object sender, EventArgs e) {
            AppUtilsClient.CheckActiveThrowMessage();
            if (!LimitUtils.Limit(162, OperatorLimit.Add)) return;
            CheckDataBatchAdd();
            var vchtype = 162;
            var vchcode = 0;
            // The request carries bill type 162, vchcode 0, dealmode "A" and the login date. All
            // selected grid rows go in "details", and retmsg and retvchcode start empty.
            var dealMode = "A";
            IHashObject extendProperty = new HashObject();
            extendProperty["operatorid"] = UserInfo.UserID;
            extendProperty["dealmode"] = dealMode;
            extendProperty["vchcode"] = vchcode;
            extendProperty["vchtype"] = vchtype;
            extendProperty["date"] = UserInfo.LoginDate;
            extendProperty["number"] = string.Empty;
            extendProperty["zctypeid"] = string.Empty;
            extendProperty["etypeid"] = string.Empty;
            extendProperty["inputno"] = UserInfo.UserID;
            extendProperty["comment"] = "【批量配货】";
            extendProperty["retmsg"] = "";
            extendProperty["retvchcode"] = 0;
            extendProperty["MacAddress"] = AppUtilsClient.MacAddress;
            extendProperty["details"] = this.MainForm.Grid.SelectedItems;
            extendProperty["summary"] = string.Empty;              
            // An empty "result" string means success. Any other text is shown as the message
            // instead of the success text.
            IHashObject results = this.Service.SaveBill(extendProperty);
            var message = results.GetValue<string>("result", "");
            // The grid is reloaded in the message box callback in both cases. Only on success is
            // "newvchcode" opened as a StockDistPurchaseBill in Modify state; it falls back to 0
            // when absent.
            GraspMessageBox.Show(message == "" ? "批量配货完成！" : message, () => {
                LoadBrGridData();
                if(message == ""){
                    IHashObject prarm = new HashObject();
                    prarm["vchtype"] = VchType.StockDistPurchaseBill;
                    prarm["vchcode"] = results.GetValue<int>("newvchcode", 0);
                    ShowBillHelper.ShowBill(prarm, BillOpenState.Modify, this.MainAction);
                }
            });
        }

        /// <summary>
        /// The selection must hold between 1 and 500 rows, at least one of them with diststate
        /// other than 2. For example, three selected rows all at diststate 2 fail the last check,
        /// while adding one row at diststate 0 passes it. The loop stops at the first qualifying
        /// row.
        /// </summary>
        public void CheckDataBatchAdd() {
            bool Valid = false;
            UIUtils.CheckError((this.MainForm.Grid.SelectedItems.Count < 1), "请勾选要批量配货的单据！");
            UIUtils.CheckError((this.MainForm.Grid.SelectedItems.Count > 500), "选择的单据不能超过500条，处理终止！");
            foreach(IHashObject obj in this.MainForm.Grid.SelectedItems){
                if (obj.GetValue<int>("diststate") != 2) {  
                    Valid = true;
                    break;
                }
            }
            UIUtils.CheckError(!Valid, "没有选择有效数据，已配货的单据不会生成配货单，处理终止！");
        }

        /// <summary>
        /// Runs when the grid loads: it shows the data columns through ReportVisbleVsfData, enables
        /// grouping and collapsing, and turns distributing off.
        /// </summary>
        internal void DoLoaded(object sender, EventArgs e) {
            ReportCommon.ReportVisbleVsfData(this.MainForm.Grid, true);
            this.MainForm.Grid.AllowDistributing = false;
            this.MainForm.Grid.AllowCollapse = true;
            this.MainForm.Grid.AllowGrouping = true;            
        }

        internal void DoGridDoubleClick(object sender, EventArgs e) {

        }

        /// <summary>
        /// Opens the condition-query page modally. The registered selector is cloned before fuzzy
        /// search is added, so the shared selector instance is not changed.
        /// </summary>
        internal void DoConditionQuery(object sender, EventArgs e) {
            InputBasePageAction action = new InputBasePageAction();

            var selector = GraspSelectorManager.FindSelector(action.Form.Rtype.TypeName, action.Form.Rtype.ModeName).Clone();
            selector.Units.Add(SelectorUnit.模糊查);       
            action.Form.Rtype.Mode = selector;

            // Query mode offers the authorization type, permission scheme, SQL filter and SQL
            // parameter filter units.
            var mode = new InputMode();
            mode.DataMode = InputDataMode.Query;
            mode.Units.Add(InputUnit.授权类型);
            mode.Units.Add(InputUnit.权限方案);
            mode.Units.Add(InputUnit.SQL过滤);
            mode.Units.Add(InputUnit.SQL参数过滤);
            action.PageParams["mode"] = mode;

            // On OK, the dialog result is copied into PageParams, replacing any keys it carries.
            // The same page is then refreshed and the old row index reselected.
            action.Form.Ok += (sender1, e1) => {
                var result = action.result;
                result.CopyTo(this.PageParams);
                var selectIndex = this.MainForm.Grid.SelectedRowIndex;
                var pageIndex = this.MainForm.Grid.Pager.PageIndex;
                this.MainForm.Grid.Pager.RefreshPage(this.PageParams, pageIndex, () => {
                    ReportCommon.SelectOldIndex(this.MainForm.Grid, selectIndex);
                });
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// Opens an empty StockDistPurchaseBill (vchcode 0) in Add state. The operator needs Add on
        /// both key 732 and key 162.
        /// </summary>
        internal void DoNewAdd(object sender, EventArgs e) {
            IHashObject param = new HashObject();
            param["vchcode"] = 0;
            param["vchtype"] = VchType.StockDistPurchaseBill;
            if (!LimitUtils.Limit(732, OperatorLimit.Add)) return;
            if (!LimitUtils.Limit(162, OperatorLimit.Add)) return;
            ShowBillHelper.ShowBill(param, BillOpenState.Add, this.MainAction);
        }

        /// <summary>
        /// Only drafts can be modified. The method needs Modify on 732, a selected row, draft equal
        /// to 1 and the "EDIT_DRAFT" check on the row's vchcode and vchtype. It then opens the row
        /// data itself in Modify state.
        /// </summary>
        internal void DoModify(object sender, EventArgs e) {
            if (!LimitUtils.Limit(732, OperatorLimit.Modify)) return;
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid)) return;
            var rowData = this.MainForm.Grid.SelectedRowData;
            var draft = rowData.GetValue<int>("draft", 0);
            UIUtils.CheckError(draft != 1, "不是草稿，不能修改！");
            var vchcode = rowData.GetValue<int>("vchcode", 0);
            var vchtype = rowData.GetValue<int>("vchtype", 0);
            ReportCommon.UserLimitBill("EDIT_DRAFT", vchcode, vchtype);
            ShowBillHelper.ShowBill(rowData, BillOpenState.Modify, this.MainAction);
        }

        internal void DoChooseAll(object sender, EventArgs e) {
            CheckedRow(true);
        }

        internal void DoCancelAll(object sender, EventArgs e) {
            CheckedRow(false);
        }

        /// <summary>
        /// Ticks or clears every row from 0 to RowCount - 1. It does nothing when SaveData returns
        /// no rows.
        /// </summary>
        void CheckedRow(bool selected) {
            if (this.MainForm.Grid.SaveData().Count == 0) return;
            for (int i = 0; i < this.MainForm.Grid.RowCount; i++) {
                this.MainForm.Grid.SetRowSelected(i, selected);
            }
        }

        /// <summary>
        /// A radio change rebuilds the filter with mode 0, so focus is not moved afterwards.
        /// </summary>
        internal void GetRadioChange(object sender, EventArgs e) {
            SetFilterCoditon();
        }

        /// <summary>
        /// A dropdown change passes mode 1, so focus returns to the dropdown once the reload
        /// finishes.
        /// </summary>
        internal void DoFilterChange(object sender, EventArgs e) {
            SetFilterCoditon(1);
        }

        /// <summary>
        /// Builds the filter from both controls. For example, dropdown index 3 with radio index 1
        /// gives " 1 = 1  and ((diststate = 0) or (diststate = 1)) and draft = 2". Dropdown index
        /// 0, or any unlisted index, adds no diststate clause, and a radio index other than 0 or 1
        /// adds no draft clause.
        /// </summary>
        public void SetFilterCoditon(int mode = 0) {
            var filter = " 1 = 1 ";
            switch (this.MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex) {
                case 0:
                    break;
                case 1:  //未配货
                    filter += " and diststate = 0";
                    break;
                case 2:  //配货中
                    filter += " and diststate = 1";
                    break;
                case 3:  //未配货和配货中
                    filter += " and ((diststate = 0) or (diststate = 1))";
                    break;
                case 4:  //已配货
                    filter += " and diststate = 2";
                    break;
            }
            switch (this.MainForm.FindControl<RadioButtonList>("Rbl").SelectedIndex) {
                case 0:  //业务草稿
                    filter += " and draft = 1";
                    break;
                case 1:  //经营历程
                    filter += " and draft = 2";
                    break;
            }
            // The whole "filter" value is replaced, including any filter the condition dialog
            // copied in earlier.
            this.PageParams["filter"] = filter;
            var selectIndex = this.MainForm.Grid.SelectedRowIndex;
            var pageIndex = this.MainForm.Grid.Pager.PageIndex;
            this.MainForm.Grid.Pager.RefreshPage(this.MainForm.PageParams, pageIndex, () => {
                ReportCommon.SelectOldIndex(this.MainForm.Grid, selectIndex);   
                if(mode == 1)
                    this.MainForm.FindControl<DropDownEdit>("Filter").Focus(true);        
            });
        }

        internal void DoSelectionChanged(object sender, EventArgs e) {
            SetBtnState();
        }

        internal void DoAfterDataBind(object sender, EventArgs e) {
            SetBtnState();
        }

        /// <summary>
        /// With an empty data source, Modify is disabled. Otherwise it is enabled only when the
        /// selected row has draft equal to 1. When rows exist but none is selected, the button
        /// keeps its previous state.
        /// </summary>
        public void SetBtnState() {
            if (this.MainForm.Grid.DataSource.Count < 1) {
                this.MainForm.FindControl<GraspButton>("Modify").IsEnabled = false;
                return;
            }
            var row = this.MainForm.Grid.SelectedRowData;
            if (row == null) return;
            this.MainForm.FindControl<GraspButton>("Modify").IsEnabled = row.GetValue<int>("draft", 0) == 1;
        }
        /// <summary>
        /// Each control is registered in MainForm.Controls and also placed in a layout region. The
        /// names "Rbl", "Filter" and "Modify" are what SetFilterCoditon and SetBtnState look up
        /// with FindControl.
        /// </summary>
        protected override void InitPage() {
            base.Form.Title = "物流配货中心";
            this.MainForm.PageTitle.Text = this.Form.Title;
            this.MainForm.Grid.ShowFooter = false;

            var rbl = new RadioButtonList() {
                Name = "Rbl",
                LayoutDirection = LayoutDirection.X
            };
            rbl.Change += GetRadioChange;
            rbl.Items.Add(new ListItem { Text = "业务草稿", Value = 0 });
            rbl.Items.Add(new ListItem { Text = "经营历程", Value = 1 });
            this.MainForm.Controls.Add(rbl);
            this.MainForm.SecongRight.Items.Add(rbl);

            // The dropdown starts at index 1, the same diststate = 0 condition InitParam writes as
            // the default filter.
            var cb = new DropDownEdit() {
                Label = "配货状态",
                Name = "Filter",
                SelectedIndex = 1,
                DropDownStyle = DropDownStyle.Dropdown
            };
            cb.Change += DoFilterChange;
            cb.Items.Add(new ListItem { Text = "全部显示", Value = 0 });
            cb.Items.Add(new ListItem { Text = "未配货", Value = 1 });
            cb.Items.Add(new ListItem { Text = "配货中", Value = 2 });
            cb.Items.Add(new ListItem { Text = "未配货和配货中", Value = 3 });
            cb.Items.Add(new ListItem { Text = "已配货", Value = 4 });
            this.MainForm.Controls.Add(cb);
            this.MainForm.SecongRight.Items.Add(cb);

            var ConditionQuery = new GraspButton() {
                Text = "查询条件",
                Name = "ConditionQuery"
            };
            ConditionQuery.Click += DoConditionQuery;
            this.MainForm.Controls.Add(ConditionQuery);
            this.MainForm.BottomLeft.Items.Add(ConditionQuery);

            var BatchDist = new GraspButton() {
                Text = "批量配货",
                Name = "BatchDist"
            };
            BatchDist.Click += DoBatchDist;
            this.MainForm.Controls.Add(BatchDist);
            this.MainForm.BottomLeft.Items.Add(BatchDist);

            var NewAdd = new GraspButton() {
                Text = "新增配货",
                Name = "NewAdd"
            };
            NewAdd.Click += DoNewAdd;
            this.MainForm.Controls.Add(NewAdd);
            this.MainForm.BottomLeft.Items.Add(NewAdd);

            var Modify = new GraspButton() {
                Text = "修改草稿",
                Name = "Modify"
            };
            Modify.Click += DoModify;
            this.MainForm.Controls.Add(Modify);
            this.MainForm.BottomLeft.Items.Add(Modify);

            var ChooseAll = new GraspButton() {
                Text = "全选",
                Name = "ChooseAll"
            };
            ChooseAll.Click += DoChooseAll;
            this.MainForm.Controls.Add(ChooseAll);
            this.MainForm.BottomLeft.Items.Add(ChooseAll);

            var cancelAll = new GraspButton() {
                Text = "全部取消",
                Name = "DoCancelAll"
            };
            cancelAll.Click += DoCancelAll;
            this.MainForm.Controls.Add(cancelAll);
            this.MainForm.BottomLeft.Items.Add(cancelAll);

            // Grid events are wired last. Selection changes and data binding both route to
            // SetBtnState, so the Modify button follows every reload and every row change.
            this.MainForm.Grid.RowDoubleClick += DoGridDoubleClick;
            this.MainForm.Grid.Loaded += DoLoaded;
            this.MainForm.Grid.SelectionChanged += DoSelectionChanged;
            this.MainForm.Grid.AfterDataBind += DoAfterDataBind;
            this.MainForm.Grid.Focus();
        }
    }
}
