/*
 * Drives a car-use registration bill form: it sets the form's read-only state, validates the
 * header and each grid row before saving, and fills grid rows from car, user and driver selectors.
 * A car is chosen either by typing a plate number (doSearchCar) or through the car selector page
 * (doSelectCar, then doCarSelectorSelected). Both routes set the row's typeid and call
 * EchoPlatenumber, which loads the car record from the service and writes it back into the grid
 * row. Clearing typeid wipes the dependent columns, and other columns can't be edited until a
 * typeid is present. Attachments go through a modal upload action.
 */
namespace CarpaClient.CarMgr
{
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Gaml;
    using CarpaClient.QP;
    using CarpaClient.QP.Vch;
    using CarpaClient.Vch;
    using CarpaClient.Plug;
    using CarpaServer.Common.Proxy;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;

    public class CarUseRegisterAction : GoodsBillAction<CarUseRegisterForm, CarpaServer.CarMgr.Proxy.CarUseRegisterServiceProxy>
    {
        public override void Initialize()
        {
            // Base initialization runs first so Form and its controls exist before the hidden flag
            // is read.
            base.Initialize();
            string text = base.Form.hdnGridReadOnly.Value.ToString();
            // A hidden value of "1" marks the bill as read-only; only in editable mode does the
            // draft-load button's visibility follow the LIMIT_AUTO_USEBILL_LOAD permission.
            if (text != "1")
            {
                base.Form.LoadDraft.IsVisible = Limit.LIMIT_AUTO_USEBILL_LOAD;
            }
        }

        public override void _refreshUI()
        {
            CarUseRegisterForm form = base.Form;
            string text = form.hdnGridReadOnly.Value.ToString();
            // Uses the same "1" read-only flag as Initialize: when it is "1", the header controls,
            // the buttons and the grid are disabled and only the close button is enabled, and the
            // reverse otherwise.
            bool isEnabled = text != "1";
            IControl[] ctrls = new IControl[]
            {
                form.BillDate,
                form.BillCode,
                form.Employee,
                form.Subsite,
                form.Department,
                form.Explain,
                form.Comment,
                form.LoadDraft,
                form.VaildataDraft,
                form.btnSendMessage
            };
            base.BatchEnabled(ctrls, isEnabled);
            form.btnClose.IsEnabled = !isEnabled;
            form.GridFy.IsReadOnly = !isEnabled;
        }

