/*
 * Drives the client page for a fixed-asset depreciation bill on top of the shared money-bill
 * action. It sets the page title, toggles header and grid controls between editable and read-only
 * from a hidden flag, and adds depreciation-specific save checks on each detail row's department.
 * Attribute-routed request handlers wrap base actions so they run only when their button is
 * visible and enabled. Selected products are appended to the grid with the header department
 * copied in, and an attachment dialog refreshes the include-file popup after it closes.
 */
using System;
using System.Collections;
using System.ComponentModel;

using Carpa.Collections;

using CarpaClient.Plug;
using CarpaClient.QP.Vch;

using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;

using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Text;

namespace CarpaClient.Vch
{
    public class FixedDepBillAction : MoneyBillAction<FixedDepBillForm, FixedDepBillServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Both the window title and the page label get the same text, chosen by whether
            // SysData.Assets is "1".
            this.Form.Title = SysData.Assets == "1" ? "固定资产(项目)折旧单" : "固定资产折旧单";
            this.Pack.lblTitle.Text = SysData.Assets == "1" ? "固定资产(项目)折旧单" : "固定资产折旧单";
        }

        public override void _refreshUI()
        {
            var form = this.Form;
            string ReadOnly = form.hdnGridReadOnly.Value.ToString();
            // Editing is allowed unless the hidden flag is exactly "1", so an empty or other value
            // leaves the bill editable.
            bool ed = ReadOnly != "1";
            IControl[] AllControls =
            {
                form.BillDate,
                form.BillCode,
                form.Employee,
                form.Subsite,
                form.Department,
                form.Explain,
                form.Comment,
                form.ShowHeadDetail,
                form.UserCodeOrFullName,
                form.QueryFilter,
                form.QueryPtype,
                form.btnSendMessage,
                form.LoadAuditBill,
                form.LoadDraft,
                form.VaildataDraft,
                form.VaildataSave,
                form.Currency
            };
            this.BatchEnabled(AllControls, ed);
            form.Grid.IsReadOnly = !ed;
            // The close button and audit control are the inverse of the editable state, so they
            // are active only on a read-only bill.
            form.btnClose.IsEnabled = !ed;
            form.auditBill.IsVisible = !ed;
            
            if (ed) this.RateVisible();
        }

        protected override bool doSaveCheck(Bill data)
        {
            // Base checks run first; the detail checks are skipped if they fail.
            return base.doSaveCheck(data) && this.CheckDetailsData(data);
        }

        /// <summary>
        /// Checks every detail row for a department, then asks the service which of the chosen
        /// departments are stopped, and finally runs the shared money-detail check on the grid; any
        /// failure returns false and stops the save.
        /// </summary>
        private bool CheckDetailsData(Bill data)
        {
            IHashObject dpts = new HashObject();
            foreach (BillDetail detailData in data.details)
            {
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(detailData.dtypeid), "第{0}行未选择使用部门，请确认！", detailData.__rowIndex + 1))
                {
                    // A missing row index falls back to the first row before the department cell
                    // gets focus.
                    Form.Grid.SelectedRowIndex = (int)(detailData.__rowIndex ?? 0);
                    Form.Grid.FindColumn("dtypeid").Focus();
                    return false;
                }
                // Keys are 1-based row numbers as strings, so row index 2 is stored under "3".
                dpts[(detailData.__rowIndex + 1).ToString()] = detailData.dtypeid;
            }
            // With no detail rows the service call is skipped and only the shared money check
            // runs.
            if (dpts.Count > 0)
            {
                var departments = this.Service.GetStopDepartment(dpts);
                if (departments.Count > 0)
                {
                    StringBuilder dpt = new StringBuilder();
                    foreach (IHashObject department in departments)
                    {
                        // Names are joined with a trailing separator, which the TrimEnd below
                        // removes, so stopped departments A and B are shown as "A、B".
                        dpt .Append(department.GetValue<string>("fullname", "") + "、");

                    }
                    if (UIUtils.CheckAlert(!string.IsNullOrEmpty(dpt.ToString()), "使用部门：{0}已停用，请确认！", dpt.ToString().TrimEnd('、')))
                        return false;
                }

            }
            return CursorControl.CheckMoneyDetailsData(data, this.Form.Grid, this.Pack.BillType);
        }

        /// <summary>
        /// Each handler in this group repeats the button's visible and enabled test, so a routed
        /// request has no effect while that button is hidden or disabled.
        /// </summary>
        [PageActionMethod(Request = "ShowHeadDetail", Enable = true, Visible = true)]
        public void doXxxx(object sender, EventArgs e)
        {
            if (this.Form.ShowHeadDetail.IsVisible && this.Form.ShowHeadDetail.IsEnabled)
            {
                this.doShowHeadDetail(sender, e);
            }
        }


        [PageActionMethod(Request = "modifyBill", Visible = true, Enable = true)]
        public void doModiBill1(object sender, EventArgs e)
        {
            if (this.Form.modifyBill.IsVisible && this.Form.modifyBill.IsEnabled)
                this.doModiBill(sender, e);
        }

        [PageActionMethod(Request = "redWord", Enable = true, Visible = true)]
        public void doRedWord1(object sender, EventArgs e)
        {
            if (this.Form.RedWord.IsVisible && this.Form.RedWord.IsEnabled)
                this.doRedWord(sender, e);
        }

        [PageActionMethod(Request = "btnPrintRecord", Enable = true, Visible = true)]
        public void dobtnPrintRecord1(object sender, EventArgs e)
        {
            if (this.Form.btnPrintRecord.IsVisible && Form.btnPrintRecord.IsEnabled)
                this.dobtnPrintRecord(sender, e);
        }


        [PageActionMethod(Request = "btnBillLog", Enable = true, Visible = true)]
        public void dobtnBillLog1(object sender, EventArgs e)
        {
            if (this.Form.btnBillLog.IsVisible && this.Form.btnBillLog.IsEnabled)
                base.dobtnBillLog(sender, e);
        }


        [PageActionMethod(Request = "btnUpFile", Visible = true, Enable = true)]
        public void DoUpFile(object sender, EventArgs e)
        {
            if (!this.Form.btnUpFile.IsVisible || !this.Form.btnUpFile.IsEnabled) return;

            // The upload dialog receives the read-only flag, bill type, a fixed index type of 0,
            // the bill number id and the page's bill guid.
            IHashObject formData = new HashObject();
            formData["readonly"] = this.Form.hdnGridReadOnly.Value.ToString();
            formData["billtype"] = this.Form.BillType.Value;
            formData["billindextype"] = 0;
            formData["billnumberid"] = this.Form.BillNumberId.Value;
            formData["guid"] = this.Pack.BillGuid;

            var upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
            formData.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            upAction.Form.Ok += (s1, e1) =>
            {
                // The existing include-file popup is cleared on every Ok; it is rebuilt and the
                // form marked changed only when the dialog reports a positive count.
                FloatingControlImplement.ClearInCludeFilePopup(this.Form);
                var IncludeFilePopup = upAction.GetUpData;
                if (IncludeFilePopup.GetValue<int>("count", 0) > 0)
                {

                    base.doFormChange(this.Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(this.Pack.Form, BillState.已审核);
                }
            };
        }



        /// <summary>
        /// 过账前校验固定资产管理模式
        /// </summary>
        public void doVaildata(object sender, EventArgs e)
        {
            // The check runs only for a button whose Tag is "1", and before the base posting
            // logic.
            if (((Button)sender).Tag.ToString() == "1") UIUtils.CheckError(SysData.Assets == "1", "固定资产管理模式不是项目管理，不能过账！");
            base.doVaildata(sender, e);
        }

        protected override void AfterPTypeSelector(SelectorSelectedEventArgs e, DataGrid grid, IList data, bool ifMult)
        {
            // A null header department becomes an empty string, which disables the prefill and
            // focus steps below.
            string dptid = this.Form.Department.Value == null ? string.Empty : this.Form.Department.Value.ToString();
            foreach (IHashObject rd in data)
            {
                IHashObject item = this.ToRowData(rd);
                if (!string.IsNullOrEmpty(dptid))
                {
                    // The grid row takes both the department id and its display text from the
                    // header selector.
                    item["dtypeid"] = this.Form.Department.Value;
                    item["dfullname"] = this.Form.Department.Text;
                }
                // CheckCanAppend is called before each row is appended, not once for the whole
                // selection.
                grid.CheckCanAppend();
                grid.AppendRowData(item);
                if (!string.IsNullOrEmpty(dptid))
                {
                    // With the department already filled, focus moves on to the total column of
                    // the newly appended row.
                    grid.FindColumn("ntotal").Focus();
                }
            }


            
        }
        public FixedDepBillAction(FixedDepBillForm form) : base(form) { }
        public FixedDepBillAction() : base() { }

        protected override FixedDepBillForm CreateForm()
        {
            // The form layout is read from the relative gaml path at creation time.
            return GamlReader.LoadForm<FixedDepBillForm>("Vch/FixedDepBill.gaml");
        }
    }
}
