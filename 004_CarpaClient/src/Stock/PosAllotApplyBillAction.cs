/*
 * Drives the form for a stock allocation application bill: it sets up the form, switches buttons,
 * grid editing and status popups by bill state, and fills product rows from selectors. Header
 * warehouses are stamped onto every grid row, both when a product is picked and when a warehouse
 * changes. Every save-type action first runs BeforeSaveCheckData, then asks for confirmation, then
 * calls Service.SaveBill with a target state code. After the call it either writes the returned
 * bill number and state back to the header and re-runs _refreshUI, or goes through AfterSave,
 * which reloads the page as a blank new bill. Popups, captions and visibility are rebuilt from
 * BillState on Loaded and on every _refreshUI call.
 */
namespace CarpaClient.Stock
{
    using CarpaClient.Common;
    using CarpaClient.Plug;
    using CarpaClient.Utils;
    using CarpaClient.Vch;
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaServer.Common.Proxy;
    using CarpaServer.Stock.Proxy;
    using CarpaServer.Vch.Proxy;
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Page action for the allocation application form. Generic base parameters bind it to the form
    /// type and to the service proxy that Service returns.
    /// </summary>
    public class PosAllotApplyBillAction : GoodsBillAction<PosAllotApplyBillForm, PosAllotApplyBillServiceProxy>
    {
        /// <summary>
        /// Hooks header events, sets report permissions and applies the print limit. The print
        /// limit is computed once here from the BillNumberId present at initialization.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // A new bill date asks the runner for a bill code generated for that date.
            base.Form.BillDate.Change += delegate(object sender, EventArgs e)
            {
                ButtonClickRunner.doChangeBillDateGetNewBillCode(Convert.ToString(((DateEdit) sender).Value));
            };
            // On load, the drop-down and head-detail controls are enabled and shown. Old status
            // popups are cleared before one popup matching the current state is drawn, so a reload
            // never stacks popups.
            base.Form.Loaded += delegate(object sender, EventArgs e)
            {
                this.Form.btnDropDown.IsEnabled=true;
                this.Form.pmDropDown.IsEnabled = true;
                this.Form.pmDropDown.IsVisible = true;
                this.Form.ShowHeadDetail.IsEnabled = true;
                this.Form.ShowHeadDetail.IsVisible = true;
                FloatingControlImplement.ClearAllPopup(this.Form);
                // A null BillState counts as 0, which matches none of the branches below, so no
                // popup is drawn.
                int num = Convert.ToInt32(this.Form.BillState.Value ?? 0);
                if (num.Equals(4))
                {
                    FloatingControlImplement.CreatePopup(this.Form, BillState.Void);
                }
                else if (num.Equals(2))
                {
                    FloatingControlImplement.CreatePopup(this.Form, BillState.ToBeDelivered);
                }
                else if (num.Equals(3))
                {
                    FloatingControlImplement.CreatePopup(this.Form, BillState.Rejected);
                }
                else if (num.Equals(5))
                {
                    FloatingControlImplement.CreatePopup(this.Form, BillState.Modified);
                }
            };
            // Export and print on the report action follow the user's permission flags for this
            // bill type.
            base.Form.acReport.AllowExport = new bool?(Limit.LIMIT_PRICE_POS_ALLOTAPPLY_EXPORT);
            base.Form.acReport.AllowPrint = new bool?(Limit.LIMIT_PRICE_POS_ALLOTAPPLY_PRINT);
            // The cast needs BillNumberId to hold a value. -1 selects the new-bill print setting
            // in GetPrintConfig.
            bool printConfig = this.GetPrintConfig((int) this.Form.BillNumberId.Value);
            BillPrintLimitUtils.SetBillPrintLimit(this.Pack, printConfig);
        }

