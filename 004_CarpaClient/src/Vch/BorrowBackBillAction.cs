/*
 * Drives a borrow-back goods bill form: it sets defaults on detail rows, switches header controls
 * and the grid between editable and read-only from a hidden flag, and validates head and detail
 * data before saving. Importing earlier borrow bills opens a modal picker. When the user confirms
 * it, the picked header fills employee, department and stock, and the picked rows go into the grid
 * with their remaining quantity. Subsite and business unit are then locked. Deleting rows or
 * changing products unlocks those two fields once the grid is empty. Loading a draft locks or
 * unlocks them from the rows' source bill ids.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using CarpaClient.Common;
using CarpaClient.QP.Vch;

namespace CarpaClient.Vch
{
    public class BorrowBackBillAction : GoodsBillAction<BorrowBackBillForm, BorrowBackBillServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            //查看历史单据是否显示
            if (!ClientBillUtils.GetDraftQueryLimit((int)BillType.StorageBill))
            {
                Form.LoadLendBill.IsVisible = false;
            }
        }
        protected override void _initDetailData(IHashObject data)
        {
            // Sets defaults on the given detail row: the first unit with a rate of 1, serial
            // tracking off, a serial count of 0, and empty serial and unit names.
            data["isunittwo"] = 0;
            data["unitrate"] = 1;
            data["ifserial"] = 0;
            data["serial"] = "";
            data["unitone"] = "";
            data["unittwo"] = "";
            data["serialcount"] = 0;
        }

        /// <summary>
        /// 刷新界面
        /// </summary>
        public override void _refreshUI()
        {
            BorrowBackBillForm form = Form;
            //设置读写状态
            IControl[] readonlyControls = new IControl[]{
                form.Btype
                ,form.BillDate
                ,form.BillCode
                ,form.Employee
                ,form.Subsite
                ,form.Department
                ,form.Stock
                ,form.Explain
                ,form.Comment
                ,form.ShowHeadDetail
                ,form.UserCodeOrFullName
                ,form.QueryFilter
                ,form.QueryPtype
                ,form.btnSendMessage
                ,form.LoadDraft
                ,form.VaildataDraft
                , form.btnClose
             };
            // Only the value "1" means read-only. Any other value, including an empty string,
            // leaves the listed controls enabled.
            string isStart = Form.hdnGridReadOnly.Value.ToString();
            bool isEnabled = isStart != "1";
            BatchEnabled(readonlyControls, isEnabled);

            // The audit control is shown only in read-only mode. btnClose is also in the batch
            // list above, so the next line must run after BatchEnabled to override it: close is
            // enabled exactly when the other controls are disabled.
            form.auditBill.IsVisible = !isEnabled;
            this.Form.btnClose.IsEnabled = !isEnabled;
            form.Grid.IsReadOnly = !isEnabled;
            // The "relation" page parameter locks subsite and business unit. It is then removed,
            // so later refreshes do not lock the fields again.
            bool isRelation = PageParams.GetValue<bool>("relation");
            if (isRelation)
            {
                form.Subsite.IsReadOnly = isRelation;
                form.Btype.IsReadOnly = isRelation;
                PageParams.Remove("relation");
            }
        }
        /// <summary>
        /// 保存前检查
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        protected override bool doSaveCheck(Bill data)
        {
            // The && operator short-circuits. Head checks run only if the base check passes, and
            // detail checks run only if the head checks pass.
            return base.doSaveCheck(data) && CheckHeadData(data) && CheckDetailsData(data);
        }
        private bool CheckHeadData(Bill data)
        {
            if (!base.doSaveCheck(data))
            {
                return false;
            }
            // The checks run in this order: business unit, stock, then details. The first one that
            // fails shows its alert and passes its control to CursorControl, and that call's
            // result becomes the method's result.
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.dealbtypeid), "往来单位不能为空！"))
            {
                return CursorControl.CheckControl(Form.Btype);
            }
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.ktypeid), "仓库不能为空！"))
            {
                return CursorControl.CheckControl(Form.Stock);
            }
            //表体
            if (UIUtils.CheckAlert(data.details == null || data.details.Count == 0, "没有填写商品！"))
            {
                return CursorControl.CheckPtype(Form.Grid);
            }
            return true;
        }
        /// <summary>
        /// 数据检查
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool CheckDetailsData(Bill data)
        {
            // Quantity and unit-rate validation is delegated to CursorControl, using the grid so
            // the cursor can be placed on the offending cell.
            return CursorControl.CheckQtyAndUnitrate(data, Form.Grid);
        }
        protected override void BindDraftBillComplete(IHashObject billInfo)
        {
            base.BindDraftBillComplete(billInfo);
            IList bodyData = billInfo["details"] as IList;
            // Each row overwrites both flags, so the last row decides the outcome. For example,
            // rows with frombillid 5 and then 0 leave the fields editable.
            foreach (IHashObject rowData in bodyData)
            {
                if (rowData.GetValue<int>("frombillid", 0) > 0)
                {
                    Form.Subsite.IsReadOnly = true;
                    Form.Btype.IsReadOnly = true;
                }
                else
                {
                    Form.Subsite.IsReadOnly = false;
                    Form.Btype.IsReadOnly = false;
                }
            }
        }

        public void doOldBorrowBill(object sender, EventArgs e)
        {
            // The subsite check applies only when SysData.IfSType is set. The business unit is
            // required in every case.
            if (SysData.IfSType)
                UIUtils.CheckError(string.IsNullOrEmpty(Pack.Subsite.Text) && SysData.IfSType, "请先选择分支机构!");
            UIUtils.CheckError(string.IsNullOrEmpty(Pack.Btype.Text), "请先选择往来单位!");

            var action = ObjectFactory.Create<Old_LendOrBorrowBillAction>(typeof(Old_LendOrBorrowBillAction));
            // These parameters describe the picker: borrow bills as the bill type, storage bill as
            // the old bill type, and the current subsite and business unit. A null id is passed as
            // an empty string.
            action.PageParams["billtype"] = BillType.BorrowBill;
            action.PageParams["stypeid"] = Pack.Subsite.Value != null ? Pack.Subsite.Value.ToString() : "";
            action.PageParams["oldBillType"] = BillType.StorageBill;
            action.PageParams["dealbtypeid"] = Pack.Btype.Value != null ? Pack.Btype.Value.ToString() : "";
            action.PageParams["dealbname"] = Pack.Btype.Text;
            action.PageParams["sfullname"] = Pack.Subsite.Text;
            action.PageParams["isbuybill"] = true;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                // The employee, department and stock header fields are filled from the first
                // returned header record.
                var headData = (IHashObject)action.ReturnHeadData[0];
                Form.Employee.Value = headData.GetValue<string>("etypeid");
                Form.Employee.Text = headData.GetValue<string>("efullname");
                //部门
                Form.Department.Value = headData.GetValue<string>("dtypeid");
                Form.Department.Text = headData.GetValue<string>("dfullname");
                //仓库
                Form.Stock.Value = headData.GetValue<string>("ktypeid");
                Form.Stock.Text = headData.GetValue<string>("kfullname");
                //表体
                IList rowData = action.ReturnRowData;
                // If the grid has no data source yet, the returned list itself becomes the source
                // after its rows are adjusted. Otherwise each non-null row is adjusted, appended
                // to the existing source, and the grid is refreshed.
                if (Form.Grid.DataSource == null)
                {
                    foreach (IHashObject rd in rowData)
                    {
                        rd["ktypeid"] = Form.Stock.Value;
                        // Only the quantity not yet returned is carried over. For example, qty 10
                        // with buyqty 3 gives 7. frombillnumberid links the row back to its source
                        // bill.
                        rd["qty"] = rd.GetValue<decimal>("qty", 0) - rd.GetValue<decimal>("buyqty", 0);
                        rd["frombillnumberid"] = rd.GetValue<int>("billnumberid", 0);
                    }
                    Form.Grid.DataSource = rowData;
                }
                else
                {
                    for (int index = 0; index < rowData.Count; index++)
                    {
                        var rd = (IHashObject)rowData[index];
                        if (rd == null)
                        { continue; }
                        rd["ktypeid"] = Form.Stock.Value;
                        rd["qty"] = rd.GetValue<decimal>("qty", 0) - rd.GetValue<decimal>("buyqty", 0);
                        rd["frombillnumberid"] = rd.GetValue<int>("billnumberid", 0);
                        Form.Grid.DataSource.Add(rowData[index]);
                    }
                    Form.Grid.Refresh(Form.Grid.DataSource);
                }
                // Once imported rows are present, subsite and business unit stay locked until the
                // grid is emptied.
                Form.Subsite.IsReadOnly = true;
                Form.Btype.IsReadOnly = true;
                if (rowData != null && rowData.Count > 0)
                {
                    // Custom data for the storage bill is loaded from the first row's
                    // billnumberid. IsTriggerControlChange is switched on around that call only
                    // and reset right after.
                    Pack.IsTriggerControlChange = true;
                    ImportBillLoadCustomData(BillType.StorageBill, (rowData[0] as IHashObject).GetValue<int>("billnumberid"), null);
                    Pack.IsTriggerControlChange = false;
                }



            };
        }




        //上传文件
        public void DoUpFile(object sender, EventArgs e)
        {
            // The method returns without doing anything if the upload button is hidden or
            // disabled, so a stray trigger has no effect.
            if (!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled)
                return;

            var queryParams = new HashObject();
            // The upload dialog receives the read-only flag, the bill type, index type 0, the bill
            // id and the bill guid.
            queryParams["readonly"] = Form.hdnGridReadOnly.Value.ToString();
            queryParams["billtype"] = Form.BillType.Value;
            queryParams["billindextype"] = 0;
            queryParams["billnumberid"] = Form.BillNumberId.Value;
            queryParams["guid"] = Pack.BillGuid;

            var upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
            queryParams.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            upAction.Form.Ok += delegate(object s1, CancelEventArgs e1)
            {
                // When the user confirms, the include-file popup is cleared first. If the dialog
                // reports a count above 0, the form is marked changed and the popup is rebuilt in
                // the Used state.
                FloatingControlImplement.ClearInCludeFilePopup(Form);
                IHashObject upData = upAction.GetUpData;
                if (upData.GetValue<int>("count", 0) > 0)
                {
                    doFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, CarpaServer.Common.Proxy.BillState.Used);
                }
            };
        }

        public void doRowDeleted(object sender, EventArgs e)
        {
            // When no rows remain in the grid, subsite and business unit become editable again.
            if (Form.Grid.SaveData().Count == 0)
            {
                Form.Subsite.IsReadOnly = false;
                Form.Btype.IsReadOnly = false;
            }
        }

        public void DoPtypeChange(object sender, ColumnChangeEventArgs e)
        {
            // The standard product-change handling runs first. Subsite and business unit are
            // unlocked only if the grid is left with no rows.
            doPtypeChange(sender, e);
            if (Form.Grid.SaveData().Count == 0)
            {
                Form.Subsite.IsReadOnly = false;
                Form.Btype.IsReadOnly = false;
            }
        }

        public void CurrencyChange(object sender, EventArgs e)
        {
            // The trimmed rate text of the selected currency is copied into the exchange rate
            // field. If nothing is selected, the field is left unchanged.
            var selCurrency = (IHashObject)this.Form.Currency.SelectedItem;
            if (selCurrency != null)
            {
                this.Form.ExchangeRate.Text = selCurrency["rate"].ToString().Trim();
            }
        }

        public BorrowBackBillAction(BorrowBackBillForm form)
            : base(form)
        {
        }

        public BorrowBackBillAction()
        {
        }

        protected override BorrowBackBillForm CreateForm()
        {
            // The form is built from its GAML layout file.
            return GamlReader.LoadForm<BorrowBackBillForm>("Vch/BorrowBackBill.gaml");
        }
    }
}
