/*
 * Runs the entry form for a delivery apply bill (要货申请单). It sets which controls can be edited and
 * which buttons show, based on permissions and on whether the form is in audit mode. It fills grid
 * rows from product selections, using the warehouses chosen in the header. It also validates and
 * saves the bill as a draft. Saving goes through doVaildata, then BeforeSaveCheckData and
 * ValidateCustom, a confirmation, a server check for a duplicate bill code, SaveBill, and finally
 * AfterSave, which may print before it reloads or closes the form. Form.BillNumberId is the shared
 * state, and the value -1 turns off the draft-button logic, the bill-check button and the
 * print-count display.
 */
using System;
using SelneFen.Vch;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.QP.Vch;
using CarpaClient.Utils;
using CarpaClient.Vch;
using CarpaServer.Base.Proxy;
using CarpaServer.Common.Proxy;
using CarpaServer.Stock.Proxy;
using CarpaServer.Vch.Proxy;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 要货申请单录入
    /// </summary>
    public class DeliveryApplyBillAction : GoodsBillAction<DeliveryApplyBillForm, DeliveryApplyBillServiceProxy>
    {
        public override void Initialize()
        {
            // The base class is initialised first so the form and its controls exist before the
            // draft button's visibility is changed.
            base.Initialize();

            // The draft button is only adjusted when BillNumberId is not -1; otherwise it keeps
            // the visibility the base class or the form layout gave it.
            if (Convert.ToInt32(Form.BillNumberId.Value) != -1)
            {
                #region 设置保存草稿可见
                // In state "原始单据" or "拒绝" the draft button follows the bill-edit permission; in
                // any other state it is hidden.
                if (Form.PageParams.GetValue<string>("billstatename") == "原始单据" || Form.PageParams.GetValue<string>("billstatename") == "拒绝")
                {
                    Form.VaildataDraft.IsVisible = Limit.LIMIT_ERP_GETGOODS_BILL_EDIT;// 单据修改权限
                }
                else
                {
                    Form.VaildataDraft.IsVisible = false;
                }
                #endregion
            }
        }

        /// <summary>
        /// 设置界面显示。
        /// </summary>
        public override void _refreshUI()
        {


            DeliveryApplyBillForm form = this.Form;
            // The hidden field holds "1" for a read-only form; any other value, including empty,
            // leaves the form editable.
            string FormMode = form.hdnGridReadOnly.Value.ToString();
            //通过审核打开单据
            if (this.PageParams.GetValue<bool>("isauditbill"))
            {
                // Writing "1" back into the hidden field means later readers of that field, such
                // as DoUpFile's readonly parameter, also see the form as read-only.
                form.hdnGridReadOnly.Value = "1";
                FormMode = "1";
            }
            bool editable = FormMode != "1";

            // These header controls are enabled or disabled together; controls not in this array
            // keep their own state.
            IControl[] editCtrls = {form.BillDate, form.BillCode, form.Employee, form.Department,
                               form.StockIn,form.StockOut, form.Explain, form.Comment,
                               form.Subsite,
                               form.entryCode, };
            BatchEnabled(editCtrls, editable);
            FloatingControlImplement.ClearAllPopup(base.Form);
            // When BillNumberId is -1 the print-count display is cleared.
            if (Convert.ToInt32(this.Form.BillNumberId.Value) == -1)
            {
                ClientBillUtils.ClearPrintCountControl(base.Form);
            }
            //-- 分录

            this.Form.Grid.IsReadOnly = !editable;
            // Deleting rows by hotkey follows the same editable flag as the grid, so a read-only
            // grid cannot lose rows this way.
            this.Form.Grid.IsCanDeleteRowByHotKey = editable;

            //是否可修改申请人
            if (UserConfig.BillEditEmployee && UserInfo.UserID != "00001")
                this.Form.Employee.IsReadOnly = true;
            // 删除制列
            foreach (var column in this.Form.Grid.Columns)
            {
                // The row-delete column is hidden both at runtime and in its design visibility
                // when the form is not editable.
                if (column is RowDeleteColumn)
                {
                    column.IsVisible = editable;
                    column.DesignVisible = editable;
                }
            }
            // In a modal form the audit button is hidden, but its enabled state is still set from
            // the permission below.
            if (form.IsModal)
            {
                form.AuditBill.IsVisible = false;
            }
            #region 单据权限
            this.Form.AuditBill.IsEnabled = Limit.LIMIT_ERP_GETGOODS_BILL_LOAD; //单据号引用权限
            #endregion
            #region 辅助功能
            // The bill-check button needs both a BillNumberId other than -1 and the bill-check
            // permission.
            this.Form.btnQueryBill.IsVisible = Convert.ToInt32(this.Form.BillNumberId.Value) != -1 && Limit.LIMIT_BILLCENTEROT_BILLCHECK;//单据检查权限
            #endregion
            #region 打印权限
            this.Form.acReport.AllowExport = Limit.LIMIT_ERP_GETGOODS_BILL_EXPORT;
            this.Form.acReport.AllowPrint = Limit.LIMIT_ERP_GETGOODS_BILL_PRINT;
            #endregion
            // GetPrintConfig chooses which print option applies to this bill, and
            // SetBillPrintLimit uses that result for the pack.
            bool ifDraftPrir = GetPrintConfig((int)Form.BillNumberId.Value);
            BillPrintLimitUtils.SetBillPrintLimit(Pack, ifDraftPrir);
        }

        #region events

        /// <summary>
        /// 选择商品后重新计算
        /// </summary>
        public override void AfterPTypeSelector(SelectorSelectedEventArgs e, DataGrid grid, IList data, Boolean ifMult)
        {
            if (data == null)
            {
                return;
            }
            currentGrid = grid;
            // For a single selection, the selected row is replaced if one exists; otherwise a new
            // row is appended after CheckCanAppend.
            if (ifMult == false)
            {
                IHashObject selectData = data[0] as IHashObject;
                if (grid.SelectedRowData != null && grid.SelectedRowData.Count > 0)
                    grid.ModifySelectedRowData(this.GetSelectedPtypeRowData(selectData));
                else
                {
                    grid.CheckCanAppend();
                    grid.AppendRowData(this.GetSelectedPtypeRowData(selectData));
                }
            }
            else
            {
                // For a multiple selection, the first item overwrites the selected row if there is
                // one, and every later item is appended. For example, three products with a row
                // selected give one modified row and two new rows; with no row selected, all three
                // are appended.
                int i = 0;
                foreach (IHashObject obj in data)
                {
                    if (i == 0 && grid.SelectedRowData != null && grid.SelectedRowData.Count > 0)
                        grid.ModifySelectedRowData(this.GetSelectedPtypeRowData(obj));
                    else
                    {
                        grid.CheckCanAppend();
                        grid.AppendRowData(this.GetSelectedPtypeRowData(obj));
                    }
                    i++;
                }
            }
            // Focus moves to the mqty column so the user can enter the requested quantity next.
            this.Form.Grid.FindColumn("mqty").Focus();
        }

        //获取选择后rowdata
        private IHashObject GetSelectedPtypeRowData(IHashObject selectedRowData)
        {
            // The selection record is converted by ToRowData, and the fields the grid needs are
            // then copied out explicitly.
            IHashObject rowData = this.ToRowData(selectedRowData);
            IHashObject Data = new HashObject();
            Data["typeid"] = rowData.GetValue<string>("typeid");
            Data["usercode"] = rowData.GetValue<string>("usercode");
            Data["fullname"] = rowData.GetValue<string>("fullname");
            Data["itemid"] = rowData.GetValue<int>("itemid");
            Data["itemname"] = rowData.GetValue<string>("itemname");
            Data["customitemid"] = rowData.GetValue<string>("customitemid");
            Data["customitemfrom"] = rowData.GetValue<string>("customitemfrom");
            Data["customitemname"] = rowData.GetValue<string>("customitemname");
            Data["iscombine"] = rowData.GetValue<int>("iscombine");
            Data["standard"] = rowData.GetValue<string>("standard");
            Data["type"] = rowData.GetValue<string>("type");
            Data["unit"] = rowData.GetValue<string>("unit");
            // baseunit and baseunitid take the same unit and unitid values as unit and unitid, so
            // a new row starts on the base unit.
            Data["baseunit"] = rowData.GetValue<string>("unit");
            Data["baseunitid"] = rowData.GetValue<int>("unitid");
            Data["unitid"] = rowData.GetValue<int>("unitid");
            Data["munitid"] = rowData.GetValue<int>("munitid");
            // The warehouse fields come from the header controls, not from the product, so each
            // new row carries the current outbound and inbound warehouses.
            Data["ktypeid"] = this.Form.StockOut.Value;
            Data["kfullname"] = this.Form.StockOut.Text;
            Data["inktypeid"] = this.Form.StockIn.Value;
            Data["inkfullname"] = this.Form.StockIn.Text;
            // After the explicit fields are set, the rest of rowData's fields are merged into
            // Data.
            rowData.CopyTo(Data, false);
            return Data;
        }

        /// <summary>
        /// 输入前判断是否需要弹出辅助属性选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // Free-item columns are first set read-only or editable through CustomItemsReadOnly.
            this.CustomItemsReadOnly(e, this.Form.Grid);
            IHashObject rowData = e.RowData as IHashObject;
            // On a row with no product (no typeid), editing of qty or itemid is cancelled.
            if (rowData == null || String.IsNullOrEmpty(rowData.GetValue<String>("typeid")))
            {
                if (e.Column.DataField == "qty" || e.Column.DataField == "itemid")
                    e.Cancel = true;
            }
        }
        #endregion

        public void doKtypeChange(object sender, EventArgs e)
        {
            // Every existing row is rewritten with the header's current warehouses so rows never
            // keep a warehouse the header no longer shows.
            IList gridData = this.Form.Grid.SaveData();
            foreach (IHashObject gridRowData in gridData)
            {
                gridRowData["ktypeid"] = this.Form.StockOut.Value;
                gridRowData["kfullname"] = this.Form.StockOut.Text;
                gridRowData["inktypeid"] = this.Form.StockIn.Value;
                gridRowData["inkfullname"] = this.Form.StockIn.Text;
                // Each row is written back at its own __rowIndex, and the base handler runs only
                // after all rows are updated.
                this.Form.Grid.ModifyRowData(gridRowData.GetValue<int>("__rowIndex"), gridRowData, true);
            }
            base.doKtypeChange(sender, e);
        }

        #region 保存单据后调用函数
        #region 验证保存数据
        /// <summary>
        /// Checks run in order and stop at the first failure, which shows an alert, focuses the
        /// offending control and returns false. The method returns true only when every check
        /// passes.
        /// </summary>
        private bool BeforeSaveCheckData()
        {
            // An inactive account goes through CheckError rather than the alert-and-return pattern
            // the later checks use.
            UIUtils.CheckError(!SysData.IfValidateAccount, "您的账套没有被激活，不允许保存数据，请确认后重试！");

            if (UIUtils.CheckAlert(String.IsNullOrEmpty(this.Form.BillDate.Text.Trim()), "单据日期不能为空！"))
            {
                this.Form.BillDate.Focus();
                return false;
            }

            if (UIUtils.CheckAlert(String.IsNullOrEmpty(this.Form.BillCode.Text.Trim()), "请输入单据编号！"))
            {
                this.Form.BillCode.Focus();
                return false;
            }

            // A branch is required only when SysData.IfSType is on.
            if (UIUtils.CheckAlert(String.IsNullOrEmpty(this.Form.Subsite.Text.Trim()) && SysData.IfSType, "请选择分支机构！"))
            {
                this.Form.Subsite.Focus();
                return false;
            }

            if (UIUtils.CheckAlert(String.IsNullOrEmpty(this.Form.Employee.Text.Trim()), "请选择申请人！"))
            {
                this.Form.Employee.Focus();
                return false;
            }

            if (UIUtils.CheckAlert(String.IsNullOrEmpty(this.Form.Department.Text.Trim()), "请选择部门！"))
            {
                this.Form.Department.Focus();
                return false;
            }

            if (UIUtils.CheckAlert(String.IsNullOrEmpty(this.Form.StockIn.Text.Trim()), "请选择要货仓库！"))
            {
                this.Form.StockIn.Focus();
                return false;
            }

            // The warehouses are compared by their trimmed display text. For example, "Main" and "
            // Main " count as the same and are rejected. An empty outbound warehouse never
            // matches, because the inbound one was already required above.
            if (UIUtils.CheckAlert(this.Form.StockIn.Text.Trim().Equals(this.Form.StockOut.Text.Trim()), "出库仓库不能与要货仓库相同，请重新选择！"))
            {
                this.Form.StockIn.Focus();
                return false;
            }

            // A null or empty grid fails validation.
            IList grid = this.Form.Grid.SaveData();
            if (grid == null || grid.Count <= 0)
            {
                UIUtils.CheckAlert(true, "单据明细不能为空！");
                return false;
            }

            // n is a 1-based row counter used in the messages, while focusing uses the row's own
            // __rowIndex.
            int n = 0;
            foreach (IHashObject gridRowData in grid)
            {
                n += 1;
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(gridRowData.GetValue<string>("typeid", "")),
                    string.Format("单据明细第{0}行未填写商品！", n)))
                {
                    CursorControl.FocusColumn(this.Form.Grid, this.Form.Grid.FindColumn("typeid").Name, gridRowData.GetValue<int>("__rowIndex"));
                    return false;
                }
                // A missing qty blocks saving. mqty is rejected only when it is present and equal
                // to 0, so a null mqty passes here.
                if (UIUtils.CheckAlert(gridRowData.GetValue<decimal?>("qty", null) == null,
                    string.Format("单据明细第{0}行未填写商品基本单位数量！", n)))
                {
                    CursorControl.FocusColumn(this.Form.Grid, this.Form.Grid.FindColumn("qty").Name, gridRowData.GetValue<int>("__rowIndex"));
                    return false;
                }
                if (!string.IsNullOrEmpty(gridRowData.GetValue<string>("customitemid", string.Empty)))
                {
                    // This applies only to rows that have a customitemid: an itemid that is
                    // missing, empty or 0 fails.
                    if (UIUtils.CheckAlert(gridRowData.GetValue<string>("itemid", "") == "" || gridRowData.GetValue<int>("itemid", 0) == 0,
                        string.Format("单据明细第{0}行未选择自由项！", n)))
                    {
                        CursorControl.FocusColumn(this.Form.Grid, this.Form.Grid.FindColumn("itemid").Name, gridRowData.GetValue<int>("__rowIndex"));
                        return false;
                    }
                }
                if (UIUtils.CheckAlert(gridRowData.GetValue<decimal?>("mqty", null) == 0 && gridRowData.GetValue<decimal?>("mqty", null) != null,
                    string.Format("单据明细第{0}行要货数量不能为0！", n)))
                {
                    CursorControl.FocusColumn(this.Form.Grid, this.Form.Grid.FindColumn("mqty").Name, gridRowData.GetValue<int>("__rowIndex"));
                    return false;
                }
                if (UIUtils.CheckAlert(!string.IsNullOrEmpty(gridRowData.GetValue<String>("customitemid")) &&
                    String.IsNullOrEmpty(gridRowData.GetValue<String>("itemid")), string.Format("单据明细第{0}行商品未选择自由项！", n)))
                {
                    CursorControl.FocusColumn(this.Form.Grid, this.Form.Grid.FindColumn("itemid").Name, gridRowData.GetValue<int>("__rowIndex"));
                    return false;
                }
            }

            return true;

        }
        #endregion

        /// <summary>
        /// Without a CustomUtil there are no custom fields to check, so validation passes.
        /// </summary>
        private bool ValidateCustom()
        {
            if (this.CustomUtil != null)
                return CursorControl.ValidateCustom(this.CustomUtil, Pack);
            return true;
        }

        internal void doVaildata(object sender, EventArgs e)
        {
            // Nothing is shown or saved unless both the built-in checks and the custom-field
            // checks pass.
            if (!BeforeSaveCheckData() || !ValidateCustom()) return;
            // The bill is converted to a Vch.Bill before the confirmation dialog. AfterSave uses
            // this snapshot to decide on print prompting, while the saved bill is read again from
            // the form after confirmation.
            var Vbill = base.Form.SaveData(false, true).Clone();
            Vch.Bill data = new AppBillUtils(Pack).GetBill<Vch.Bill>(Vbill);
            String strtemp = "请您确定是否要将本张单据保存？\n\n请注意：在您确定之后，系统还会将这张单据进行一遍常规检查。  \n";
            MessageBox.Confirm(strtemp, ifClicked =>
            {
                if (ifClicked)
                {
                    IHashObject retObj = new HashObject();
                    // The form is read again after confirmation, and billstate 0 is both stored in
                    // the bill and passed as the state to SaveBill.
                    IHashObject bill = base.Form.SaveData(false, true).Clone();
                    bill["billstate"] = 0;
                    if (this.CustomUtil != null)
                    {
                        // Header custom-field values are merged into the bill before saving.
                        this.CustomUtil.GetHeadCustomData().CopyTo(bill);
                    }
                    //检测明细，商品数量不能为0 与 负数
                    int inum = 0;
                    // Each row's mqty is checked again. An empty mqty stops the save, and a
                    // negative value such as "-2" converts to -2 and also stops it. Zero passes
                    // here, but BeforeSaveCheckData has already rejected it.
                    foreach (IHashObject rowData in this.Form.Grid.SaveData())
                    {
                        inum++;
                        if (string.IsNullOrEmpty(rowData.GetValue<string>("mqty", "")))
                        {
                            UIUtils.CheckAlert(true, "单据明细第[{0}]行商品数量不能为0！", inum);
                            return;
                        }
                        if (UIUtils.CheckAlert(Convert.ToDecimal(rowData.GetValue<string>("mqty", "0")) < 0,
                            "单据明细第[{0}]行商品数量不能为0！", inum))
                            return;
                    }
                    // The bill's total qty is the summary value of the grid's mqty column.
                    bill["qty"] = this.Form.Grid.FindColumn("mqty").SummaryValue;
                    // The server checks whether the bill code is already used; a response of type
                    // "error" means it is.
                    IHashObject retMsg = this.Service.CheckReCode(bill.GetValue<String>("billcode"), bill.GetValue<int>("billnumberid"));
                    if (retMsg.GetValue<string>("type").Equals("error"))
                    {
                        string strAlert = string.Format("系统数据库中已经存在与 [ {0} ] 相同编号的单据，不允许保存"
                            + "[ 确定] 则将由系统自动修改本单据编号\n\n[ 取消] 则需由您自行修改本单据编号！\n注意：若由导入或手动修改单据编号引起的编号重复，可能会导致点[确定]后系统无法自动生成新编号，请点击[取消]手动修改单据编号！", bill.GetValue<String>("billcode"));

                        // On confirm, the server supplies a new code, the form shows it, and the
                        // bill is saved. On cancel nothing is saved and the user must edit the
                        // code.
                        MessageBox.Confirm(strAlert, ifConfirm =>
                        {
                            if (ifConfirm)
                            {
                                bill = this.Service.GetNewBillCode(bill);
                                this.Form.BillCode.Value = bill.GetValue<string>("billcode");
                                retObj = this.Service.SaveBill(bill, bill.GetValue<int>("billstate"));
                                // BillNumberId is updated from any non-null response, but
                                // AfterSave runs only when the returned id is greater than 0.
                                if (retObj != null) this.Form.BillNumberId.Value = retObj.GetValue<int>("billnumberid");
                                if (retObj != null && retObj.GetValue<int>("billnumberid") > 0)
                                {
                                    this.AfterSave(bill.GetValue<String>("billcode"), data);
                                }
                            }
                        });

                    }
                    else
                    {
                        retObj = this.Service.SaveBill(bill, bill.GetValue<int>("billstate"));
                        if (retObj != null) this.Form.BillNumberId.Value = retObj.GetValue<int>("billnumberid");
                        if (retObj != null && retObj.GetValue<int>("billnumberid") > 0)
                        {
                            this.AfterSave(bill.GetValue<String>("billcode"), data);
                        }
                    }

                }
            });
        }
        //保存草稿成功后需要做的事情
        private void AfterSave(string billcode, CarpaClient.Vch.Bill data)
        {
            // The success message includes the bill code when there is one and uses a generic text
            // otherwise.
            string Msg = string.IsNullOrEmpty(billcode) ? "要货申请单保存成功！" : (string.Format("编号为：{0} 的单据保存成功！", billcode));
            // The print-after-save option decides whether printing happens at all.
            // IsPrintTipRequired then decides whether to ask the user first or print straight
            // away.
            if (UserConfig.BillPrintDraftSkip(BillType.GetReviseApplyBill))
            {
                if (IsPrintTipRequired(data))
                {
                    string strPrint = "是否打印该张单据？";
                    MessageBox.Confirm(strPrint, isOk =>
                    {
                        if (isOk)
                        {
                            ReportAction reportAction = this.Pack.btnPrint.Action as ReportAction;
                            //变更打印权限
                            reportAction.AllowExport = BillPrintLimitUtils.GetReportLimit(Pack.BillType);
                            reportAction.AllowPrint = BillPrintLimitUtils.GetPrintLimit(Pack.BillType);
                            // The print button is disabled while DoClick runs and enabled again
                            // afterwards.
                            this.Pack.btnPrint.IsEnabled = false;
                            this.Pack.btnPrint.DoClick();
                            this.Pack.btnPrint.IsEnabled = true;
                        }
                        // The success alert is shown unless AfterSaveNoAlert is set, whether or
                        // not the user chose to print.
                        UIUtils.CheckAlert(!UserConfig.AfterSaveNoAlert, Msg);
                        // BillnumberId is set to -1 for the next bill, and the date and both
                        // warehouses are kept. A non-zero frombillid closes the form; otherwise
                        // the form reloads with these PageParams.
                        this.Form.PageParams["BillnumberId"] = -1;
                        this.Form.PageParams["isPageRefresh"] = true;
                        this.Form.PageParams["billdate"] = this.Form.BillDate.Text;
                        this.Form.PageParams["ktypeid"] = this.Form.StockOut.Value;
                        this.Form.PageParams["kfullname"] = this.Form.StockOut.Text;
                        this.Form.PageParams["ktypeidin"] = this.Form.StockIn.Value;
                        this.Form.PageParams["kfullnamein"] = this.Form.StockIn.Text;
                        FloatingControlImplement.ClearAllPopup(this.Form);
                        if (this.Form.PageParams.GetValue<int>("frombillid") != 0)
                            this.Form.Close(true);
                        else
                            this.Form.Refresh(Form.Url, this.Form.PageParams);
                    });
                }
                else
                {
                    // Printing here runs without asking, and the permissions and finishing steps
                    // are the same as in the confirmed path.
                    ReportAction reportAction = this.Pack.btnPrint.Action as ReportAction;
                    //变更打印权限
                    reportAction.AllowExport = BillPrintLimitUtils.GetReportLimit(Pack.BillType);
                    reportAction.AllowPrint = BillPrintLimitUtils.GetPrintLimit(Pack.BillType);
                    this.Pack.btnPrint.IsEnabled = false;
                    this.Pack.btnPrint.DoClick();
                    this.Pack.btnPrint.IsEnabled = true;
                    UIUtils.CheckAlert(!UserConfig.AfterSaveNoAlert, Msg);
                    this.Form.PageParams["BillnumberId"] = -1;
                    this.Form.PageParams["isPageRefresh"] = true;
                    this.Form.PageParams["billdate"] = this.Form.BillDate.Text;
                    this.Form.PageParams["ktypeid"] = this.Form.StockOut.Value;
                    this.Form.PageParams["kfullname"] = this.Form.StockOut.Text;
                    this.Form.PageParams["ktypeidin"] = this.Form.StockIn.Value;
                    this.Form.PageParams["kfullnamein"] = this.Form.StockIn.Text;
                    FloatingControlImplement.ClearAllPopup(this.Form);
                    if (this.Form.PageParams.GetValue<int>("frombillid") != 0)
                        this.Form.Close(true);
                    else
                        this.Form.Refresh(Form.Url, this.Form.PageParams);
                }

            }
            else
            {
                // With the print option off, only the alert and the reset-and-reload steps run.
                UIUtils.CheckAlert(!UserConfig.AfterSaveNoAlert, Msg);
                this.Form.PageParams["BillnumberId"] = -1;
                this.Form.PageParams["isPageRefresh"] = true;
                this.Form.PageParams["billdate"] = this.Form.BillDate.Text;
                this.Form.PageParams["ktypeid"] = this.Form.StockOut.Value;
                this.Form.PageParams["kfullname"] = this.Form.StockOut.Text;
                this.Form.PageParams["ktypeidin"] = this.Form.StockIn.Value;
                this.Form.PageParams["kfullnamein"] = this.Form.StockIn.Text;
                FloatingControlImplement.ClearAllPopup(this.Form);
                if (this.Form.PageParams.GetValue<int>("frombillid") != 0)
                    this.Form.Close(true);
                else
                    this.Form.Refresh(Form.Url, this.Form.PageParams);
            }

        }
        #endregion


        #region 单据附件上传


        public void DoUpFile(object sender, EventArgs e)
        {
            // A hidden or disabled upload button makes this a no-op, so it also does nothing when
            // triggered other than by a visible button.
            if (!this.Form.btnUpFile.IsVisible || !this.Form.btnUpFile.IsEnabled) return;
            #region 构造参数
            IHashObject parms = new HashObject();
            //修改时是否只读

            parms["readonly"] = this.Form.hdnGridReadOnly.Value.ToString();
            //组件类型
            parms["billtype"] = this.Form.BillType.Value;
            //加载图片索引类型（单据，自定义）
            parms["billindextype"] = 0;
            //单据编码
            parms["billnumberid"] = this.Form.BillNumberId.Value;
            // The upload dialog receives both the bill id and the pack's BillGuid.
            parms["guid"] = Pack.BillGuid;
            QP_BillUpFileAction upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
            parms.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            // On Ok the upload popups are cleared. If at least one file was uploaded, the form is
            // marked as changed and the attached-file popup is created.
            upAction.Form.Ok += (s1, e1) =>
            {
                //Modal dialog关闭后执行, 清除上传种子
                FloatingControlImplement.ClearInCludeFilePopup(this.Form);
                IHashObject data = upAction.GetUpData;
                if (data.GetValue<int>("count", 0) > 0)
                {
                    base.doFormChange(this.Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(this.Pack.Form, BillState.NotApproved);
                }
            };
            #endregion
        }
        #endregion

        #region 图形审核
        internal void doAuditBill(object sender, EventArgs e)
        {
            // Opens LoadAllotApplyBillAction as a modal dialog in audit mode, passing this pack's
            // bill type and a fixed load type string.
            PageAction p = ObjectFactory.Create<PageAction>(typeof(LoadAllotApplyBillAction));
            p.PageParams["isauditbill"] = true;
            p.PageParams["formbilltype"] = (int)Pack.BillType;
            p.PageParams["loadbilltype"] = "326";
            p.ExecuteModal();
        }
        #endregion

        ///<sumary>
        /// 获得商品打印配置获取是否使用草稿
        ///</sumary> 
        private Boolean GetPrintConfig(int billnumberid)
        {
            // Three print options are read for this bill type.
            Boolean ifnewbillprint = UserConfig.BillPrintNew(Pack.BillType);
            Boolean ifdraft = UserConfig.BillPrintDraft(Pack.BillType);

            Boolean ifOrderPrir = UserConfig.BillPrintOrder(Pack.BillType);
            var ifPrint = ifnewbillprint;
            // For bill id -1 the new-bill option applies. Otherwise, ServerContext "ifnodraftbill"
            // true selects the draft option; if it is false, "ifDraft" true selects the draft
            // option and false selects the order option.
            if (Convert.ToString(billnumberid) != "-1")
            {
                if (Convert.ToBoolean(Pack.Form.ServerContext["ifnodraftbill"]))
                {
                    ifPrint = ifdraft;
                }
                else
                {
                    Boolean ifDraft = Convert.ToBoolean(Pack.Form.ServerContext["ifDraft"]);
                    ifPrint = ifDraft ? ifdraft : ifOrderPrir;
                }
            }
            return ifPrint;
        }

        #region 构造函数
        /// <summary>
        /// This constructor passes an existing form to the base class; the parameterless
        /// constructor leaves form creation to CreateForm.
        /// </summary>
        public DeliveryApplyBillAction(DeliveryApplyBillForm form) : base(form) { }

        /// <summary>
        /// 创建Aciton的实例
        /// </summary>
        public DeliveryApplyBillAction() { }

        ///<summary>
        /// 创建表单
        ///</summary>
        ///<returns></returns>
        protected override DeliveryApplyBillForm CreateForm()
        {
            // The form layout is loaded from the Stock/DeliveryApplyBill.gaml path.
            return GamlReader.LoadForm<DeliveryApplyBillForm>("Stock/DeliveryApplyBill.gaml");
        }
        #endregion
    }
}