        /// <summary>
        /// Recomputes editability and button visibility from the hidden read-only flag, the audit
        /// page parameter and BillState. Every state-changing action calls it again after saving,
        /// so each step here has to be safe to repeat.
        /// </summary>
        public override void _refreshUI()
        {
            // Restores the default caption on every pass, because case 4 below swaps it. Without
            // this, the swapped caption would stick after a bill leaves state 4.
            this.Form.Invalid.Text="作   废";
            PosAllotApplyBillForm form = base.Form;
            string str = form.hdnGridReadOnly.Value.ToString();
            // Opened for auditing, the bill is forced read-only, and the hidden flag is updated
            // too so later passes stay read-only.
            if (base.PageParams.GetValue<bool>("isauditbill"))
            {
                form.hdnGridReadOnly.Value= "1";
                str = "1";
            }
            // flag is true when the bill is editable. It drives the header controls, grid
            // read-only state, hotkey row deletion and the row delete column together.
            bool flag = str != "1";
            IControl[] controls = new IControl[] { form.BillDate, form.BillCode, form.Employee, form.Department, form.StockIn, form.StockOut, form.Explain, form.Comment, form.Subsite, form.entryCode };
            base.BatchEnabled(controls, flag);
            FloatingControlImplement.ClearAllPopup(base.Form);
            // BillNumberId -1 is the unsaved state that AfterSave resets to, so the print count
            // display is cleared for it.
            if (Convert.ToInt32(base.Form.BillNumberId.Value) == -1)
            {
                ClientBillUtils.ClearPrintCountControl(base.Form);
            }
            // The close button is enabled only when the bill is read-only.
            form.btnClose.IsEnabled=!flag;
            form.Grid.IsReadOnly=!flag;
            form.Grid.IsCanDeleteRowByHotKey=flag;
            // When the config restricts employee editing, every user except ID "00001" gets a
            // read-only Employee field, even on an editable bill.
            if (UserConfig.BillEditEmployee && (UserInfo.UserID != "00001"))
            {
                form.Employee.IsReadOnly= true;
            }
            // The row delete column is hidden whenever the grid is read-only, both at runtime and
            // in the design view.
            foreach (Column column in base.Form.Grid.Columns)
            {
                if (column is RowDeleteColumn)
                {
                    column.IsVisible = flag;
                    column.DesignVisible = flag;
                }
            }
            // Audit mode overrides the real state with 6, which shares the fully locked branch
            // with state 5.
            int num = Convert.ToInt32(base.Form.BillState.Value ?? 0);
            if (base.PageParams.GetValue<bool>("isauditbill"))
            {
                num = 6;
            }
            form.CreateAllotBill.IsVisible = false;
            // Each case sets the action buttons for a state. Case 1 changes nothing, so buttons
            // keep whatever visibility they already had.
            switch (num)
            {
                case 0:
                    // In draft state, VaildataDraft needs the edit permission. On an unsaved bill
                    // (number -1), the permission checked by the second condition is also enough.
                    form.VaildataDraft.IsVisible = Limit.LIMIT_PRICE_POS_ALLOTAPPLY_EDIT || ((((int) Convert.ToInt32(base.Form.BillNumberId.Value)) == -1) && Limit.LIMIT_PRICE_POS_ALLOTAPPLY_VCHTYPE);
                    form.Accept.IsVisible = false;
                    form.Rejected.IsVisible = false;
                    form.Check.IsVisible = false;
                    form.Cancel.IsVisible = false;
                    form.Invalid.IsVisible = Limit.LIMIT_PRICE_POS_ALLOTAPPLY_INVAILD;
                    break;

                case 1:
                    break;

                case 2:
                    form.VaildataDraft.IsVisible = false;
                    form.Accept.IsVisible = false;
                    form.Rejected.IsVisible = false;
                    form.Check.IsVisible = false;
                    form.Cancel.IsVisible = false;
                    form.Invalid.IsVisible=false;
                    FloatingControlImplement.CreatePopup(base.Form, BillState.ToBeDelivered);
                    break;

                case 3:
                    // A rejected bill can be saved again by users with the edit permission, and it
                    // can still be voided.
                    form.VaildataDraft.IsVisible = Limit.LIMIT_PRICE_POS_ALLOTAPPLY_EDIT;
                    form.Accept.IsVisible = false;
                    form.Rejected.IsVisible = false;
                    form.Check.IsVisible = false;
                    form.Cancel.IsVisible = false;
                    form.Invalid.IsVisible = Limit.LIMIT_PRICE_POS_ALLOTAPPLY_INVAILD;
                    FloatingControlImplement.CreatePopup(base.Form, BillState.Rejected);
                    break;

                case 4:
                    form.VaildataDraft.IsVisible = false;
                    form.Accept.IsVisible = false;
                    form.Rejected.IsVisible= false;
                    form.Check.IsVisible=false;
                    form.Cancel.IsVisible=false;
                    // In state 4 the Invalid button gets the other caption and, when clicked,
                    // rolls the bill back to draft (see doInvalid).
                    form.Invalid.Text="反作废";
                    form.Invalid.IsVisible = Limit.LIMIT_PRICE_POS_ALLOTAPPLY_INVAILD;
                    FloatingControlImplement.CreatePopup(base.Form, BillState.Void);
                    break;

                case 5:
                case 6:
                    form.VaildataDraft.IsVisible = false;
                    form.Accept.IsVisible = false;
                    form.Rejected.IsVisible = false;
                    form.Check.IsVisible=false;
                    form.Cancel.IsVisible=false;
                    form.Invalid.IsVisible=false;
                    // In a modal window, such as one opened for auditing, the close button is
                    // shown and the audit button is hidden.
                    if (form.IsModal)
                    {
                        form.btnClose.IsVisible=true;
                        form.AuditBill.IsVisible=false;
                    }
                    // The real BillState is re-read here, because num may have been forced to 6.
                    // Only a bill that is truly in state 5 gets the Modified popup.
                    if (Convert.ToInt32(base.Form.BillState.Value ?? 0) == 5)
                    {
                        FloatingControlImplement.CreatePopup(base.Form, BillState.Modified);
                    }
                    break;
            }
            // Check is hidden after the switch no matter which case ran, so no state shows it.
            form.Check.IsVisible = false;
            form.AuditBill.IsEnabled = Limit.LIMIT_LOAD_AUDITBILL_PRICE_POS_ALLOTAPPLY_AUDIT;
            // Voiding is allowed only for a bill that already has a stored number. A null number
            // counts as -1.
            if (Convert.ToInt32(base.Form.BillNumberId.Value ?? -1) == -1)
            {
                base.Form.Invalid.IsEnabled=false;
            }
            else
            {
                base.Form.Invalid.IsEnabled=true;
            }
        }

