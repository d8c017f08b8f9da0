/*
 * Drives a page that checks received or shipped goods against vouchers. The upper voucher grid
 * lists vouchers that match the date, partner, number, filter and draft-mode choices. Selecting
 * one loads its goods rows into the detail grid, where checked quantities come from scanned
 * barcodes, scanned serial numbers or typing into checkedqty, and each change recomputes diffqty
 * as qty minus checkedqty. The enabled state of the save button doubles as the unsaved-changes
 * flag, so filter changes, row switches, mode switches and closing all offer to save while it is
 * on. Saving asks the service whether the voucher still exists and, in draft mode, whether each
 * row is unchanged, then sends quantities converted to base units and reloads. PageParams carries
 * both query values and cross-handler flags (ChangeFlag, BeforQty, SaveVchFlag, SaveDetFlag,
 * CloseSaveFlag); when TraDevVersion is 3, serial details drive the quantities of goods whose
 * casnmancode is 1.
 */
using CarpaClient.Vch;
using SelneFen.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Net;

using GraspControls;

using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Common;
using CarpaServer.Other.Proxy;

namespace CarpaClient.Other
{
    using Math = System.Math;
    /// <summary>
    /// Form, Service and PageParams, used throughout, come from the PageAction base bound to
    /// CheckInfoForm and CheckInfoServiceProxy.
    /// </summary>
    public class CheckInfoAction : PageAction<CheckInfoForm, CheckInfoServiceProxy>
    {
        public CheckInfoAction(CheckInfoForm form) : base(form) { }
        public CheckInfoAction() { }

        /// <summary>
        /// Code, number and type of the voucher whose details are shown. LoadDetailData sets them;
        /// saving, serial lookups and the serial dialog read them. They stay -1 or empty until a
        /// voucher loads.
        /// </summary>
        int curVchCode = -1;
        string curNumber = string.Empty;
        int curVchtype = -1;
        /// <summary>
        /// Index of the selected voucher row, captured in VchGrid_SelectionChanged. The value -1
        /// means none, which also makes DoAfterDataBind skip its serial lookup.
        /// </summary>
        int curRow = -1;
        /// <summary>
        /// isDraftNow follows the RBMode choice, and LoadNdxData copies it into isDraft. A mode
        /// switch therefore reaches saving and serial state only at the next load. With isDraft 1,
        /// SaveDetailDate checks each row for changes and the serial calls use state BAK instead of
        /// DLY.
        /// </summary>
        int isDraft = -1;
        int isDraftNow = -1;
        /// <summary>
        /// While set, the search button and the mode switch ignore input. LoadDetailData and
        /// LoadNdxData clear it when a load finishes.
        /// </summary>
        bool isQuerying = false;
        /// <summary>
        /// Set by LoadNdxData so that VchGrid_SelectionChanged ignores exactly one following
        /// selection change.
        /// </summary>
        bool isLoading = false;
        /// <summary>
        /// Stays true until DoBeforeDataBind1 runs. While it is true, LoadNdxData sends no query.
        /// </summary>
        bool isFirst = true;

        /// <summary>
        /// Serial rows of the current voucher, loaded only when TraDevVersion is 3. SetCheckNumber
        /// matches scanned codes against their snno.
        /// </summary>
        IList vchSnDetails;

        protected override CheckInfoForm CreateForm()
        {
            return GamlReader.LoadForm<CheckInfoForm>("Other/CheckInfo.gaml");
        }

        decimal dOldCheckedQty = 0;

        /// <summary>
        /// Runs the base setup and InitForm, then gives the quantity columns the system quantity
        /// scale. The sideqty column is visible only when TraDevVersion is 1. The kwtypeid column
        /// is hidden unless TraDevVersion is 4.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitForm();
            (Form.DetailVchGrid.FindColumn("qty") as NumberColumn).DecimalScale = DitDefInfo.DitQty;
            (Form.DetailVchGrid.FindColumn("checkedqty") as NumberColumn).DecimalScale = DitDefInfo.DitQty;
            (Form.DetailVchGrid.FindColumn("diffqty") as NumberColumn).DecimalScale = DitDefInfo.DitQty;

            (Form.DetailVchGrid.FindColumn("sideqty") as NumberColumn).IsVisible = SysData.TraDevVersion == 1;
            (Form.DetailVchGrid.FindColumn("sideqty") as NumberColumn).DecimalScale = DitDefInfo.DitQty;
            if (SysData.TraDevVersion != 4)
            {
                (Form.DetailVchGrid.FindColumn("kwtypeid") as XWBaseInfoColumn).IsVisible = false;
            }
            Form.limit.Value = CarpaServer.Common.Proxy.OperatorLimit.Drt3015;       //读取收发货校验配置限权
            Form.limittype.Value = CarpaServer.Common.Proxy.OperatorLimit.org;
        }

        /// <summary>
        /// Resets the query parameters to their defaults when the form starts loading, before the
        /// two grids get their ConfigID values.
        /// </summary>
        internal void DoFormLoading(object sender, EventArgs e)
        {
            this.InitParam();
            Form.VchGrid.ConfigID = 948;
            Form.DetailVchGrid.ConfigID = 949;
        }
        #region 初始化
        /// <summary>
        /// Both ends of the date range start at the login date, formatted as yyyy-MM-dd. The query
        /// starts in draft mode (isdraft 1) with no partner, number or voucher chosen. vchtype is
        /// the type list returned by Service.GetVchType.
        /// </summary>
        public void InitParam()
        {
            Form.VchCodeEdit.Value = string.Empty;
            Form.StartDate.Text = UserInfo.LoginDate;
            Form.EndDate.Text = UserInfo.LoginDate;

            PageParams["btypeid"] = "";
            PageParams["loginid"] = UserInfo.UserID;
            PageParams["number"] = "";

            PageParams["begindate"] = Convert.ToDateTime(Form.StartDate.Value).ToString("yyyy-MM-dd");
            PageParams["enddate"] = Convert.ToDateTime(Form.EndDate.Value).ToString("yyyy-MM-dd");
            PageParams["vchtype"] = Service.GetVchType();
            PageParams["isdraft"] = 1;
            PageParams["vchcode"] = "0";
        }
        #endregion