        /// <summary>
        /// Checks run on the header first, then on each detail row, and stop at the first failure:
        /// the alert is shown and the method returns CursorControl's result (or false) after
        /// focusing the offending field. It returns true only when every check passes.
        /// </summary>
        protected override bool doSaveCheck(Bill data)
        {
            if (UIUtils.CheckAlert(data.billdate == DateTime.MinValue, "单据日期不能为空！"))
            {
                return CursorControl.CheckControl(base.Form.BillDate);
            }
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.billcode), "单据编号不能为空！"))
            {
                return CursorControl.CheckControl(base.Form.BillCode);
            }
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.etypeid), "经手人不能为空！"))
            {
                return CursorControl.CheckControl(base.Form.Employee);
            }
            // The branch is required only when SysData.IfSType is on.
            if (UIUtils.CheckAlert(SysData.IfSType && string.IsNullOrEmpty(data.stypeid), "分支机构不能为空!"))
            {
                return CursorControl.CheckControl(base.Form.Subsite);
            }
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.dtypeid), "部门不能为空！"))
            {
                return CursorControl.CheckControl(base.Form.Department);
            }
            // With no detail rows, focus goes to the first grid row's typeid column so the user
            // can start by entering a car.
            if (UIUtils.CheckAlert(data.details == null || data.details.Count == 0, "没有填写车辆信息！"))
            {
                base.Form.GridFy.Focus();
                base.Form.GridFy.SelectedRowIndex = 0;
                base.Form.GridFy.FocusSelectedRowColumn("typeid");
                return false;
            }
            // Row checks read the grid's current data from SaveData rather than data.details,
            // because each of those rows carries the __rowIndex used for focusing.
            IHashObject data2 = base.Form.SaveData(false, true);
            IList list = data2["details"] as IList;
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject hashObject = list[i] as HashObject;
                // __rowIndex is zero-based: a row with __rowIndex 2 is reported as row 3 in the
                // message and focused at index 2. Each row must have typeid, efullname,
                // usestartdate and useenddate, checked in that order.
                string msg = string.Format("第{0}行车辆信息没有填写车牌号！", hashObject.GetValue<int>("__rowIndex") + 1);
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(hashObject.GetValue<string>("typeid")), msg))
                {
                    return CursorControl.FocusColumn(base.Form.GridFy, "typeid", new decimal?((decimal)hashObject.GetValue<int>("__rowIndex")));
                }
                string msg2 = string.Format("第{0}行车辆信息没有填写用车人！", hashObject.GetValue<int>("__rowIndex") + 1);
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(hashObject.GetValue<string>("efullname")), msg2))
                {
                    return CursorControl.FocusColumn(base.Form.GridFy, "efullname", new decimal?((decimal)hashObject.GetValue<int>("__rowIndex")));
                }
                string msg3 = string.Format("第{0}行车辆信息没有填写使用开始日期！", hashObject.GetValue<int>("__rowIndex") + 1);
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(hashObject.GetValue<string>("usestartdate")), msg3))
                {
                    return CursorControl.FocusColumn(base.Form.GridFy, "usestartdate", new decimal?((decimal)hashObject.GetValue<int>("__rowIndex")));
                }
                string msg4 = string.Format("第{0}行车辆信息没有填写使用结束日期！", hashObject.GetValue<int>("__rowIndex") + 1);
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(hashObject.GetValue<string>("useenddate")), msg4))
                {
                    return CursorControl.FocusColumn(base.Form.GridFy, "useenddate", new decimal?((decimal)hashObject.GetValue<int>("__rowIndex")));
                }
            }
            return true;
        }

        /// <summary>
        /// Replaces the selector payload with a new object so that only the picked user's code,
        /// name and id reach the grid, under the row's columns eusercode, efullname and
        /// repairmantypeid. Any other keys of the selection are dropped, and uetype is set to the
        /// string "true".
        /// </summary>
        public void DoESelectorNotify(object sender, EventArgs e)
        {
            CarpaClient.QP.QP_Bill_Selector.QPSelectorNotifyEventArgs qPSelectorNotifyEventArgs = (CarpaClient.QP.QP_Bill_Selector.QPSelectorNotifyEventArgs)e;
            HashObject hashObject = new HashObject();
            hashObject["eusercode"] = qPSelectorNotifyEventArgs.Data.GetValue<string>("usercode");
            hashObject["efullname"] = qPSelectorNotifyEventArgs.Data.GetValue<string>("fullname");
            hashObject["repairmantypeid"] = qPSelectorNotifyEventArgs.Data.GetValue<string>("typeid");
            hashObject["uetype"] = "true";
            qPSelectorNotifyEventArgs.Data = hashObject;
        }

        /// <summary>
        /// Does the same remapping as DoESelectorNotify for the driver columns: usercode, fullname
        /// and typeid go to xusercode, xfullname and eTypeId, with detype set to "true".
        /// </summary>
        public void DoESelectorNotifyCopy(object sender, EventArgs e)
        {
            CarpaClient.QP.QP_Bill_Selector.QPSelectorNotifyEventArgs qPSelectorNotifyEventArgs = (CarpaClient.QP.QP_Bill_Selector.QPSelectorNotifyEventArgs)e;
            HashObject hashObject = new HashObject();
            hashObject["xusercode"] = qPSelectorNotifyEventArgs.Data.GetValue<string>("usercode");
            hashObject["xfullname"] = qPSelectorNotifyEventArgs.Data.GetValue<string>("fullname");
            hashObject["eTypeId"] = qPSelectorNotifyEventArgs.Data.GetValue<string>("typeid");
            hashObject["detype"] = "true";
            qPSelectorNotifyEventArgs.Data = hashObject;
        }

        public void doDriverChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject iHashObject = base.Form.GridFy.SelectedRowData;
            // When the driver name is cleared to an empty string, the driver id and code are
            // cleared too, so the row keeps no stale driver.
            if (iHashObject.GetValue<string>("xfullname") == "")
            {
                iHashObject["eTypeId"] = "";
                iHashObject["xfullname"] = "";
                iHashObject["xusercode"] = "";
            }
        }

        public void dodelectrow(object sender, RowDeleteColumnClickEventArgs e)
        {
            HashObject hashObject = (HashObject)e.RowData;
            // A real row can't be deleted when the page was opened with a "feeback" parameter. Any
            // cancellation at this point, including one set before this handler ran, shows the
            // message; otherwise the default delete proceeds.
            if (hashObject != null)
            {
                if (base.PageParams.ContainsKey("feeback"))
                {
                    e.Cancel = true;
                }
                if (e.Cancel)
                {
                    MessageBox.Show("修复时不能删除单据明细！");
                    return;
                }
            }
            else
            {
                // With no row data, the default delete is cancelled and the grid's selected row is
                // removed directly.
                e.Cancel = true;
                (sender as RowDeleteColumn).OwningGrid.DeleteSelectedRow();
            }
        }

        /// <summary>
        /// Looks up the car record for typeid. On null, the row stays as the caller changed it and
        /// nothing is written back to the grid; otherwise the driver id, code and name and the
        /// plate number are copied in and the row at index is replaced in the grid.
        /// </summary>
        public void EchoPlatenumber(int typeid, int index, IHashObject row)
        {
            IHashObject iHashObject = base.Service.DoSql(typeid);
            if (iHashObject == null)
            {
                return;
            }
            row["eTypeId"] = iHashObject["typeid"];
            row["xusercode"] = iHashObject["xusercode"];
            row["xfullname"] = iHashObject["xfullname"];
            row["platenumber"] = iHashObject["platenumber"];
            base.Form.GridFy.ModifyRowData(index, row, true);
        }

        public void doSelectCar(object sender, SelectorButtonClickEventArgs e)
        {
            string value = string.Empty;
            SelectorEdit edit = e.Edit;

            value = edit.Text;

            // The typed text filters the selector only when Enter was pressed after the text
            // changed; otherwise the selector opens unfiltered.
            if (!edit.IsEnterPressed || !edit.IsTextChanged)
            {
                value = "";
            }
            edit.SelectorPageParams["filter"] = value;
            
            edit.SelectorPage = "~/CarMgr/CarSelector.gaml";
        }

        public void doCarSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            IHashObject iHashObject = base.Form.GridFy.SelectedRowData;
            int selectedRowIndex = base.Form.GridFy.SelectedRowIndex;
            // With no selected grid row, a new row object is filled and passed along with the
            // grid's current SelectedRowIndex.
            if (iHashObject == null)
            {
                iHashObject = new HashObject();
            }
            IHashObject selectedRowData = (e.Form.Action as CarSelectorAction).Form.grid.SelectedRowData;
            iHashObject["typeid"] = selectedRowData["typeid"];
            this.EchoPlatenumber(selectedRowData.GetValue<int>("typeid"), selectedRowIndex, iHashObject);
        }

        public void doSearchCar(object sender, SelectorEnterPressEventArgs e)
        {
            SelectorEdit edit = e.Edit;
            // Non-empty text that hasn't changed is already resolved, so no search runs and the
            // selector stays closed.
            if (edit.Text != "" && !edit.IsTextChanged)
            {
                e.Cancel = true;
                return;
            }
            IList list = base.Service.SelectCar(edit.Text);
            // Empty text searches with "", skips both checks below and lets the selector open with
            // the full result list. Non-empty text with no match shows an alert and stops.
            if (list.Count == 0 && edit.Text != "")
            {
                MessageBox.Show("系统没有该车牌号信息！");
                e.Cancel = true;
                return;
            }
            // Exactly one match fills the row straight away and cancels the selector popup.
            // Several matches let the selector open. The selected row is the object passed to
            // EchoPlatenumber here.
            if (list.Count == 1 && e.Edit.Text != "")
            {
                IHashObject iHashObject = list[0] as HashObject;
                DataGrid grid = (sender as Column).OwningGrid;
                IHashObject rowData = grid.SelectedRowData;
                if (rowData == null)
                {
                    rowData = new HashObject();
                }
                rowData["typeid"] = iHashObject["typeid"];
                this.EchoPlatenumber(rowData.GetValue<int>("typeid"), grid.SelectedRowIndex, rowData);
                e.Cancel = true;
            }
        }

        public void doGridBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            string dataField = e.Column.DataField;
            // Every column except typeid is locked until the row has a car: editing is cancelled
            // when the row is null or its typeid is missing, empty or null.
            if (dataField != "typeid")
            {
                HashObject hashObject = (HashObject)e.RowData;
                if (hashObject == null || !hashObject.ContainsKey("typeid") || hashObject.GetValue<string>("typeid") == "" || hashObject.GetValue<string>("typeid") == null)
                {
                    e.Cancel = true;
                }
            }
        }

        public void doDataChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject iHashObject = base.Form.GridFy.SelectedRowData;
            int selectedRowIndex = base.Form.GridFy.SelectedRowIndex;
            // Clearing typeid to an empty string resets the car and every column derived from it
            // to null, including user, driver, destination, use, dates and base. The row is then
            // written back so the grid redraws.
            if (iHashObject.GetValue<string>("typeid") == "")
            {
                iHashObject["typeid"] = null;
                iHashObject["eTypeId"] = null;
                iHashObject["xfullname"] = null;
                iHashObject["xusercode"] = null;
                iHashObject["efullname"] = null;
                iHashObject["eusercode"] = null;
                iHashObject["repairmantypeid"] = null;
                iHashObject["destination"] = null;
                iHashObject["use"] = null;
                iHashObject["usestartdate"] = null;
                iHashObject["useenddate"] = null;
                iHashObject["base"] = null;
                base.Form.GridFy.ModifyRowData(selectedRowIndex, iHashObject, true);
            }
        }

        public void DoUpFile(object sender, EventArgs e)
        {
            IHashObject iHashObject;
            // Does nothing unless the upload button is both visible and enabled.
            if (!base.Form.btnUpFile.IsVisible || !base.Form.btnUpFile.IsEnabled)
            {
                return;
            }
            iHashObject = new HashObject();

            // The upload page gets the read-only flag, the bill type, billindextype fixed at 0,
            // the bill number id and the bill's guid through its PageParams.
            iHashObject["readonly"] = base.Form.hdnGridReadOnly.Value.ToString();
            iHashObject["billtype"] = base.Form.BillType.Value;
            iHashObject["billindextype"] = 0;
            iHashObject["billnumberid"] = base.Form.BillNumberId.Value;
            iHashObject["guid"] = base.Pack.BillGuid;
            QP_BillUpFileAction upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction), new object[0]);
            iHashObject.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            // The Ok handler clears the attachment popup. If GetUpData reports a count above 0,
            // the form is marked as changed and the popup is rebuilt for a bill in the 填制 state.
            upAction.Form.Ok += delegate(object s1, CancelEventArgs e1)
            {
                FloatingControlImplement.ClearInCludeFilePopup(this.Form);
                IHashObject getUpData = upAction.GetUpData;
                if (getUpData.GetValue<int>("count", 0) > 0)
                {
                    base.doFormChange(this.Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(base.Pack.Form, BillState.填制);
                }
            };
        }

        public CarUseRegisterAction(CarUseRegisterForm form) : base(form)
        {
        }

        public CarUseRegisterAction()
        {
        }

        protected override CarUseRegisterForm CreateForm()
        {
            return GamlReader.LoadForm<CarUseRegisterForm>("CarMgr/CarUseRegister.gaml");
        }
    }
}