        /// <summary>
        /// Puts selector results into the grid. Single mode replaces the selected row when it holds
        /// data and otherwise appends. Multi mode uses the selected row only for the first item and
        /// appends the rest. For example, picking three products while a filled row is selected
        /// modifies that row and appends two new ones.
        /// </summary>
        public override void AfterPTypeSelector(SelectorSelectedEventArgs e, DataGrid grid, IList data, bool ifMult)
        {
            if (data == null)
            {
                return;
            }
            // The grid is kept in currentGrid before any rows are changed.
            this.currentGrid = grid;
            if (!ifMult)
            {
                IHashObject selectedRowData = (IHashObject) data[0];
                if ((grid.SelectedRowData != null) && (grid.SelectedRowData.Count > 0))
                {
                    grid.ModifySelectedRowData(this.GetSelectedPtypeRowData(selectedRowData));
                }
                else
                {
                    // CheckCanAppend is called before every append.
                    grid.CheckCanAppend();
                    grid.AppendRowData(this.GetSelectedPtypeRowData(selectedRowData));
                }
            }
            else
            {
                int num = 0;
                foreach (IHashObject obj3 in data)
                {
                    if (((num == 0) && (grid.SelectedRowData != null)) && (grid.SelectedRowData.Count > 0))
                    {
                        grid.ModifySelectedRowData(this.GetSelectedPtypeRowData(obj3));
                    }
                    else
                    {
                        grid.CheckCanAppend();
                        grid.AppendRowData(this.GetSelectedPtypeRowData(obj3));
                    }
                    num++;
                }
            }
            // Focus goes to the quantity column so the user can type the amount next.
            base.Form.Grid.FindColumn("qty").Focus();
        }