        #region 初始化表头及网格
        /// <summary>
        /// Sets the title, attaches the grid, barcode, number, filter and closing handlers, resets
        /// the header state and runs the first voucher load.
        /// </summary>
        public void InitForm()
        {
            Form.Title = "收发货校验";
            Form.PageTitle.Text = Form.Title;

            Form.VchGrid.ShowFooter = false;
            Form.VchGrid.PagerShowRefreshButton = false;
            Form.VchGrid.SelectionChanged += VchGrid_SelectionChanged;
            Form.DetailVchGrid.SelectionChanged += DetailVchGrid_SelectionChanged;
            Form.DetailVchGrid.CellBeginEdit += DetailVchGrid_CellBeginEdit;
            Form.DetailVchGrid.Change += DetailVchGrid_Change;
            Form.VchGrid.SelectionBeforeChanged += VchGrid_SelectionBeforeChanged;

            Form.DetailVchGrid.AfterDataBind += DoAfterDataBind;
            Form.DetailVchGrid.RowMouseEnter += DetailVchGrid_RowMouseEnter;
            Form.BarCode.KeyDown += BarCode_KeyDown;
            Form.BarCode.KeyPress += BarCode_KeyPress;
            Form.Number.KeyPress += Number_KeyPress;
            Form.CheckFilter.Change += CheckFilter_Change;
            Form.DetailVchGrid.GotFocus += DoDetailVchGridGotFocus;
            // The handler named KeyDown is attached to KeyUp, so it runs on key release.
            Form.DetailVchGrid.KeyUp += DoDetailVchGridKeyDown;
            // Enter on a detail row leads to the same serial dialog as a double-click on
            // checkedqty. InitEdit on that column records the value before editing as BeforQty.
            Form.DetailVchGrid.RowEnterPress += DetailVchGrid_RowEnterPress;
            (Form.DetailVchGrid.Columns["checkedqty"] as GraspExpressionTextColumn).InitEdit += CheckInfoAction_InitEdit;
            (Form.DetailVchGrid.Columns["checkedqty"] as GraspExpressionTextColumn).DoubleClick += DoCheckQtyDoubleClick;
            
            Form.Closing += Form_Closing;
            // IniDetailTitle must run before the first load so the save button starts disabled and
            // draft mode is chosen.
            IniDetailTitle();
            IniLoadNdxData();
            // The voucher grid takes the host width left beside the detail grid, minus 33.
            Form.VchGrid.Width = UIUtils.ApplicationHostSize.Width - Form.DetailVchGrid.Width - 33;

            // Precision is 10 plus the quantity scale, which keeps 10 integer digits. For example,
            // DitQty 2 gives precision 12 with 2 decimals, the same for the scan quantity and the
            // qty, checkedqty and diffqty columns.
            Form.Number.DecimalPrecision = 10 + DitDefInfo.DitQty;
            Form.Number.DecimalScale = DitDefInfo.DitQty;
            (Form.DetailVchGrid.Columns["qty"] as NumberColumn).DecimalPrecision = 10 + DitDefInfo.DitQty;
            (Form.DetailVchGrid.Columns["qty"] as NumberColumn).DecimalScale = DitDefInfo.DitQty;
            (Form.DetailVchGrid.Columns["checkedqty"] as GraspExpressionTextColumn).DecimalPrecision = 10 +DitDefInfo.DitQty;
            (Form.DetailVchGrid.Columns["checkedqty"] as GraspExpressionTextColumn).DecimalScale = DitDefInfo.DitQty;
            (Form.DetailVchGrid.Columns["diffqty"] as NumberColumn).DecimalPrecision = 10 + DitDefInfo.DitQty;
            (Form.DetailVchGrid.Columns["diffqty"] as NumberColumn).DecimalScale = DitDefInfo.DitQty;            
        }