        /// <summary>
        /// Builds a grid row from a selected product. The product fields are read through
        /// ToRowData, and the base unit fields reuse the plain unit and unitid values. The header's
        /// out and in warehouses are stamped on, and then the original selection is merged in with
        /// CopyTo.
        /// </summary>
        private IHashObject GetSelectedPtypeRowData(IHashObject selectedRowData)
        {
            IHashObject obj2 = base.ToRowData(selectedRowData);
            IHashObject obj3 = new HashObject();
            obj3["typeid"] = obj2.GetValue<string>("typeid");
            obj3["usercode"] = obj2.GetValue<string>("usercode");
            obj3["fullname"] = obj2.GetValue<string>("fullname");
            obj3["itemid"] = obj2.GetValue<int>("itemid");
            obj3["itemname"] = obj2.GetValue<string>("itemname");
            obj3["customitemid"] = obj2.GetValue<string>("customitemid");
            obj3["customitemfrom"] = obj2.GetValue<string>("customitemfrom");
            obj3["customitemname"] = obj2.GetValue<string>("customitemname");
            obj3["iscombine"] = obj2.GetValue<int>("iscombine");
            obj3["standard"] = obj2.GetValue<string>("standard");
            obj3["type"] = obj2.GetValue<string>("type");
            obj3["unit"] = obj2.GetValue<string>("unit");
            obj3["baseunit"] = obj2.GetValue<string>("unit");
            obj3["baseunitid"] = obj2.GetValue<int>("unitid");
            obj3["unitid"] = obj2.GetValue<int>("unitid");
            obj3["ktypeid"] = base.Form.StockOut.Value;
            obj3["kfullname"] = base.Form.StockOut.Text;
            obj3["inktypeid"] = base.Form.StockIn.Value;
            obj3["inkfullname"] = base.Form.StockIn.Text;
            selectedRowData.CopyTo(obj3, false);
            return obj3;
        }

        /// <summary>
        /// Runs the base read-only rule for custom items, then cancels editing of qty and itemid on
        /// a row that has no product typeid yet.
        /// </summary>
        public override void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            base.CustomItemsReadOnly(e, base.Form.Grid);
            IHashObject rowData = e.RowData as IHashObject;
            if ((rowData == null) || string.IsNullOrEmpty(rowData.GetValue<string>("typeid")))
            {
                if ((e.Column.DataField == "qty") || (e.Column.DataField == "itemid"))
                {
                    e.Cancel=true;
                }
            }
        }

        /// <summary>
        /// Writes the current header warehouses into every saved grid row and puts each row back by
        /// its __rowIndex. Only after that does the base warehouse-change handling run.
        /// </summary>
        public void doKtypeChange(object sender, EventArgs e)
        {
            IList saveData = base.Form.Grid.SaveData();
            foreach (IHashObject obj2 in saveData)
            {
                obj2["ktypeid"] = base.Form.StockOut.Value;
                obj2["kfullname"] = base.Form.StockOut.Text;
                obj2["inktypeid"] = base.Form.StockIn.Value;
                obj2["inkfullname"] = base.Form.StockIn.Text;
                base.Form.Grid.ModifyRowData(obj2.GetValue<int>("__rowIndex"), obj2, true);
            }
            base.doKtypeChange(sender, e);
        }

        /// <summary>
        /// Copies baseqty into qty on each row where baseqty has a value, and leaves qty alone
        /// where it is null. doVaildata runs this before validating, so the qty checks see the
        /// copied amounts.
        /// </summary>
        public void QtyColumnProcess()
        {
            IList saveData = base.Form.Grid.SaveData();
            foreach (IHashObject obj2 in saveData)
            {
                decimal? nullable = obj2.GetValue<decimal?>("baseqty", null);
                if (nullable.HasValue)
                {
                    obj2["qty"] = nullable;
                }
                base.Form.Grid.ModifyRowData(obj2.GetValue<int>("__rowIndex"), obj2, true);
            }
        }

        /// <summary>
        /// Validates header and rows in a fixed order and stops at the first failure. On failure it
        /// shows an alert, focuses the offending control or grid cell and returns false. Callers
        /// save only when it returns true.
        /// </summary>
        private bool BeforeSaveCheckData()
        {
            // The account activation check runs before any field checks.
            UIUtils.CheckError(!base.Service.IfValidateAccount(), "您的账套没有被激活，不允许保存数据，请确认后重试！");
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(this.Form.BillCode.Value.ToString()), "请输入单据编号！"))
            {
                this.Form.BillCode.Focus();
                return false;
            }
            // Subsite is required only when SysData.IfSType is set.
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(this.Form.Subsite.Value.ToString()) && SysData.IfSType, "请选择分支机构！"))
            {
                this.Form.Subsite.Focus();
                return false;
            }
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(this.Form.Employee.Value.ToString()), "请选择申请人！"))
            {
                this.Form.Employee.Focus();
                return false;
            }
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(this.Form.Department.Value.ToString()), "请选择部门！"))
            {
                this.Form.Department.Focus();
                return false;
            }
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(this.Form.StockOut.Value.ToString()), "请选择调出仓库！"))
            {
                this.Form.StockOut.Focus();
                return false;
            }
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(this.Form.StockIn.Value.ToString()), "请选择调入仓库！"))
            {
                this.Form.StockIn.Focus();
                return false;
            }
            // Out and in warehouses are compared by their value strings and must differ. The
            // in-warehouse field gets the focus.
            if (UIUtils.CheckAlert(this.Form.StockIn.Value.ToString().Equals(this.Form.StockOut.Value.ToString()), "调出仓库不能与调入仓库相同，请重新选择！"))
            {
                this.Form.StockIn.Focus();
                return false;
            }
            // A grid with no saved rows fails with an alert.
            IList list = this.Form.Grid.SaveData();
            if ((list == null) || (list.Count <= 0))
            {
                UIUtils.CheckAlert(true, "单据明细不能为空！");
                return false;
            }
            // num is a 1-based row counter for the messages. Cell focus uses the row's own
            // __rowIndex.
            int num = 0;
            foreach (IHashObject obj3 in list)
            {
                num++;
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(obj3.GetValue<string>("typeid", "")), string.Format("单据明细第{0}行未填写商品！", num)))
                {
                    CursorControl.FocusColumn(this.Form.Grid, this.Form.Grid.FindColumn("typeid").Name, new decimal?(obj3.GetValue<int>("__rowIndex")));
                    return false;
                }
                decimal? nullable;
                // A null qty fails here, so the zero check below only ever sees rows that have a
                // value.
                if (UIUtils.CheckAlert(!(nullable = obj3.GetValue<decimal?>("qty", null)).HasValue, string.Format("单据明细第{0}行未填写商品基本单位数量！", num)))
                {
                    CursorControl.FocusColumn(this.Form.Grid, this.Form.Grid.FindColumn("qty").Name, new decimal?(obj3.GetValue<int>("__rowIndex")));
                    return false;
                }
                // A row with a custom item id must also have an itemid that is neither empty nor
                // 0.
                if (!string.IsNullOrEmpty(obj3.GetValue<string>("customitemid", string.Empty)) && UIUtils.CheckAlert((obj3.GetValue<string>("itemid", "") == "") || (obj3.GetValue<int>("itemid", 0) == 0), string.Format("单据明细第{0}行未选择自由项！", num)))
                {
                    CursorControl.FocusColumn(this.Form.Grid, this.Form.Grid.FindColumn("itemid").Name, new decimal?(obj3.GetValue<int>("__rowIndex")));
                    return false;
                }
                nullable = obj3.GetValue<decimal?>("qty", null);
                // An explicit 0 is rejected; null was already caught above.
                if (UIUtils.CheckAlert((nullable.GetValueOrDefault() == 0M) && nullable.HasValue, string.Format("单据明细第{0}行商品数量不能为0！", num)))
                {
                    CursorControl.FocusColumn(this.Form.Grid, this.Form.Grid.FindColumn("qty").Name, new decimal?(obj3.GetValue<int>("__rowIndex")));
                    return false;
                }
                if (UIUtils.CheckAlert(!string.IsNullOrEmpty(obj3.GetValue<string>("customitemid")) && string.IsNullOrEmpty(obj3.GetValue<string>("itemid")), string.Format("单据明细第{0}行商品未选择自由项！", num)))
                {
                    CursorControl.FocusColumn(this.Form.Grid, this.Form.Grid.FindColumn("itemid").Name, new decimal?(obj3.GetValue<int>("__rowIndex")));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Accepts the application: the bill is saved with state code 2, then the returned number
        /// and state 2 are written back and the grid is locked. The qty sent with the header is the
        /// qty column's summary value. Nothing in the header changes unless the returned
        /// billnumberid is positive.
        /// </summary>
        internal void doAccept(object sender, EventArgs e)
        {
            if (this.BeforeSaveCheckData())
            {
                string msg = "请您确定是否要接受该调货申请单？";
                MessageBox.Confirm(msg, delegate (bool result)
                {
                    if (result)
                    {
                        IHashObject obj2 = new HashObject() ;
                        IHashObject obj3 = base.Form.SaveData(false);
                        obj3["qty"] = this.Form.Grid.FindColumn("qty").SummaryValue;
                        obj2 = base.Service.SaveBill(obj3, 2);
                        if ((obj2 != null) && (obj2.GetValue<int>("billnumberid") > 0))
                        {
                            this.Form.BillNumberId.Value= obj2.GetValue<int>("billnumberid");
                            this.Form.BillState.Value= 2;
                            this.Form.hdnGridReadOnly.Value= "1";
                            this._refreshUI();
                            UIUtils.CheckAlert(true, "该调货申请单已成功接受！");
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Rejects the application with state code 3. Unlike accepting, it leaves the grid editable
        /// ("0"), so _refreshUI shows the rejected-state buttons, which allow re-saving and
        /// voiding.
        /// </summary>
        internal void doRejected(object sender, EventArgs e)
        {
            if (this.BeforeSaveCheckData())
            {
                string msg = "请您确定是否要拒绝该调货申请单？";
                MessageBox.Confirm(msg, delegate (bool result)
                {
                    if (result)
                    {
                        IHashObject obj2 = new HashObject() ;
                        IHashObject obj3 = base.Form.SaveData(false);
                        obj3["qty"] = this.Form.Grid.FindColumn("qty").SummaryValue;
                        obj2 = base.Service.SaveBill(obj3, 3);
                        if ((obj2 != null) && (obj2.GetValue<int>("billnumberid") > 0))
                        {
                            this.Form.BillNumberId.Value= obj2.GetValue<int>("billnumberid");
                            this.Form.BillState.Value= 3;
                            this.Form.hdnGridReadOnly.Value= "0";
                            this._refreshUI();
                            UIUtils.CheckAlert(true, "该调货申请单已成功拒绝！");
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Saves the bill as entered. baseqty is moved into qty before validation. After the user
        /// confirms, the initial state is set to 2 when the ForceAcceptAllot config is on and to 0
        /// otherwise, and the bill code is checked for duplicates before SaveBill.
        /// </summary>
        internal void doVaildata(object sender, EventArgs e)
        {
            this.QtyColumnProcess();
            if (this.BeforeSaveCheckData())
            {
                string msg = "请您确定是否要将本张单据保存？\n\n请注意：在您确定之后，系统还会将这张单据进行一遍常规检查。  \n";
                MessageBox.Confirm(msg, delegate (bool result)
                {
                    if (result)
                    {
                        IHashObject retObj = new HashObject() ;
                        IHashObject bill = base.Form.SaveData(false);
                        if (UserConfig.ForceAcceptAllot)
                        {
                            bill["billstate"] = 2;
                        }
                        else
                        {
                            bill["billstate"] = 0;
                        }
                        bill["qty"] = this.Form.Grid.FindColumn("qty").SummaryValue;
                        // When CheckReCode reports an "error" type, the code is treated as a
                        // duplicate and the user is asked in a second confirmation. Confirming
                        // fetches a new code, updates the header field and saves. Cancelling saves
                        // nothing, so the user can edit the code.
                        IHashObject obj3 = base.Service.CheckReCode(bill.GetValue<string>("billcode"), bill.GetValue<int>("billnumberid"));
                        if (obj3.GetValue<string>("type").Equals("error"))
                        {
                            string str = string.Format("系统数据库中已经存在与 [ {0} ] 相同编号的单据，不允许保存[ 确定] 则将由系统自动修改本单据编号\n\n[ 取消] 则需由您自行修改本单据编号！\n注意：若由导入或手动修改单据编号引起的编号重复，可能会导致点[确定]后系统无法自动生成新编号，请点击[取消]手动修改单据编号！", bill.GetValue<string>("billcode"));
                            MessageBox.Confirm(str, delegate (bool ifConfirm)
                            {
                                if (ifConfirm)
                                {
                                    // bill is replaced by the service result, so the state chosen
                                    // above must come back in it for the SaveBill call that
                                    // follows.
                                    bill = base.Service.GetNewBillCode(bill);
                                    base.Form.BillCode.Value= bill.GetValue<string>("billcode");
                                    retObj = base.Service.SaveBill(bill, bill.GetValue<int>("billstate"));
                                    // The returned number is written to the header whenever a
                                    // result exists. AfterSave runs only when that number is
                                    // positive.
                                    if (retObj != null) this.Form.BillNumberId.Value= retObj.GetValue<int>("billnumberid");
                                    if ((retObj != null) && (retObj.GetValue<int>("billnumberid") > 0))
                                    {
                                        this.AfterSave();
                                    }
                                }
                            });
                        }
                        else
                        {
                            retObj = base.Service.SaveBill(bill, bill.GetValue<int>("billstate"));
                            if (retObj != null) this.Form.BillNumberId.Value= retObj.GetValue<int>("billnumberid");
                            if ((retObj != null) && (retObj.GetValue<int>("billnumberid") > 0))
                            {
                                this.AfterSave();
                            }
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Ends a successful draft save. When the print prompt config is on, the user is asked
        /// first and the print button is clicked programmatically. After that, or right away
        /// otherwise, the success alert is shown unless turned off, BillnumberId is set back to -1
        /// and the page reloads from its URL, opening a blank new bill.
        /// </summary>
        private void AfterSave()
        {
            if (UserConfig.BillPrintDraftSkip(BillType.调拨申请单))
            {
                string msg = "是否打印该张单据？";
                MessageBox.Confirm(msg, delegate (bool isOk)
                {
                    if (isOk)
                    {
                        ReportAction action = Pack.btnPrint.Action as ReportAction;
                        action.AllowExport=BillPrintLimitUtils.GetReportLimit(Pack.BillType);
                        action.AllowPrint= BillPrintLimitUtils.GetPrintLimit(Pack.BillType);
                        // The print button is disabled while its click runs, then enabled again.
                        Pack.btnPrint.IsEnabled=false;
                        Pack.btnPrint.DoClick();
                        Pack.btnPrint.IsEnabled=true;
                    }
                    UIUtils.CheckAlert(!UserConfig.AfterSaveNoAlert, "调货申请单保存成功！");
                    // The reset must come before Refresh, because the reload reads this page
                    // parameter.
                    base.Form.PageParams["BillnumberId"] = -1;
                    FloatingControlImplement.ClearAllPopup(base.Form);
                    base.Form.Refresh(base.Form.Url, null);
                });
            }
            else
            {
                UIUtils.CheckAlert(!UserConfig.AfterSaveNoAlert, "调货申请单保存成功！");
                base.Form.PageParams["BillnumberId"] = -1;
                FloatingControlImplement.ClearAllPopup(base.Form);
                base.Form.Refresh(base.Form.Url, null);
            }
        }

        /// <summary>
        /// Saves with state code 1, writes state 1 back, locks the grid and refreshes. _refreshUI
        /// always hides the Check button, so this handler is reached only if something else shows
        /// it.
        /// </summary>
        internal void doCheck(object sender, EventArgs e)
        {
            if (this.BeforeSaveCheckData())
            {
                string msg = "请您确定是否要将本张单据进行审核？";
                MessageBox.Confirm(msg, delegate (bool result)
                {
                    if (result)
                    {
                        IHashObject obj2 = new HashObject() ;
                        IHashObject obj3 = base.Form.SaveData(false);
                        obj3["qty"] = this.Form.Grid.FindColumn("qty").SummaryValue;
                        obj2 = base.Service.SaveBill(obj3, 1);
                        if ((obj2 != null) && (obj2.GetValue<int>("billnumberid") > 0))
                        {
                            this.Form.BillNumberId.Value= obj2.GetValue<int>("billnumberid");
                            this.Form.BillState.Value= 1;
                            this.Form.hdnGridReadOnly.Value= "1";
                            this._refreshUI();
                            UIUtils.CheckAlert(true, "该调货申请单审核成功！");
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Switches the bill between void and draft. The bill is read before the confirmation, and
        /// its billstate picks both the message and the branch. State 4 saves with code 0 and
        /// unlocks the grid; any other state saves with code 4 and locks it. After confirmation the
        /// server is asked whether the stored bill can still change state, and nothing is saved if
        /// it says no.
        /// </summary>
        internal void doInvalid(object sender, EventArgs e)
        {
            if (this.BeforeSaveCheckData())
            {
                string msg = "请您确定是否要将本张单据作废？";
                IHashObject bill = base.Form.SaveData(false);
                if (bill.GetValue<int>("billstate").Equals(4))
                {
                    msg = "该单据已经处于作废状态，继续执行将回滚至草稿状态，确定是否继续执行？";
                }
                MessageBox.Confirm(msg, delegate (bool result)
                {
                    if (result)
                    {
                        if (!base.Service.CheckBillStateCanInvaild(bill.GetValue<int>("billnumberid")))
                        {
                            UIUtils.CheckAlert(true, "当前单据状态已改变，请确认后重试！");
                        }
                        else
                        {
                            IHashObject obj2 = new HashObject() ;
                            bill["qty"] = this.Form.Grid.FindColumn("qty").SummaryValue;
                            if (bill.GetValue<int>("billstate").Equals(4))
                            {
                                obj2 = base.Service.SaveBill(bill, 0);
                            }
                            else
                            {
                                obj2 = base.Service.SaveBill(bill, 4);
                            }
                            if ((obj2 != null) && (obj2.GetValue<int>("billnumberid") > 0))
                            {
                                this.Form.BillNumberId.Value= obj2.GetValue<int>("billnumberid");
                                if (bill.GetValue<int>("billstate").Equals(4))
                                {
                                    this.Form.BillState.Value= 0;
                                    this.Form.hdnGridReadOnly.Value= "0";
                                    this._refreshUI();
                                    UIUtils.CheckAlert(true, "该调货申请单已成功回滚至草稿状态！");
                                }
                                else
                                {
                                    this.Form.BillState.Value= 4;
                                    this.Form.hdnGridReadOnly.Value= "1";
                                    this._refreshUI();
                                    UIUtils.CheckAlert(true, "该调货申请单已成功作废！");
                                }
                            }
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Opens the load-bill action modally with isauditbill set, which is the page parameter
        /// _refreshUI checks to force the read-only audit layout.
        /// </summary>
        internal void doAuditBill(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(LoadAllotApplyBillAction), new object[0]);
            action.PageParams["isauditbill"] = true;
            action.ExecuteModal();
        }

        internal void doDataChange(object sender, EventArgs e)
        {
            base.doDataChange(sender, e);
        }

        /// <summary>
        /// Rebuilds the selected row from its own current data through GetSelectedPtypeRowData,
        /// which refreshes its product-derived and warehouse fields.
        /// </summary>
        internal void doPtypeChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = base.Form.Grid.GetRowData(base.Form.Grid.SelectedRowIndex);
            base.Form.Grid.ModifySelectedRowData(this.GetSelectedPtypeRowData(rowData));
        }

        internal void doCancel(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Chooses which print setting applies. For number -1 it uses the new-bill setting.
        /// Otherwise, when the server context has ifnodraftbill set, it uses the draft setting. If
        /// not, the ifDraft value picks the draft setting (true) or the order setting (false). For
        /// example, with a saved bill, ifnodraftbill false, ifDraft false and the order setting
        /// true, the result is true.
        /// </summary>
        private bool GetPrintConfig(int billnumberid)
        {
            bool flag = UserConfig.BillPrintNew(Pack.BillType);
            bool flag2 = UserConfig.BillPrintDraft(Pack.BillType);
            bool flag3 = UserConfig.BillPrintOrder(Pack.BillType);
            bool flag4 = flag;
            if (Convert.ToString(billnumberid) != "-1")
            {
                if (Convert.ToBoolean(Pack.Form.ServerContext["ifnodraftbill"]))
                {
                    flag4 = flag2;
                }
                else
                {
                    bool flag5 = Convert.ToBoolean(base.Pack.Form.ServerContext["ifDraft"]);
                    flag4 = (flag5 && flag2) || (!flag5 && flag3);
                }
            }
            return flag4;
        }

        /// <summary>
        /// Builds the action around an existing form instance.
        /// </summary>
        public PosAllotApplyBillAction(PosAllotApplyBillForm form) : base(form)
        {
        }
        
        /// <summary>
        /// Parameterless form of the action; CreateForm supplies the form layout.
        /// </summary>
        public PosAllotApplyBillAction()
        {
        }

        /// <summary>
        /// Loads the form layout from the gaml resource path.
        /// </summary>
        protected override PosAllotApplyBillForm CreateForm()
        {
            return GamlReader.LoadForm<PosAllotApplyBillForm>("Stock/PosAllotApplyBill.gaml");
        }

    }
}