        /// <summary>
        /// Only Enter in the checkedqty column opens the serial path; Enter in other columns does
        /// nothing here.
        /// </summary>
        private void DetailVchGrid_RowEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (Form.DetailVchGrid.FocusedColumn.DataField != "checkedqty")
            {
                return;
            }
            DoCheckQtyDoubleClick(sender, e);
        }
        /// <summary>
        /// When the detail grid gains focus with a row selected, focus moves to that row's
        /// checkedqty cell, so typing edits the checked quantity at once.
        /// </summary>
        internal void DoDetailVchGridGotFocus(object sender, EventArgs e)
        {
            IHashObject rowData = Form.DetailVchGrid.SelectedRowData;
            if (rowData == null || rowData.Count == 0)
            {
                return;
            }
            Form.DetailVchGrid.FocusSelectedRowColumn("checkedqty");
        }
        /// <summary>
        /// With the save button disabled nothing is pending and the close proceeds. Otherwise the
        /// close is cancelled and a three-choice prompt decides: answer 0 saves and closes, 1
        /// closes without saving, and any other answer keeps the page open.
        /// </summary>
        void Form_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!Form.BtnSave.IsEnabled)
            {
                return;
            }
            e.Cancel = true;

            string msg = "校验信息已被修改，是否要保存？";
            string[] buttonsText = new string[] { "是(Y)", "否(N)", "取消(C)" };
            GraspMessageBox.Ask(msg, buttonsText, true, action =>
            {
                if (action == 0)
                {
                    // CloseSaveFlag stops the save callback from reloading grids on a page that is
                    // closing.
                    PageParams["CloseSaveFlag"] = true;
                    SaveDetailDate();

                    BusinessComm.WriteLog(Form.Title, "关闭");
                    Form.Close(true);
                }
                else if (action == 1)
                {
                    Form.Close(true);
                }
            });
        }

        /// <summary>
        /// Records checkedqty, read as an int, when the cell enters edit mode. CheckQtyIsChange
        /// later compares against this value to see whether the edit changed anything.
        /// </summary>
        void CheckInfoAction_InitEdit(object sender, ColumnInitEditEventArgs e)
        {
            PageParams["BeforQty"] = FormatData.GetHashObject<int>(e.RowData as IHashObject, "checkedqty", 0);
        }
        /// <summary>
        /// Each time the pointer enters a detail row, checkedqty is made read-only if the voucher
        /// grid is empty and editable otherwise.
        /// </summary>
        void DetailVchGrid_RowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            if (Form.VchGrid.DataSource == null || Form.VchGrid.DataSource.Count == 0)
            {
                Form.DetailVchGrid.Columns["checkedqty"].IsReadOnly = true;
                return;
            }
            Form.DetailVchGrid.Columns["checkedqty"].IsReadOnly = false;
        }
        /// <summary>
        /// Any detail grid change counts as unsaved. ChangeFlag is cleared because the change is
        /// already recorded by the enabled save button.
        /// </summary>
        void DetailVchGrid_Change(object sender, EventArgs e)
        {
            Form.BtnSave.IsEnabled = true;
            PageParams["ChangeFlag"] = false;
        }

        /// <summary>
        /// Disables barcode and quantity entry when the detail grid has no rows.
        /// </summary>
        void DetailVchGrid_SelectionChanged(object sender, EventArgs e)
        {
            SetButtonIsEnbled();
        }
        private void DetailVchGrid_CellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // ChangeFlag marks a checkedqty edit that CheckQtyIsChange and the key handler still
            // have to handle.
            PageParams["ChangeFlag"] = e.Column.DataField == "checkedqty" ? true : false;
            // When TraDevVersion is 3, typing is refused for goods whose cached ptype has
            // casnmancode 1 and costmode 0 or 3. Their checked quantity comes from the serial
            // dialog, which sets it to the serial count.
            if (SysData.TraDevVersion == 3 && e.Column.DataField == "checkedqty")
            {
                IHashObject rowData = Form.DetailVchGrid.SelectedRowData;
                if (rowData == null || rowData.Count == 0)
                {
                    return;
                }
                IHashObject ptypeInfo = AppUtilsClient.GetbaseInfoCach("ptype", rowData.GetValue<string>("ptypeid", string.Empty));
                if (ptypeInfo.GetValue<int>("casnmancode", 0) == 1)
                {
                    if (ptypeInfo.GetValue<int>("costmode") == 0 || ptypeInfo.GetValue<int>("costmode") == 3)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                e.Cancel = false;
            }
        }
        /// <summary>
        /// Header defaults: nothing unsaved, draft mode, a scan quantity of 1 and the first RBMode
        /// option.
        /// </summary>
        public void IniDetailTitle()
        {
            Form.BtnSave.IsEnabled = false;
            isDraftNow = 1;
            Form.Number.Value = 1;
            Form.RBMode.SelectedIndex = 0;
        }
        /// <summary>
        /// Reloads the voucher grid with the new filter index. Pending edits are offered for saving
        /// first, and the reload runs after a yes or a no.
        /// </summary>
        void CheckFilter_Change(object sender, EventArgs e)
        {
            if (Form.BtnSave.IsEnabled) 
            { 
                string msg = "校验信息已被修改，是否要保存？"; 
                GraspMessageBox.Confirm(msg, delegate(bool OK) 
                { 
                    Form.BtnSave.IsEnabled = false;
                    if (OK)
                    {
                        SaveDetailDate();
                    }

                    PageParams["filter"] = Form.CheckFilter.SelectedIndex;
                    Form.VchGrid.Pager.Refresh(PageParams);
                    Form.VchGrid.Focus(); 
                }); 
            } 
            else
            {
                PageParams["filter"] = Form.CheckFilter.SelectedIndex;
                PageParams["vchtype"] = Service.GetVchType();
                Form.VchGrid.Pager.Refresh(PageParams);
                Form.VchGrid.Focus();
            }
        }
        /// <summary>
        /// Runs before the voucher selection moves, so a value still being typed into checkedqty is
        /// counted as unsaved before the details are replaced.
        /// </summary>
        void VchGrid_SelectionBeforeChanged(object sender, EventArgs e)
        {
            CheckQtyIsChange();
        }
        /// <summary>
        /// Acts only when ChangeFlag is set. It compares the selected row's checkedqty with
        /// BeforQty and enables saving on any difference: BeforQty 3 and a typed 5 enables it. The
        /// flag is then cleared so each edit is judged once.
        /// </summary>
        private void CheckQtyIsChange()
        {
            if (!PageParams.GetValue<bool>("ChangeFlag", false))
            {
                return;
            }
            IHashObject rowData = Form.DetailVchGrid.SelectedRowData;
            if (rowData.GetValue<decimal>("checkedqty") != PageParams.GetValue<decimal>("BeforQty"))
            {
                Form.BtnSave.IsEnabled = true;
            }
            PageParams["ChangeFlag"] = false;
        }
        void VchGrid_SelectionChanged(object sender, EventArgs e)
        {
            // Consumes the single selection change that follows LoadNdxData.
            if (isLoading)
            {
                isLoading = false;
                return;

            }
            // The work is posted through the dispatcher, so it runs after the grid has finished
            // changing its selection. The selected index is read there.
            Form.DetailVchGrid.Dispatcher.BeginInvoke(() =>
            {
                if (!CheckQueryDate())
                {
                    return;
                }

                curRow = Form.VchGrid.SelectedRowIndex;
                // With no voucher selected, the detail grid is emptied and the scan fields and
                // check header are reset.
                if (curRow == -1)
                {
                    Form.DetailVchGrid.Clear();
                    LoadDetailTitle();
                    return;
                }
                // Unsaved edits are offered for saving before the new voucher's details replace
                // them. Either answer loads the new row and turns saving off.
                if (Form.BtnSave.IsEnabled)
                {
                    string msg = "校验信息已被修改，是否要保存？";
                    GraspMessageBox.Confirm(msg, delegate(bool OK)
                    {
                        if (OK)
                        {
                            SaveDetailDate();
                        }
                        LoadDetailData(curRow);
                        Form.VchGrid.Focus();
                        Form.BtnSave.IsEnabled = false;
                    });
                }
                else
                {
                    LoadDetailData(curRow);
                }
            });
        }
        #endregion

        #region 事件
        /// <summary>
        /// Once the voucher grid begins binding, later LoadNdxData calls are allowed to query.
        /// </summary>
        internal void DoBeforeDataBind1(object sender, EventArgs e)
        {
            isFirst = false;
        }
        /// <summary>
        /// After date validation, SaveConfirm offers to save pending edits and then opens the
        /// voucher-type settings.
        /// </summary>
        internal void DoBtnVCH(object sender, EventArgs e)
        {
            if (!CheckQueryDate())
            {
                return;
            }
            SaveConfirm();

        }
        /// <summary>
        /// Opens VchTypeChooseAction modally. Only when it reports rtOK are vouchers reloaded for
        /// the new types and the action logged.
        /// </summary>
        private void SetVCH()
        {
            VchTypeChooseAction action = new VchTypeChooseAction();
            action.Form.Ok += (sender1, e1) =>
            {
                string val = action.PageParams.GetValue<string>("ReturnOk");
                if (val == "rtOK")
                {
                    IniLoadNdxData();
                    BusinessComm.WriteLog(Form.Title, "设置");
                }
            };
            action.ExecuteModal();
        }
        /// <summary>
        /// Does nothing when there are no detail rows. After confirmation, every row's checked
        /// quantity is set to 0 through SetDetailDate, which sets diffqty to qty and drops the
        /// row's serial details.
        /// </summary>
        internal void DoBtnClear(object sender, EventArgs e)
        {
            if (Form.DetailVchGrid.DataSource == null)
            {
                return;
            }
            if (Form.DetailVchGrid.DataSource.Count < 1)
            {
                return;
            }

            GraspMessageBox.Confirm("是否确定清空全部商品的校验数量？", delegate(bool OK)
            {
                if (OK)
                {
                    for (int i = 0; i < Form.DetailVchGrid.DataSource.Count; i++)
                    {
                        SetDetailDate(i, 0);
                    }
                    BusinessComm.WriteLog(Form.Title, "清空");
                }
            });
        }
        /// <summary>
        /// Saves only when edits are pending and the user confirms. SaveVchFlag makes the reload
        /// keep the current page, SaveDetFlag restores the selected detail row afterwards, and
        /// ChangeFlag is cleared because the pending edit goes into this save.
        /// </summary>
        internal void DoBtnSave(object sender, EventArgs e)
        {
            if (!CheckQueryDate())
            {
                return;
            }
            if (Form.BtnSave.IsEnabled)
            {
                string msg = "校验信息已被修改，是否要保存？";
                GraspMessageBox.Confirm(msg, delegate(bool OK)
                {
                    if (OK)
                    {
                        Form.BtnSave.IsEnabled = false;
                        PageParams["SaveVchFlag"] = true;
                        PageParams["SaveDetFlag"] = true;
                        PageParams["ChangeFlag"] = false;
                        SaveDetailDate();
                        if (Form.VchGrid.DataSource.Count <= 0)
                        {
                            Form.DetailVchGrid.Clear();
                            return;
                        }
                        BusinessComm.WriteLog(Form.Title, "保存");
                    }
                });
            }

        }
        /// <summary>
        /// Ignored while isQuerying is set or the dates are reversed. Pending edits are offered for
        /// saving, and Search runs after either answer or at once when nothing is pending.
        /// </summary>
        internal void DoSearchButton(object sender, EventArgs e)
        {
            if (isQuerying)
            {
                return;
            }
                        
            if (!CheckQueryDate())
            {
                return;
            }

            if (Form.BtnSave.IsEnabled) 
            { 
                string msg = "校验信息已被修改，是否要保存？"; 
                GraspMessageBox.Confirm(msg, delegate(bool OK) 
                { 
                    if (OK)
                    {
                        SaveDetailDate();
                    }
                    PageParams["ChangeFlag"] = false;
                    Form.BtnSave.IsEnabled = false;
                    Search();
                    Form.VchGrid.Focus(); 
                }); 
            } 
            else
            {
                Search();
            }
            // The log entry is written when the search starts or the prompt appears, not after the
            // prompt is answered.
            BusinessComm.WriteLog(Form.Title, "查询");
        }
        /// <summary>
        /// 查询操作
        /// </summary>
        private void Search()
        {
            // An empty voucher-type list is reported through CheckError with a request to set the
            // types first, before any load starts.
            string vchTypes = Service.GetVchType();
            Galbenia.Windows.Common.UIUtils.CheckError(vchTypes == string.Empty, "请先设置需要收发货校验的单据类型");
            IniLoadNdxData();
            Form.VchGrid.Focus();
        }
        /// <summary>
        /// 设置按钮点击确定或取消保存操作
        /// </summary>
        private void SaveConfirm()
        {
            // Declining reloads the current voucher's details, which drops the unsaved quantities.
            // Both answers then open the settings dialog.
            if (Form.BtnSave.IsEnabled)
            {
                string msg = "校验信息已被修改，是否要保存？";
                GraspMessageBox.Confirm(msg, delegate(bool OK)
                {
                    if (OK)
                    {
                        SaveDetailDate();
                        SetVCH();                  
                    }
                    else
                    {
                        LoadDetailData(Form.VchGrid.SelectedRowIndex);
                        SetVCH();
                    }
                }); 
                Form.VchGrid.Focus();
                Form.BtnSave.IsEnabled = false;
            }
            else
            {
                SetVCH();
            }
        }
        /// <summary>
        /// 保存表体数据
        /// </summary>
        private void SaveDetailDate()
        {
            // The voucher may have been deleted or posted since it was loaded. In that case
            // nothing is saved and the voucher list reloads with the selection kept. Barcode and
            // quantity entry are disabled if the list comes back empty.
            bool isExist = Service.BillExist(curVchCode);
            if (!isExist)
            {
                Galbenia.Windows.Common.UIUtils.CheckError(!isExist, "单据编号[" + curNumber + "]可能已经被删除或过账，不能保存！");
                LoadNdxData(true);
                if (Form.VchGrid.DataSource.Count <= 0)
                {
                    Form.Number.IsEnabled = false;
                    Form.BarCode.IsEnabled = false;
                    Form.BarCode.Text = string.Empty;
                    Form.Number.Text = "1";
                    Form.CheckDate.Label = "校验日期：";
                    Form.Operator.Label = "校验人：";
                    Form.DetailVchGrid.Clear();
                    return;
                }
                Form.BarCode.Text = string.Empty;
                Form.Number.Text = "1";
                return;
            }
            int dlyOrder;
            // In draft mode, each detail row is checked with BillChange by its dlyorder. The first
            // reported change stops the save, shows a message and reloads details from voucher row
            // 0.
            if (isDraft == 1)
            {
                for (int r = 0; r < Form.DetailVchGrid.DataSource.Count; r++)
                {
                    IHashObject dlyRow = Form.DetailVchGrid.FindRowData(r);
                    if (dlyRow == null || dlyRow.Count == 0)
                    {
                        continue;
                    }
                    dlyOrder = dlyRow.GetValue<int>("dlyorder");
                    isExist = Service.BillChange(curVchCode, dlyOrder, curVchtype);
                    if (!isExist)
                    {
                        Galbenia.Windows.Common.UIUtils.CheckError(!isExist, "单据编号[" + curNumber + "]已发生改变不能保存,请重新校验");
                        LoadDetailData(0);
                        return;
                    }
                }
            }


            // Builds one record per non-empty detail row. checkedqty is multiplied by the unit's
            // urate to convert it to base units: 3 checked at a unit with urate 12 is sent as 36.
            // Serial details are attached only when TraDevVersion is 3.
            IList propertys = new List<IHashObject>();
            int i;
            for (i = 0; i < Form.DetailVchGrid.DataSource.Count; i++)
            {
                IHashObject checkInfo = new HashObject();
                IHashObject ptd = Form.DetailVchGrid.FindRowData(i);
                if (ptd == null || ptd.Count == 0)
                {
                    continue;
                }
                string dlyOrder1 = ptd.GetValue<string>("dlyorder", string.Empty);
                string ptypeID = ptd.GetValue<string>("ptypeid", string.Empty);
                decimal dChkQty = ptd.GetValue<decimal>("checkedqty", 0);
                int unitID = ptd.GetValue<int>("unitid", 0);
                decimal dUrate = Convert.ToDecimal(ClientBillUtils.GetUnitBaseInfo("urate", ptypeID, unitID));
                dChkQty = dChkQty * dUrate;
                checkInfo["vchcode"] = curVchCode;
                checkInfo["ptypeid"] = ptypeID;
                checkInfo["unit"] = unitID;
                checkInfo["dlyorder"] = dlyOrder1;
                checkInfo["checkedqty"] = dChkQty;
                checkInfo["vchtype"] = curVchtype;
                if (SysData.TraDevVersion == 3)
                {
                    checkInfo["sndetails"] = ptd.GetValue<IList>("sndetails");
                }
                propertys.Add(checkInfo);
            }
            // The header record ties the save to the voucher, the current user and today's date in
            // yyyy-MM-dd form.
            IHashObject save = new HashObject();
            save["vchcode"] = curVchCode;
            save["operatorid"] = UserInfo.UserID;
            save["savedate"] = Convert.ToDateTime(DateTime.Now).ToString("yyyy-MM-dd");

            // The service callback reloads the grids and keeps the selection, unless the save came
            // from closing the page.
            Service.SaveCheckData(
                propertys,
                save,
                delegate()
                {
                    if (!PageParams.GetValue<bool>("CloseSaveFlag", false))
                    {
                        LoadData(true);
                    }
                });
        }

        /// <summary>
        /// 重新查找该单据负责装入数据
        /// </summary>
        /// <param name="saveFlag"></param>
        private void LoadData(bool saveFlag)
        {
            LoadNdxData(saveFlag);
        }
        /// <summary>
        /// 验证查询日期
        /// </summary>
        /// <returns></returns>
        private bool CheckQueryDate()
        {
            // Returns false and focuses the start date only when both dates are set and the start
            // is later than the end. A missing date passes.
            bool flag = true;
            DateTime? beginDate = Form.StartDate.Date;
            DateTime? endDate = Form.EndDate.Date;
            if (beginDate != null && endDate != null && beginDate > endDate)
            {
                GraspMessageBox.Show("开始日期不能大于结束日期！请重新选择日期！", "提示");
                Form.StartDate.Focus();
                flag = false;
            }
            return flag;
        }
        /// <summary>
        /// 表体数据加载
        /// </summary>
        /// <param name="rIndex"></param>
        private void LoadDetailData(int rIndex)
        {
            // With no vouchers, the detail grid is unbound and the current voucher fields keep
            // their old values.
            if (Form.VchGrid.DataSource == null || Form.VchGrid.DataSource.Count <= 0)
            {
                Form.DetailVchGrid.DataSource = null;
                return;
            }

            IHashObject row = Form.VchGrid.FindRowData(rIndex);
            if (row == null)
            {
                return;
            }
            // The chosen voucher becomes current. Its code, number and type feed saving and serial
            // lookups and go into PageParams together with isDraft as the detail query.
            curVchCode = row.GetValue<int>("vchcode",0);
            curNumber = row.GetValue<string>("number",string.Empty);
            curVchtype = row.GetValue<int>("vchtype",0);
            PageParams["vchcode"] = curVchCode;
            PageParams["isdraft"] = isDraft;
            PageParams["vchtype"] = curVchtype;
            // The selected detail row is captured before the reload so it can be restored after an
            // explicit save.
            int iIndex = Form.DetailVchGrid.SelectedRowIndex;
            Service.GetDatasource2(PageParams, objList =>
            {
                Form.DetailVchGrid.DataSource = objList;
                LoadDetailTitle();
                SetDetailModify();
                if (PageParams.GetValue<bool>("SaveDetFlag", false))
                {
                    Form.DetailVchGrid.SelectedRowIndex = iIndex;
                    PageParams["SaveDetFlag"] = false;
                }
                // Only TraDevVersion 3 goes on to load serial details; other versions finish the
                // load here.
                if (SysData.TraDevVersion != 3)
                {
                    isQuerying = false;
                    return;
                }

                // The serial query uses state BAK in draft mode and DLY otherwise, with dlyorder 0
                // and an empty ptypeid. An empty vchtype or vchcode is replaced by 0.
                PageParams["state"] = isDraft == 1 ? "BAK" : "DLY";
                PageParams["dlyorder"] = 0;
                PageParams["ptypeid"] = string.Empty;

                if (string.IsNullOrEmpty(PageParams.GetValue<string>("vchtype", "")))
                {
                    PageParams["vchtype"] = 0;
                }
                if (string.IsNullOrEmpty(PageParams.GetValue<string>("vchcode", "")))
                {
                    PageParams["vchcode"] = 0;
                }
                // The result replaces vchSnDetails, the list that SetCheckNumber matches scans
                // against.
                Service.LoadVchSnDetails(PageParams, (vchSnList) =>
                {               
                    vchSnDetails = new List<IHashObject>();
                    vchSnDetails = vchSnList;
                    isQuerying = false;
                });
            });
        }
        /// <summary>
        /// 查询加载数据
        /// </summary>
        /// <param name="saveFlag"></param>
        private void LoadNdxData(bool saveFlag = false)
        {
            // isLoading makes the selection handler skip one change, and isDraft takes the mode
            // last chosen in RBMode.
            isLoading = true;
            isDraft = isDraftNow;
            if (!isFirst)
            {
                GetQueryParam();
                // A normal query uses Pager.Refresh. After an explicit save, SaveVchFlag routes
                // the call to RefreshPage with the current PageIndex instead.
                if (!PageParams.GetValue<bool>("SaveVchFlag", false))
                {
                    // rowIndex is captured before the refresh. Afterwards an empty list disables
                    // entry and clears the header and details. Otherwise details load for rowIndex
                    // (0 when nothing was selected), and with saveFlag the selection returns to
                    // that row if it still exists.
                    int rowIndex = Form.VchGrid.SelectedRowIndex;
                    Form.VchGrid.Pager.Refresh(PageParams, () =>
                    {
                        if (Form.VchGrid.DataSource.Count <= 0)
                        {
                            Form.Number.IsEnabled = false;
                            Form.BarCode.IsEnabled = false;
                            Form.BarCode.Value = string.Empty;
                            Form.Number.Value = 1;
                            Form.CheckDate.Text = string.Empty;
                            Form.Operator.Text = string.Empty;
                            Form.DetailVchGrid.Clear();
                            isQuerying = false;
                            return;
                        }
                        rowIndex = rowIndex < 0 ? 0 : rowIndex;
                        LoadDetailData(rowIndex);
                        if (saveFlag && (rowIndex < Form.VchGrid.RowCount))
                        {
                            Form.VchGrid.SelectedRowIndex = rowIndex;
                        }
                    });
                }
                else
                {
                    int rowIndex = Form.VchGrid.SelectedRowIndex;
                    Form.VchGrid.Pager.RefreshPage(PageParams, Form.VchGrid.Pager.PageIndex, () =>
                    {
                        // The flag is cleared first, so the next load is a normal query again.
                        PageParams["SaveVchFlag"] = false;
                        if (Form.VchGrid.DataSource.Count <= 0)
                        {
                            Form.Number.IsEnabled = false;
                            Form.BarCode.IsEnabled = false;
                            Form.BarCode.Value = string.Empty;
                            Form.Number.Value = 1;
                            Form.CheckDate.Text = string.Empty;
                            Form.Operator.Text = string.Empty;
                            Form.DetailVchGrid.Clear();
                            return;
                        }
                        rowIndex = rowIndex < 0 ? 0 : rowIndex;
                        if (saveFlag && (rowIndex < Form.VchGrid.RowCount))
                        {
                            Form.VchGrid.SelectedRowIndex = rowIndex;
                        }
                        // Here the selection is restored before details load, so the details
                        // follow the row that is actually selected.
                        LoadDetailData(Form.VchGrid.SelectedRowIndex);
                    });
                }
            }
        }
        /// <summary>
        /// Copies the filter controls into PageParams. The dates are taken as the controls' text,
        /// and isdraft is the RBMode value itself.
        /// </summary>
        private void GetQueryParam()
        {
            PageParams["btypeid"] = Form.Btype.Value;
            PageParams["loginid"] = UserInfo.UserID;
            PageParams["number"] = Form.VchCodeEdit.Value;

            PageParams["begindate"] = Form.StartDate.Text;
            PageParams["enddate"] = Form.EndDate.Text;
            PageParams["vchtype"] = Service.GetVchType();
            PageParams["isdraft"] = Form.RBMode.Value;
        }
        /// <summary>
        /// 初始化单据加载记录
        /// </summary>
        private void IniLoadNdxData()
        {
            // After loading, an empty or missing voucher list disables barcode and quantity entry
            // and blanks the check date and operator. The detail grid is cleared only when a list
            // object exists. Otherwise the check header is refreshed.
            LoadNdxData();
            if (Form.VchGrid.DataSource == null || Form.VchGrid.DataSource.Count <= 0)
            {
                Form.Number.IsEnabled = false;
                Form.BarCode.IsEnabled = false;
                Form.BarCode.Value = string.Empty;
                Form.Number.Value = 1;
                Form.CheckDate.Text = string.Empty;
                Form.Operator.Text = string.Empty;
                if (Form.VchGrid.DataSource != null)
                {
                    Form.DetailVchGrid.Clear();
                }
                return;
            }
            if (Form.VchGrid.DataSource.Count > 0)
            {
                LoadDetailTitle();
            }
        }
        /// <summary>
        /// 初始化条码输入值
        /// </summary>
        internal void LoadDetailTitle()
        {
            // Resets scan input to a quantity of 1 and an empty code, then shows who saved the
            // selected voucher's check and when. With no stored date, today is shown. With no
            // stored operator, the current user's name is shown; otherwise the efullname cached
            // for that etype id.
            Form.CheckDate.Label = "校验日期：";
            Form.Operator.Label = "校验人：";
            Form.Number.Value = 1;
            Form.BarCode.Value = string.Empty;
            string operatorId = string.Empty;
            string saveDate = string.Empty;
            string user = string.Empty;
            if (Form.VchGrid.SelectedRowIndex > -1)
            {
                string vchCode = Form.VchGrid.SelectedRowData.GetValue<string>("vchcode");
                IHashObject saveVal = Service.GetOperatorIdAndSaveData(vchCode);
                operatorId = saveVal.GetValue<string>("operatorid", string.Empty);
                saveDate = saveVal.GetValue<string>("savedate", string.Empty);
                if (saveDate == string.Empty)
                {
                    saveDate = Convert.ToDateTime(DateTime.Now).ToString("yyyy-MM-dd");
                }
                if (operatorId == string.Empty)
                {
                    user = UserInfo.UserName;
                }
                else
                {
                    user = AppUtilsClient.GetBaseInfoCacheKeyValue("etype", operatorId, "efullname").ToString();
                }
            }
            Form.CheckDate.Text = saveDate;
            Form.Operator.Text = user;
            // Runs after the header is filled so entry stays disabled when the detail grid has no
            // rows.
            SetButtonIsEnbled();
        }
        /// <summary>
        /// 设置按钮是否可用
        /// </summary>
        private void SetButtonIsEnbled()
        {
            // Only ever disables. SetDetailModify enables entry again once details load.
            if ((Form.DetailVchGrid.DataSource == null) || (Form.DetailVchGrid.DataSource.Count == 0))
            {
                Form.Number.IsEnabled = false;
                Form.BarCode.IsEnabled = false;
            }
        }
        /// <summary>
        /// 按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BarCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (!CheckQueryDate())
            {
                return;
            }
            // Only Enter, key code 13, acts. An empty code shows a prompt that also mentions
            // serial numbers when TraDevVersion is 3.
            int keyCode = e.PlatformKeyCode;
            if (keyCode == 13)
            {
                if (Form.BarCode.Text.Trim() == string.Empty)
                {
                    string showMsg = SysData.TraDevVersion == 3 ? "请输入条码或序列号！" : "请输入条码！";
                    GraspMessageBox.Show(showMsg);
                    Form.Number.Value = 1;
                    Form.BarCode.Focus(true);
                    return;
                }
                // After each scan the quantity goes back to 1 and the code box is cleared and
                // refocused, ready for the next scan.
                SetCheckNumber();
                Form.Number.Value = 1;
                Form.BarCode.Text = string.Empty;
                Form.BarCode.Focus(true);
            }
        }
        /// <summary>
        /// 条码为空时，空格不可用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BarCode_KeyPress(object sender, Galbenia.Windows.Controls.KeyPressEventArgs e)
        {
            // A space is swallowed only while the box is empty, so a code cannot begin with a
            // space.
            if (e.Char == ' ' && Form.BarCode.Text == string.Empty)
            {
                e.Handled = true;
            }
        }
        private void Number_KeyPress(object sender, Galbenia.Windows.Controls.KeyPressEventArgs e)
        {
            // Swallows the minus sign, so the scan quantity cannot be typed as negative.
            if (e.Char == '-')
            {
                e.Handled = true;
            }
        }
        private void SetCheckNumber()
        {
            // Commits pending grid edits before the rows are read.
            Form.DetailVchGrid.SaveData();
            string sCode =  Form.BarCode.Text.Trim();

            IHashObject matchSnObj = new HashObject();
            //匹配到的序列号数量
            int snCount = 0;
            // When TraDevVersion is 3, the code is first tried as a serial number. With exactly
            // one match, the serial is added to its row and checkedqty rises by 1. With no match,
            // the code falls through to the barcode lookup below.
            if (SysData.TraDevVersion == 3)
            {
                if (vchSnDetails != null)
                {
                    foreach (IHashObject snDetail in vchSnDetails)
                    {
                        // Only the first match is copied into matchSnObj. A second match stops the
                        // loop, and the scan is refused as ambiguous.
                        if (sCode == snDetail.GetValue<string>("snno"))
                        {
                            snCount++;
                            //如果匹配到不止一行序列号,跳出循环
                            if (snCount > 1)
                            {
                                break;
                            }
                            snDetail.CopyTo(matchSnObj);
                        }                       
                    }
                }
                //如果匹配到序列号
                if (snCount > 0)
                {
                    if (snCount > 1)
                    {
                        GraspMessageBox.Show("此序列号对应多个商品，请手动选择序列号！");
                        return;
                    }

                    List<IHashObject> list = ClientBillUtils.TransformList(Form.DetailVchGrid.SaveData());
                    // The serial number is matched to its detail row by goods id and dlyorder.
                    // FirstOrDefault returns null when no row matches, and the scan is then ignored.
                    IHashObject rowData = list.FirstOrDefault(o => o.GetValue<string>("ptypeid") == matchSnObj.GetValue<string>("ptypeid") 
                        && o.GetValue<int>("dlyorder") == matchSnObj.GetValue<int>("dlyorder"));
                    if (rowData == null)
                    {
                        return;
                    }
                    IList snList = rowData.GetValue<IList>("sndetails");
                    if (snList == null)
                    {
                        snList = new ArrayList();
                    }
                    List<IHashObject> lstSn = ClientBillUtils.TransformList(snList);

                    // A serial already in the row's sndetails has been counted, so it is refused.
                    if (lstSn.Where(o => o.GetValue<string>("snno") == matchSnObj.GetValue<string>("snno")).Count() > 0)
                    {
                        GraspMessageBox.Show("此序列号已被校验！");
                        return;
                    }

                    // A copy is stored, tagged with the current voucher code and type. The row's
                    // checkedqty then grows by 1 through SetDetailData, which also recomputes
                    // diffqty.
                    IHashObject ajdSnObj = new HashObject();
                    matchSnObj.CopyTo(ajdSnObj);
                    ajdSnObj["vchcode"] = curVchCode;
                    ajdSnObj["vchtype"] = curVchtype;
                    snList.Add(ajdSnObj);
                    rowData["sndetails"] = snList;
                    SetDetailData(rowData, rowData.GetValue<decimal>("checkedqty", 0) + 1);
                    return;
                }
            }
           
            // IsUnique returns the goods id, unit and kwtypeid for the barcode, plus a result flag
            // that is false when the barcode matches several goods.
            IHashObject result = Service.IsUnique(sCode);
            string ptypeID = result.GetValue<string>("ptypeid", string.Empty);
            int unitID = result.GetValue<int>("unitid", 0);
            bool isUnique = result.GetValue<bool>("result", false);
            string kwTypeid = result.GetValue<string>("kwtypeid", string.Empty);
            if (!isUnique) 
            { 
                GraspMessageBox.Show("此条码对应多个商品，请在表体手动输入校验数量！"); 
                return; 
            } 
            // A scan quantity of 0 or less adds nothing.
            if (Convert.ToDecimal(Form.Number.Value) > 0) 
            { 
                CheckedQtyAdd(ptypeID, unitID, kwTypeid); 
            }
        }

        /// <summary>
        /// 商品校验增加
        /// </summary>
        /// <param name="ptypeID"></param>
        private void CheckedQtyAdd(string ptypeID, int unitID, string kwtypeid)
        {
            decimal dSumChkQty = 0; //大于0的情况下控制系列商品下当前行的校验数量最多为差异数量
            // dNumber is the scan quantity rounded to the quantity scale. FindRow returns the
            // first detail row with the same goods, unit and kwtypeid; -1 means the scanned goods
            // are not on this voucher.
            decimal dNumber = FormatData.FormatQty((decimal?)Convert.ToDecimal(Form.Number.Value));
            int currentRow = FindRow(0, ptypeID, unitID, kwtypeid);
            if (currentRow == -1)
            {
                UIUtils.CheckAlert(true, "此商品与单据中商品不符，请重新校验。");
                return;
            }
            // Under TraDevVersion 3, goods with casnmancode 1 are not counted by quantity. The
            // serials already assigned to all their rows with this unit are gathered, and the
            // serial dialog opens instead.
            if (SysData.TraDevVersion == 3)
            {
                IHashObject ptypeInfo = AppUtilsClient.GetbaseInfoCach("ptype", ptypeID);
                if (ptypeInfo == null)
                {
                    return;
                }
                if (ptypeInfo.GetValue<int>("casnmancode", 0) == 1)
                {
                    List<IHashObject> list = ClientBillUtils.TransformList(Form.DetailVchGrid.SaveData());
                    IList rowList = list.Where(o => o.GetValue<string>("ptypeid") == ptypeID && o.GetValue<int>("unitid") == unitID).ToList();
                    if (rowList == null || rowList.Count == 0)
                    {
                        return;
                    }
                    IList snLists = new ArrayList();
                    foreach (IHashObject row in rowList)
                    {
                        IList snLists1 = row.GetValue<IList>("sndetails", null);
                        if (snLists1 == null || snLists1.Count == 0)
                        {
                            continue;
                        }
                        foreach (IHashObject snDetails in snLists1)
                        {
                            snLists.Add(snDetails);
                        }
                    }
                    ShowSnCheckInfo(ptypeID,unitID,snLists);
                    return;
                }
            }
            // Spreads dNumber over the matching rows in grid order. Each row with a positive
            // diffqty is filled to its qty before moving on, and the last matching row takes any
            // remainder. For example, scanning 5 over unchecked rows with qty 3 and 4: the first
            // row gets 3, leaving 2, and the second gets 0 plus 2.
            while (currentRow < Form.DetailVchGrid.DataSource.Count) 
            { 
                IHashObject rowData = Form.DetailVchGrid.FindRowData(currentRow);
                decimal dDiffQty = FormatData.FormatQty(rowData.GetValue<decimal>("diffqty", 0)); 
                if (dDiffQty > 0)
                {
                    if (dNumber > dDiffQty)
                    {
                        dNumber -= dDiffQty;
                        Form.DetailVchGrid.SelectedRowIndex = currentRow;
                        SetDetailDate(currentRow, rowData.GetValue<decimal>("qty", 0));
                        if (FindRow(currentRow + 1, ptypeID, unitID, kwtypeid) == -1)
                        {
                            dSumChkQty = rowData.GetValue<decimal>("checkedqty", 0);
                            Form.DetailVchGrid.SelectedRowIndex = currentRow;
                            SetDetailDate(currentRow, dNumber + dSumChkQty);
                            break;
                        }
                        else
                        {
                            currentRow = FindRow(currentRow + 1, ptypeID, unitID, kwtypeid);
                        }
                        continue;
                    }
                    else
                    {
                        Form.DetailVchGrid.SelectedRowIndex = currentRow;
                        SetDetailDate(currentRow, rowData.GetValue<decimal>("checkedqty", 0) + dNumber);
                        break;
                    }
                }
                else
                {
                    // A row with no positive difference is skipped unless no matching row follows,
                    // in which case the amount is added to that row.
                    if (FindRow(currentRow + 1, ptypeID, unitID, kwtypeid) == -1)
                    {
                        dSumChkQty = rowData.GetValue<decimal>("checkedqty", 0);
                        Form.DetailVchGrid.SelectedRowIndex = currentRow;
                        SetDetailDate(currentRow, dNumber + dSumChkQty);
                        break;
                    }
                    else
                    {
                        currentRow = FindRow(currentRow + 1, ptypeID, unitID, kwtypeid);
                        continue;
                    }
                }
            }
        }
        /// <summary>
        /// Returns the index of the first row from currentRow onward that matches goods id, unit
        /// and kwtypeid, or -1. The search direction depends on the scan quantity; CheckedQtyAdd
        /// calls this only with a positive quantity, so the forward search is the path it uses.
        /// </summary>
        private int FindRow(int currentRow, string ptypeID, int unitID, string kwtypeid)
        {
            int curRow = -1;
            if (Convert.ToDecimal(Form.Number.Value) > 0)
            {
                int count = Form.DetailVchGrid.DataSource.Count;
                for (int i = currentRow; i < count; i++)
                {
                    IHashObject row = Form.DetailVchGrid.FindRowData(i);
                    string dPtypeid = row.GetValue<string>("ptypeid", string.Empty);
                    int dUnitid = row.GetValue<int>("unitid", 0);
                    string dKwTypeid = row.GetValue<string>("kwtypeid", string.Empty);
                    if (dPtypeid == ptypeID && dUnitid == unitID && dKwTypeid == kwtypeid)
                    {
                        curRow = i;
                        break;
                    }
                }
            }
            else
            {
                int count = 0;
                for (int i = currentRow; i > count; i--)
                {
                    IHashObject row = Form.DetailVchGrid.FindRowData(i);
                    string dPtypeid = row.GetValue<string>("ptypeid", string.Empty);
                    int dUnitid = row.GetValue<int>("unitid", 0);
                    string dKwTypeid = row.GetValue<string>("kwtypeid", string.Empty);
                    if (dPtypeid == ptypeID && dUnitid == unitID && dKwTypeid == kwtypeid)
                    {
                        curRow = i;
                        break;
                    }
                }
            }
            return curRow;
        }
        /// <summary>
        /// 校验数量数据格式化
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="dNumber"></param>
        private void SetDetailData(IHashObject rowData, decimal dNumber)
        {
            // Every checked-quantity change goes through here, and saving is enabled first. The
            // new value must not exceed 1000000000, and qty minus it must stay within plus or
            // minus 1000000000; otherwise a message is shown and the row keeps its values.
            Form.BtnSave.IsEnabled = true;
            if (dNumber > 1000000000)
            {
                GraspMessageBox.Show("校验数量已超过系统最大值!"); 
                dNumber = 1000000000;             
                return; 
            }
            

            decimal dDiffNumber = 0;
            decimal qty = rowData.GetValue<decimal>("qty", 0);

            // The difference is qty minus the checked value: qty 10 and 7 checked gives 3, and 12
            // checked gives -2.
            dDiffNumber = qty - dNumber;
            if (dDiffNumber > 1000000000 || dDiffNumber < -1000000000)
            {
                GraspMessageBox.Show("差异数量已超过系统最大值!");
                dDiffNumber = Math.Round(dDiffNumber / 1000000000) * dDiffNumber;
           
                return;
            }
            rowData["checkedqty"] = dNumber;
            rowData["diffqty"] = dDiffNumber;
            
            // A zero quantity drops the row's serial details, so clearing a row also clears its
            // serials.
            if (dNumber == 0)
            {
                rowData["sndetails"] = null;
            }
            // The row is written back at its own __rowIndex position so the grid shows the new
            // values.
            Form.DetailVchGrid.ModifyRowData(rowData.GetValue<int>("__rowIndex"), rowData, true);

        }
        /// <summary>
        /// 设置表格校验数量
        /// </summary>
        /// <param name="rIndex"></param>
        /// <param name="dNumber"></param>
        private void SetDetailDate(int rIndex, decimal dNumber)
        {
            // Index-based form: fetches the row by grid index, then applies SetDetailData.
            IHashObject rowData = Form.DetailVchGrid.FindRowData(rIndex);
            SetDetailData(rowData, dNumber);
        }
        private void SetDetailModify()
        {
            // A voucher whose redold value is T makes the detail grid read-only and disables
            // scanning, quantity and clearing. Any other voucher enables them again. With no
            // voucher selected, the current state stays.
            int currentRow = Form.VchGrid.SelectedRowIndex;
            if (currentRow == -1)
            {
                return;
            }
            IHashObject rowData = Form.VchGrid.FindRowData(currentRow);
            string redOld = rowData.GetValue<string>("redold", string.Empty);
            if (redOld == "T")
            {
                Form.DetailVchGrid.IsReadOnly = true;
                Form.BarCode.IsEnabled = false;
                Form.Number.IsEnabled = false;
                Form.BtnClear.IsEnabled = false;
            }
            else
            {
                Form.DetailVchGrid.IsReadOnly = false;
                Form.BarCode.IsEnabled = true;
                Form.Number.IsEnabled = true;
                Form.BtnClear.IsEnabled = true;
            }

        }
        /// <summary>
        /// 改变校验数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoCheckedQtyChange(object sender, Galbenia.Windows.Controls.ColumnChangeEventArgs e)
        {
            // Recomputes diffqty after checkedqty is edited in the grid: qty 8 with 10 checked
            // gives -2. A difference above 1000000000 shows a message and leaves diffqty as it
            // was.
            IHashObject rowData = (IHashObject)e.RowData;
            if (rowData == null)
            {
                return;
            }
            decimal dChkQty = FormatData.GetHashObject<decimal>(rowData, "checkedqty", 0);
            decimal dQty = FormatData.GetHashObject<decimal>(rowData, "qty", 0);
            if (dChkQty <= -1000000000)
            {
                dChkQty = -100000000;
                rowData["checkedqty"] =dChkQty;
            }
            decimal dDiffQty = dQty - dChkQty;
            if (dDiffQty > 1000000000)
            {
                CarpaClient.GraspMessageBox.Show("差异数量已超过系统最大值");
                return;
            }
            rowData["diffqty"] = dDiffQty;
            Form.DetailVchGrid.ModifyRowData(e.RowIndex, rowData, true);
        }
        internal void OnRBModeChange(object sender, EventArgs e)
        {
            // Ignored while querying or when the dates are reversed.
            if (isQuerying)
            {
                return;
            }
            if (!CheckQueryDate())
            {
                return;
            }
            // An RBMode value of 1 or 0 selects draft or non-draft vouchers through isDraftNow.
            // The new mode reaches isDraft at the next load.
            if (Form.RBMode.Value.ToString() == "1")
            {
                isDraftNow = 1;
            }
            else if (Form.RBMode.Value.ToString() == "0")
            {
                isDraftNow = 0;
            }
            // A checkedqty edit still in progress is registered first. Edits are then offered for
            // saving, and the voucher list is searched again after either answer.
            CheckQtyIsChange();
            if (Form.BtnSave.IsEnabled)
            {
                string msg = "校验信息已被修改，是否要保存？";
                GraspMessageBox.Confirm(msg, delegate(bool OK)
                {
                    if (OK)
                    {
                        SaveDetailDate();                        
                    }
                    Form.BtnSave.IsEnabled = false;
                    Search();
                });
            }
            else
            {
                Search();
            }
        }
        internal void DoHelp(object sender, EventArgs e)
        {
            // Opens help keyed by the page title.
            CarpaClient.HelpOcx helpObj = new CarpaClient.HelpOcx();
            helpObj.UseHelpChm(Form.Title);
        }
        internal void DoRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            // Rows whose rowfontcolor is T are drawn in red.
            IHashObject rowData = (IHashObject)e.RowData;
            if (rowData == null)
            {
                return;
            }
            string colorValue = rowData.GetValue<string>("rowfontcolor");
            if (colorValue == "T")
            {
                e.TextColor = "red";
            }

        }

        /// <summary>
        /// Applies the same red-text rule as DoRowRendering.
        /// </summary>
        internal void DoRowRendering1(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject rowData = (IHashObject)e.RowData;
            if (rowData == null)
            {
                return;
            }
            string colorValue = rowData.GetValue<string>("rowfontcolor");
            if (colorValue == "T")
            {
                e.TextColor = "red";
            }
        }

        protected void ReportPrintLimit()
        {
            if (CarpaClient.Common.LimitUtils.Limit(248, CarpaServer.Common.Proxy.OperatorLimit.R))
            {
                return;
            }
            PrintAndExportLimit pined = new PrintAndExportLimit(Form);
            pined.IsExport = true;
            pined.IsPrint = CarpaClient.Common.LimitUtils.Limit(248, CarpaServer.Common.Proxy.OperatorLimit.R);
            pined.XWPrintAllow();
            pined.GridAllowExport();
            pined.VisiblePannel();
        }
        internal void DoLoaded(object sender, EventArgs e)
        {
            // Tab focus cycles within the page, wrapping from the last control back to the first.
            Form.TabNavigation = KeyboardNavigationMode.Cycle;
        }
        #endregion

        internal void DoDetailVchGridKeyDown(object sender, KeyEventArgs e)
        {
            // Acts only while a checkedqty edit is flagged and that column has focus, with a row
            // selected.
            if (!PageParams.GetValue<bool>("ChangeFlag", false) || Form.DetailVchGrid.FocusedColumn.DataField != "checkedqty")
            {
                return;
            }
            IHashObject rowData = Form.DetailVchGrid.SelectedRowData;
            if (rowData == null || rowData.Count == 0)
            {
                return;
            }

            // Editing keys store the cell's current value as BeforQty; an empty value after
            // Backspace or Delete is stored as 0. Modifier, lock, Insert, Menu and F1 to F10 keys
            // leave BeforQty untouched.
            switch (e.PlatformKeyCode)
            {
                case 8:     // Backspace
                case 46:    // Delete
                    {
                        string beQty = rowData.GetValue<string>("checkedqty");
                        PageParams["BeforQty"] = beQty == string.Empty ? "0" : beQty;
                        break;
                    }
                case 16:    // Shift
                case 17:    // Ctrl
                case 18:    // Alt
                case 19:    // Pause
                case 20:    // CapsLock
                case 45:    // Insert
                case 91:    // Left Windows
                case 93:    // Menu
                case 112:   // F1
                case 113:
                case 114:
                case 115:
                case 116:
                case 117:
                case 118:
                case 119:
                case 120:
                case 121:   // F10
                case 144:   // NumLock
                case 145:   // ScrollLock
                    break;
                default:
                    {
                        PageParams["BeforQty"] = rowData.GetValue<string>("checkedqty");
                        break;
                    }
            }
        }
        internal void DoAfterDataBind(object sender, EventArgs e)
        {
            // Only TraDevVersion 3 with a voucher selected reloads the checked serials after each
            // bind of the detail grid.
            if (SysData.TraDevVersion != 3)
            {
                return;
            }
            if (curRow == -1)
            {
                return;
            }
            // Each detail row is given, through ReportCommon.setsn, the serials that share its
            // dlyorder. For example, serials with dlyorder 1, 1 and 2 give two to the row with
            // dlyorder 1 and one to the row with dlyorder 2. Rows with no serials are skipped.
            Service.LoadCheckInfoSnDetails(curVchCode, curVchtype, (snList) =>
            {                
                int dlyorder = 0;
                int row = -1;
                IList set;
                IList temp = Form.DetailVchGrid.SaveData();
                for (int i = 0; i < temp.Count; i++)
                {
                    set = new ArrayList();
                    dlyorder = ((IHashObject)temp[i]).GetValue<int>("dlyorder");
                    for (int j = 0; j < snList.Count; j++)
                    {
                        if (((IHashObject)snList[j]).GetValue<int>("dlyorder") == dlyorder)
                        {
                            row = i;
                            set.Add((IHashObject)snList[j]);
                        }
                    }
                    if (row == -1 || set.Count == 0)
                    {
                        continue;
                    }
                    CarpaClient.Common.ReportCommon.setsn(Form.DetailVchGrid, row, set);                   
                }
            });
                       
        }
        internal void DoCheckQtyDoubleClick(object sender, EventArgs e)
        {
            // Opens the serial dialog only when TraDevVersion is 3, the grid is editable and the
            // goods' casnmancode is nonzero.
            if (SysData.TraDevVersion != 3)
            {
                return;
            }
            if (Form.DetailVchGrid.IsReadOnly)
            {
                return;
            }
            IHashObject rowData = Form.DetailVchGrid.SelectedRowData;
            if (rowData == null)
            {
                return;
            }
            int seriaMgr = Convert.ToInt32(AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", rowData.GetValue<string>("ptypeid", string.Empty), "casnmancode"));
            if (seriaMgr == 0)
            {
                return;
            }
            // The row's current serials and its dlyorder are passed, so the result replaces only
            // this row's list.
            ShowSnCheckInfo(rowData.GetValue<string>("ptypeid"), rowData.GetValue<int>("unitid"), rowData.GetValue<IList>("sndetails"), rowData.GetValue<int>("dlyorder"));
          
        }

        /// <summary>
        /// Opens GetSnEditAction modally for one goods item. It passes the voucher, state BAK or
        /// DLY from isDraft, the dlyorder and the serials already assigned. A dlyorder of 0, used
        /// on the barcode path, means every row of these goods and unit takes part.
        /// </summary>
        private void ShowSnCheckInfo(string ptypeID, int unitID, IList snCurDetails ,int dlyorder = 0)
        {           
            GetSnEditAction action = new GetSnEditAction();

            IHashObject para = new HashObject();
            para["view"] = "W";
            para["mode"] = "C";
            para["status"] = "R";
            para["ptypeid"] = ptypeID;
            para["etypeid"] = UserInfo.UserID;
            para["state"] = isDraft == 1 ? "BAK" : "DLY";
            para["vchcode"] = curVchCode;
            para["vchtype"] = curVchtype;
            para["dlyorder"] = dlyorder;
            para["sndetails"] = snCurDetails;

            para.CopyTo(action.PageParams);
            action.Form.Ok += (sender1, e1) =>
                {
                    IList retrunSnDetailList = action.ReturnData;
                    if (retrunSnDetailList == null)
                    {
                        return;
                    }
                    // The target rows have the same goods id and unit, and also the same dlyorder
                    // when one was given.
                    IList rowList = ClientBillUtils.TransformList(Form.DetailVchGrid.SaveData()).Where(o =>
                        o.GetValue<string>("ptypeid") == ptypeID && o.GetValue<int>("unitid") == unitID && (dlyorder == 0 || (dlyorder > 0 && o.GetValue<int>("dlyorder") == dlyorder))).ToList();
                    if (rowList == null || rowList.Count == 0)
                    {
                        return;
                    }
                    IList snLists;
                    IList sourceSnLists;
                    foreach (IHashObject row in rowList)
                    {
                        snLists = new ArrayList();
                        // With dlyorder 0, each row takes only the returned serials that carry its
                        // own dlyorder; with a given dlyorder, the single row takes the whole
                        // list. For example, 3 serials with dlyorder 1, 1 and 2 give rows 1 and 2
                        // the quantities 2 and 1.
                        if (dlyorder <= 0)
                        {
                            sourceSnLists = ClientBillUtils.TransformList(retrunSnDetailList).Where(o => o.GetValue<string>("ptypeid") == ptypeID && o.GetValue<int>("dlyorder") == row.GetValue<int>("dlyorder")).ToList();
                        }
                        else
                        {
                            sourceSnLists = retrunSnDetailList;
                        }
                        foreach (IHashObject snList in sourceSnLists)
                        {
                            // Each serial is stamped with the current voucher type before it is
                            // stored on the row.
                            snList["vchtype"] = curVchtype;
                            snLists.Add(snList);
                        }
                        row["sndetails"] = snLists;
                        // checkedqty becomes the row's serial count, and diffqty is recomputed; an
                        // empty list sets 0 and clears the serials.
                        SetDetailData(row, snLists.Count);
                    }                    
                };
            action.ExecuteModal();
            PageParams["status"] = "R";
        }
    }
}
