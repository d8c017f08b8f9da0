/*
 * Runs the fixed-asset addition bill form: it checks the header and the detail rows before save,
 * and turns a picked asset card into detail rows with tax and currency amounts. It also keeps the
 * paired original-currency and local-currency columns consistent when the user edits one of them.
 * The business type is never stored; every method reads it again from the text of the
 * business-type selector, as 1 (purchase, original value tax-inclusive), 2 (purchase,
 * tax-exclusive) or 0 (anything else). Currency conversion goes through GetMoeny, which reads the
 * exchange rate held on Pack.ExchangeRate. For that reason, ModifyRate must set that rate from the
 * first grid row before doRowData converts any card rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaServer.Common.Proxy;
using System.Windows;
using CarpaClient.Utils;
using CarpaClient.Common;
using CarpaClient.Plug;
using CheckBox = System.Windows.Controls.CheckBox;
using CarpaServer.Vch.Proxy;
using CarpaClient.Vch;
using CarpaClient.QP.Vch;
namespace CarpaClient.Vch
{
    /// <summary>
    /// Each edit handler, layout method and check below decides its branch from
    /// GetBusinessTypeByAuditType. Changing the selector text therefore changes how later edits and
    /// saves are computed, without any other state being reset.
    /// </summary>
    public class FixedAddBillAction : MoneyBillAction<FixedAddBillForm, FixedAddBillServiceProxy>
    {
        #region 重载父类方法
        public override void Initialize()
        {
            // The base set-up runs before the grid columns below are looked up.
            base.Initialize();
            // The usercode and fullname selector columns both send picked cards to
            // AfterAssetCardSelector, so either way of entering a card gives the same rows. If
            // either column is missing or of another type, the `as` cast yields null and the
            // member access throws.
            Form.Btype.LabelTextColor = "";
            (Form.Grid.FindColumn("usercode") as XWSelectorColumn).Selector.As<AssetCardSelectorColumnSelector>().afterselected
                = AfterAssetCardSelector;
            (Form.Grid.FindColumn("fullname") as XWSelectorColumn).Selector.As<AssetCardSelectorColumnSelector>().afterselected
                = AfterAssetCardSelector;
        }
        public override void _refreshUI()
        {
            FixedAddBillForm form = Form;
            // A hidden value of "1" marks the bill as locked. Any other value, null included,
            // leaves it editable.
            string f = CustomNumber.Cast<string>(form.hdnGridReadOnly.Value);
            bool e = f != "1";
            IControl[] ctlH = new IControl[]{
                form.BillDate,
                form.BillCode,
                form.Employee,
                form.Subsite,
                form.Department,
                form.Btype,
                form.Denominated,
                form.AssetBusinessTypeSelect,
                form.Explain ,
                form.Comment ,
                form.ShowHeadDetail,
                form.UserCodeOrFullName,
                form.QueryFilter,
                form.QueryPtype,
                form.Atype,
                form.TotalInmoney,
                form.btnSendMessage,
                form.LoadAuditBill,
                form.LoadDraft,
                form.VaildataDraft ,
                form.VaildataSave,
                form.Currency,
                form.NCompleteTotal,
                form.Atypeid1CanSelect,
                form.AlertDay
                   };
            // The whole header list is switched together. When the bill is locked, all these
            // controls are disabled in one call.
            BatchEnabled(ctlH, e);//批量
            // The next four lines set the opposite state when locked. The amount box and the grid
            // become read-only, the close button is enabled and the audit button is shown. For
            // example, e = false gives IsReadOnly = true and auditBill visible.
            form.TotalInmoney.IsReadOnly = !e;
            form.Grid.IsReadOnly = !e;
            form.btnClose.IsEnabled = !e;
            form.auditBill.IsVisible = !e;
        }
        public override void SetCurrencyIsEnable()
        {
            // This can only turn the currency box off, never on. A draft bill disables it, and a
            // bill without a "draft" key counts as not a draft.
            Form.Currency.IsEnabled = (!(Form.DataSource as IHashObject).GetValue<bool>("draft", false) && Form.Currency.IsEnabled);
        }
        /// <summary>
        /// 刷新 业务类型，结算单位，往来单位，账户 
        /// </summary>
        public override void _doRefresh()
        {
            // Passing false hides the tax columns and blanks the purchase-related header values.
            // The lines after it then enable those same controls again, so the controls end up
            // empty but editable.
            SetControlByBusinessType(false);
            Form.Denominated.IsEnabled = true;
            Form.Btype.IsEnabled = true;
            Form.Atype.IsEnabled = true;
            Form.AlertDay.IsEnabled = true;
            Form.TotalInmoney.IsEnabled = true;
            // Unlocks currency, business type and branch, which a picked asset card would
            // otherwise keep locked.
            SetControlIsEnabledByAfterAsset(true);
        }
        protected override void InitlizeIniBill()
        {
            base.InitlizeIniBill();
            // The opening-balance variant of the bill gets its own window title and pack title,
            // and importing is hidden.
            Form.Title = "期初固定资产增加单";
            ((LabelBase)Pack.lblTitle).Text = "期初固定资产增加单";
            Form.Import.IsVisible = false;
        }
        protected override bool doSaveCheck(Bill data)
        {
            // The due-day range is checked only when the box has text. Accepted values run from 0
            // to 9998, so 9999 or -1 stops the save and focuses the box.
            if (UIUtils.CheckAlert(!string.IsNullOrEmpty(Form.AlertDay.Text) && (data.alertday >= 9999 || data.alertday < 0), "收付款期限不能大于等于9999,且不能小于0！"))
            {
                Pack.AlertDay.Focus();
                return false;
            }
            // With &&, the detail rows are checked only after every header check has passed.
            return (CheckHeader(data) && CheckDetail(data));
        }
        protected override void BindDraftBillComplete(IHashObject billInfo)
        {
            base.BindDraftBillComplete(billInfo);
            // After a draft is loaded, the layout for its business type is applied again. For a
            // non-purchase type this also blanks the purchase-only header fields.
            int beType = GetBusinessTypeByAuditType();
            SetControlByBusinessType(beType == 1 || beType == 2);
            SetGridColumnIsEnabled(beType);

        }
        #endregion

        #region 保存前判断数据
        /// <summary>
        /// 检查表头
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool CheckHeader(Bill data)
        {
            // The header checks run in order and stop at the first failure, which focuses that
            // control. Checks guarded by `Form.X != null` are skipped when the layout has no such
            // control.
            if (UIUtils.CheckAlert(Form.BillCode != null && string.IsNullOrEmpty(data.billcode), "单据编号不能为空！"))
            {
                return CursorControl.CheckControl(Form.BillCode);
            }
            if (UIUtils.CheckAlert(Form.BillDate != null && data.billdate == DateTime.MinValue, "单据日期不能为空！"))
            {
                return CursorControl.CheckControl(Form.BillDate);
            }
            if (UIUtils.CheckAlert(Form.Employee != null && string.IsNullOrEmpty(data.etypeid), "经手人不能为空！"))
            {
                return CursorControl.CheckControl(Form.Employee);
            }
            if (UIUtils.CheckAlert(Form.Subsite != null && string.IsNullOrEmpty(data.stypeid), "分支机构不能为空！"))
            {
                return CursorControl.CheckControl(Form.Subsite);
            }
            // Business type is required for every bill and has no null guard, so this selector
            // must exist on the form.
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(Form.AssetBusinessTypeSelect.Text), "业务类型不能为空！"))
            {
                return CursorControl.CheckControl(Form.AssetBusinessTypeSelect);
            }
            // Department is required only when the user setting "billneeddepartment" equals "1".
            if (UIUtils.CheckAlert(Form.Department != null &&
                Pack.UserConfigHash.GetValue<string>("billneeddepartment") == "1" &&
                string.IsNullOrEmpty(data.dtypeid), "部门不能为空！"))
            {
                return CursorControl.CheckControl(Form.Department);
            }
            // The current-account subject is required only outside the aloneusebsys mode and only
            // while its selector is visible.
            if (UIUtils.CheckAlert(!SysData.aloneusebsys &&
                Form.Atypeid1CanSelect != null && Form.Atypeid1CanSelect.IsVisible
                 && string.IsNullOrEmpty(Form.Atypeid1CanSelect.Text), "往来科目不能为空！"))
            {
                return CursorControl.CheckControl(Form.Atypeid1CanSelect);
            }
            int beType = GetBusinessTypeByAuditType();
            // Only the two purchase types need a settlement unit and a counterpart unit. An
            // account is required only when an amount is paid without one: nid 0 with
            // ntotalinmoney 500 fails, while ntotalinmoney 0 passes.
            if (beType == 1 || beType == 2)
            {
                if (UIUtils.CheckAlert(Form.Denominated != null && string.IsNullOrEmpty(data.btypeid), "结算单位不能为空！"))
                {
                    return CursorControl.CheckControl(Form.Denominated);
                }
                if (UIUtils.CheckAlert(Form.Btype != null && string.IsNullOrEmpty(data.dealbtypeid), "往来单位不能为空！"))
                {
                    return CursorControl.CheckControl(Form.Btype);
                }
                if (UIUtils.CheckAlert(Form.Atype != null && data.nid == 0 && data.ntotalinmoney != 0, "账户不能为空！"))
                {
                    return CursorControl.CheckControl(Form.Atype);
                }
            }
            // A null or empty details list is rejected.
            if (UIUtils.CheckAlert(data.details == null || data.details.Count == 0, "没有填写单据明细！"))
            {
                // On an empty detail list, the cursor goes to row 0. When GridIsEmpty names a
                // column, the cursor moves to that column as well.
                Form.Grid.Focus();
                Form.Grid.SelectedRowIndex = 0;
                string colName = CursorControl.GridIsEmpty(Pack);
                if (!string.IsNullOrEmpty(colName))
                {
                    Form.Grid.FocusSelectedRowColumn(colName);
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// 检查明细数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool CheckDetail(Bill data)
        {
            // Runs only after CheckHeader has ensured that details holds at least one row. i holds
            // the count and j walks the rows.
            int beType = GetBusinessTypeByAuditType();
            for (int i = data.details.Count, j = 0; j < i; j++)
            {
                // Row numbers in messages start at 1, so j = 0 produces 第1行.
                string rowMsg = string.Format("第{0}行明细没有填写", j + 1);
                BillDetail row = data.details[j];

                // Focus goes to the row's own __rowIndex rather than to the loop position j.
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(row.usercode), rowMsg + "资产编号！"))
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.UserCode, row.__rowIndex);

                if (UIUtils.CheckAlert(string.IsNullOrEmpty(row.fullname), rowMsg + "资产名称！"))
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.Qty, row.__rowIndex);

                // A null or zero original-currency amount stops the save for every business type.
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(row.ntotal), rowMsg + "原币金额！"))
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.Total, row.__rowIndex);

                if (UIUtils.CheckAlert((beType == 1 || beType == 2) && AppUtils.IsNullOrZero(row.tax) && row.tax != 0, rowMsg + "税额！"))
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.Tax, row.__rowIndex);
            }
            return true;
        }
        #endregion
        /// <summary>
        /// Does nothing unless the upload button is visible and enabled and the bill assistant
        /// panel is shown.
        /// </summary>
        public void DoUpFile(object sender, EventArgs e)
        {
            if (!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled || !Form.BillAssistant.IsVisible)
                return;
            // The upload dialog gets the lock flag, bill type, bill id and the pack's GUID through
            // its page parameters.
            IHashObject data = new Carpa.Collections.HashObject();
            data["readonly"] = CustomNumber.Cast<string>(Form.hdnGridReadOnly.Value);
            data["billtype"] = Form.BillType.Value;
            data["billindextype"] = 0;
            data["billnumberid"] = Form.BillNumberId.Value;
            data["guid"] = Pack.BillGuid;
            var upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
            data.CopyTo(upAction.PageParams);
            // The Ok handler is attached after ExecuteModal has been called.
            upAction.ExecuteModal();
            upAction.Form.Ok += (s1, e1) =>
            {
                // The attachment popup is removed each time Ok fires. It is rebuilt only when the
                // dialog reports at least one uploaded file, and that case also marks the form as
                // changed.
                FloatingControlImplement.ClearInCludeFilePopup(Form);
                IHashObject getUploadFileData = upAction.GetUpData;
                if (getUploadFileData.GetValue<int>("count", 0) > 0)
                {
                    base.doFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.Save);
                }
            };
        }
        protected override void _initDetailData(IHashObject data)
        {
            // New detail rows start with quantity 1 and price 1.
            data["qty"] = 1;
            data["price"] = 1;
        }
        public void doTaxChange(object sender, ColumnChangeEventArgs e)
        {
            // Works on the grid's selected row: it recomputes that row and writes it back with
            // ModifyRowData. When no row data exists, nothing happens.
            DataGrid grid = (sender as Column).OwningGrid;
            int selectRowIndex = grid.SelectedRowIndex;
            IHashObject rowData = grid.GetRowData(selectRowIndex);
            if (null == rowData)
                return;
            doTaxChange(rowData);
            grid.ModifyRowData(selectRowIndex, rowData, true);
        }
        /// <summary>
        /// 处理税额字段，性能优化
        /// </summary>
        /// <param name="data"></param>
        private void doTaxChange(IHashObject data)
        {
            // Clearing the rate blanks both tax amounts and the side that is derived for the type.
            // Type 1 blanks the net amounts, type 2 blanks the gross amounts, and type 0 blanks
            // only the tax amounts.
            int beType = GetBusinessTypeByAuditType();
            if (string.IsNullOrEmpty(data.GetValue<string>(TaxColumn.name)))
            {
                data["ntaxmoney"] = null;
                data["taxmoney"] = null;
                if (beType == 1)
                {
                    data["ntotal"] = null;
                    data["total"] = null;
                }
                else if (beType == 2)
                {
                    data["ntaxtotal"] = null;
                    data["taxtotal"] = null;
                }
                return;
            }
            else
            {
                // The arithmetic is nullable, so any null operand makes the written result null.
                decimal? rate = data.GetValue<decimal?>(TaxColumn.name);
                if (beType == 1)
                {
                    // Type 1 takes the net amount out of the gross. For gross 113 at rate 13, net
                    // is 100 × 113 / 113 = 100, and the tax amount then reads the net just
                    // written, giving 13. Swapping these steps would use the old net value.
                    data["ntotal"] = 100 * data.GetValue<decimal?>(NtaxtotalColumn.name) / (100 + rate);
                    data["total"] = 100 * data.GetValue<decimal?>(TaxtotalColumn.name) / (100 + rate);

                    data["ntaxmoney"] = data.GetValue<decimal?>(NtaxtotalColumn.name) - data.GetValue<decimal?>(NtotalColumn.name);
                    data["taxmoney"] = data.GetValue<decimal?>(TaxtotalColumn.name) - data.GetValue<decimal?>(TotalClumn.name);
                }
                else if (beType == 2)
                {
                    // Type 2 builds the gross amount from the net. For net 100 at rate 13, tax is
                    // 13 and gross is 113. The gross line reads the tax value written just above,
                    // so the order matters.
                    data["ntaxmoney"] = data.GetValue<decimal?>(NtotalColumn.name) * rate / 100;
                    data["taxmoney"] = data.GetValue<decimal?>(TotalClumn.name) * rate / 100;

                    data["ntaxtotal"] = data.GetValue<decimal?>(NtotalColumn.name) + data.GetValue<decimal?>("ntaxmoney");
                    data["taxtotal"] = data.GetValue<decimal?>(TotalClumn.name) + data.GetValue<decimal?>("taxmoney");
                }
            }
        }
        public void NtaxtotalChange(object sender, ColumnChangeEventArgs e)
        {
            DataGrid grid = (sender as Column).OwningGrid;
            int selectRowIndex = grid.SelectedRowIndex;
            IHashObject rowData = grid.GetRowData(selectRowIndex);
            if (null == rowData)
                return;
            string ntaxtotal = rowData.GetValue<string>("ntaxtotal");
            string ntotal = rowData.GetValue<string>("ntotal");
            // Two cases are rejected: a non-zero gross on a row whose net is 0, and a gross below
            // the net. Convert.ToDecimal turns a null string into 0. On rejection, the original
            // gross is rebuilt from the local gross, so the edit is undone.
            if (UIUtils.CheckAlert(Convert.ToDecimal(ntotal) == 0 && Convert.ToDecimal(ntaxtotal) > 0, "固定资产卡片原值为0，不允许修改价税合计大于0！")
                ||
                UIUtils.CheckAlert(!CheckValue(ntaxtotal, ntotal), "原币价税合计不能小于原币金额！"))
            {
                rowData[NtaxtotalColumn.name] = GetMoeny(rowData.GetValue<decimal>(TaxtotalColumn.name, 0), false);
                grid.ModifyRowData(selectRowIndex, rowData, true);
            }
            else
            {
                // The row is cloned before recomputing so the earlier values can be restored. For
                // net 100 with a new gross of 250, the rate becomes 150, which is over 99. The
                // clone is then written back with its original gross taken again from the local
                // gross.
                IHashObject bef = rowData.Clone(true);
                NtaxtotalChange(rowData);
                decimal? tax = rowData.GetValue<decimal?>(TaxColumn.name);
                if (tax > 99 && tax != null)
                {
                    UIUtils.CheckAlert(true, "修改原币价税合计后，税率最大值已超过99");
                    bef[NtaxtotalColumn.name] = GetMoeny(bef.GetValue<decimal>(TaxtotalColumn.name, 0), false);
                    grid.ModifyRowData(selectRowIndex, bef, true);
                }
                else
                {
                    grid.ModifyRowData(selectRowIndex, rowData, true);
                }
            }
        }
        private void NtaxtotalChange(IHashObject data)
        {
            // true converts from the original currency to the local one. The new local gross is
            // then blanked when the original gross is empty.
            data[TaxtotalColumn.name] = GetMoeny(data.GetValue<decimal>(NtaxtotalColumn.name, 0), true);
            ZeroToNull(data, NtaxtotalColumn.name, TaxtotalColumn.name);
            data[NtaxmoneyColumn.name] = data.GetValue<decimal?>(NtaxtotalColumn.name) - data.GetValue<decimal?>(NtotalColumn.name);//税额
            data[TaxmoneyColumn.name] = data.GetValue<decimal?>(TaxtotalColumn.name) - data.GetValue<decimal?>(TotalClumn.name);//税额
            // The rate is the tax share of the net, rounded to a whole number. For gross 113 and
            // net 100, the tax is 13 and the rate is 13.
            data[TaxColumn.name] = MathRound(data.GetValue<decimal?>(NtaxmoneyColumn.name) * 100 / data.GetValue<decimal?>(NtotalColumn.name));//税率
        }
        public void TaxtotalChange(object sender, ColumnChangeEventArgs e)
        {

            DataGrid grid = (sender as Column).OwningGrid;
            int selectRowIndex = grid.SelectedRowIndex;
            IHashObject rowData = grid.GetRowData(selectRowIndex);
            if (null == rowData)
                return;
            string taxtotal = rowData.GetValue<string>("taxtotal");
            string total = rowData.GetValue<string>("total");
            // This is the local-currency twin of NtaxtotalChange. It uses the same two rejections,
            // and on failure the local gross is rebuilt from the original gross.
            if (UIUtils.CheckAlert(Convert.ToDecimal(total) == 0 && Convert.ToDecimal(taxtotal) > 0, "固定资产卡片原值为0，不允许修改价税合计大于0！")
                ||
                UIUtils.CheckAlert(!CheckValue(taxtotal, total), "本币价税合计不能小于本币金额！"))
            {
                rowData[TaxtotalColumn.name] = GetMoeny(rowData.GetValue<decimal>(NtaxtotalColumn.name, 0), true);
                grid.ModifyRowData(selectRowIndex, rowData, true);
            }
            else
            {
                // The row is restored from the clone if the recomputed rate exceeds 99.
                IHashObject bef = rowData.Clone(true);
                TaxtotalChange(rowData);
                decimal? tax = rowData.GetValue<decimal?>(TaxColumn.name);
                if (tax > 99 && tax != null)
                {
                    UIUtils.CheckAlert(true, "修改本币价税合计后，税率最大值已超过99");
                    bef[TaxtotalColumn.name] = GetMoeny(bef.GetValue<decimal>(NtaxtotalColumn.name, 0), true);
                    grid.ModifyRowData(selectRowIndex, bef, true);
                }
                else
                {
                    grid.ModifyRowData(selectRowIndex, rowData, true);
                }
            }
        }
        private void TaxtotalChange(IHashObject data)
        {
            // false converts from the local currency back to the original one. After that, the tax
            // amounts and rate are derived as in NtaxtotalChange.
            data[NtaxtotalColumn.name] = GetMoeny(data.GetValue<decimal>(TaxtotalColumn.name, 0), false);
            ZeroToNull(data, TaxtotalColumn.name, NtaxtotalColumn.name);
            data[NtaxmoneyColumn.name] = data.GetValue<decimal?>(NtaxtotalColumn.name) - data.GetValue<decimal?>(NtotalColumn.name);//税额
            data[TaxmoneyColumn.name] = data.GetValue<decimal?>(TaxtotalColumn.name) - data.GetValue<decimal?>(TotalClumn.name);//税额
            data[TaxColumn.name] = MathRound(data.GetValue<decimal?>(NtaxmoneyColumn.name) * 100 / data.GetValue<decimal?>(NtotalColumn.name));//税率
        }
        public void NtotalChange(object sender, ColumnChangeEventArgs e)
        {
            DataGrid grid = (sender as Column).OwningGrid;
            int selectRowIndex = grid.SelectedRowIndex;
            IHashObject rowData = grid.GetRowData(selectRowIndex);
            if (null == rowData)
                return;
            string ntotal = rowData.GetValue<string>("ntotal");
            string ntaxtotal = rowData.GetValue<string>("ntaxtotal");
            // Only the exact text "0" counts as zero here. The net must also not exceed the gross.
            // On failure, the original net is rebuilt from the local net.
            if (UIUtils.CheckAlert(CheckValueIsZero(ntotal), "原币金额不能为0！")
                ||
                UIUtils.CheckAlert(!CheckValue(ntaxtotal, ntotal), "原币金额不能大于原币价税合计！"))
            {
                rowData[NtotalColumn.name] = GetMoeny(rowData.GetValue<decimal>(TotalClumn.name, 0), false);
                grid.ModifyRowData(selectRowIndex, rowData, true);
            }
            else
            {
                // When the recomputed rate exceeds 99, the row returns to its earlier state with
                // the net taken again from the local net.
                IHashObject bef = rowData.Clone(true);
                NtotalChange(rowData);
                decimal? tax = rowData.GetValue<decimal?>(TaxColumn.name);
                if (tax > 99 && tax != null)
                {
                    UIUtils.CheckAlert(true, "修改原币金额后，税率最大值已超过99");
                    bef[NtotalColumn.name] = GetMoeny(bef.GetValue<decimal>(TotalClumn.name, 0), false);
                    grid.ModifyRowData(selectRowIndex, bef, true);
                }
                else
                {
                    grid.ModifyRowData(selectRowIndex, rowData, true);
                }
            }
        }
        private void NtotalChange(IHashObject data)
        {
            // The local net follows the original net, and the tax amounts and rate are then
            // rebuilt against the unchanged gross amounts.
            data[TotalClumn.name] = GetMoeny(data.GetValue<decimal>(NtotalColumn.name, 0), true);
            ZeroToNull(data, NtotalColumn.name, TotalClumn.name);
            decimal? tax = data.GetValue<decimal?>(TaxColumn.name);
            data[NtaxmoneyColumn.name] = data.GetValue<decimal?>(NtaxtotalColumn.name) - data.GetValue<decimal?>(NtotalColumn.name);//税额
            data[TaxmoneyColumn.name] = data.GetValue<decimal?>(TaxtotalColumn.name) - data.GetValue<decimal?>(TotalClumn.name);//税额
            data[TaxColumn.name] = MathRound(data.GetValue<decimal?>(NtaxmoneyColumn.name) * 100 / data.GetValue<decimal?>(NtotalColumn.name));//税率
        }
        private void ZeroToNull(IHashObject data, string oldField, string newFiled)
        {
            // Blanks the target field when the source reads as null or empty text. A zero value is
            // left as it is.
            if (string.IsNullOrEmpty(data.GetValue<string>(oldField)))
            {
                data[newFiled] = null;
            }
        }
        public void TotalChange(object sender, ColumnChangeEventArgs e)
        {
            DataGrid grid = (sender as Column).OwningGrid;
            int selectRowIndex = grid.SelectedRowIndex;
            IHashObject rowData = grid.GetRowData(selectRowIndex);
            if (null == rowData)
                return;
            string total = rowData.GetValue<string>("total");
            string taxtotal = rowData.GetValue<string>("taxtotal");
            // This is the local-currency twin of NtotalChange. A local net of "0", or one above
            // the local gross, is undone from the original net.
            if (UIUtils.CheckAlert(CheckValueIsZero(total), "本币金额不能为0！")
                ||
                UIUtils.CheckAlert(!CheckValue(taxtotal, total), "本币金额不能大于本币价税合计！"))
            {
                rowData[TotalClumn.name] = GetMoeny(rowData.GetValue<decimal>(NtotalColumn.name, 0), true);
                grid.ModifyRowData(selectRowIndex, rowData, true);
            }
            else
            {
                // When the recomputed rate exceeds 99, the row goes back to the clone with the
                // local net rebuilt.
                IHashObject bef = rowData.Clone(true);
                TotalChange(rowData);
                decimal? tax = rowData.GetValue<decimal?>(TaxColumn.name);
                if (tax > 99 && tax != null)
                {
                    UIUtils.CheckAlert(true, "修改本币金额后，税率最大值已超过99");
                    bef[TotalClumn.name] = GetMoeny(bef.GetValue<decimal>(NtotalColumn.name, 0), true);
                    grid.ModifyRowData(selectRowIndex, bef, true);
                }
                else
                {
                    grid.ModifyRowData(selectRowIndex, rowData, true);
                }
            }
        }
        private void TotalChange(IHashObject data)
        {
            // The original net follows the local net through the reverse conversion. The tax
            // amounts and rate are then derived from the gross amounts.
            data[NtotalColumn.name] = GetMoeny(data.GetValue<decimal>(TotalClumn.name, 0), false);
            ZeroToNull(data, TotalClumn.name, NtotalColumn.name);
            decimal? tax = data.GetValue<decimal?>(TaxColumn.name);
            data[NtaxmoneyColumn.name] = data.GetValue<decimal?>(NtaxtotalColumn.name) - data.GetValue<decimal?>(NtotalColumn.name);//税额
            data[TaxmoneyColumn.name] = data.GetValue<decimal?>(TaxtotalColumn.name) - data.GetValue<decimal?>(TotalClumn.name);//税额
            data[TaxColumn.name] = MathRound(data.GetValue<decimal?>(NtaxmoneyColumn.name) * 100 / data.GetValue<decimal?>(NtotalColumn.name));//税率
        }

        #region 验证数据
        /// <summary>
        /// 验证（大）大于（小）
        /// </summary>
        /// <returns></returns>
        private bool CheckValue(string value1, string value2)
        {
            // An empty side never blocks the edit. Otherwise both sides are compared after
            // rounding to two places, so 100.004 against 100.001 counts as equal and passes.
            if (string.IsNullOrEmpty(value1) || string.IsNullOrEmpty(value2))
                return true;
            else
                return Math.roundTo(Convert.ToDecimal(value1), 2) >= Math.roundTo(Convert.ToDecimal(value2), 2);
        }
        /// <summary>
        /// 验证值是否为0
        /// </summary>
        /// <param name="value1"></param>
        /// <returns></returns>
        private bool CheckValueIsZero(string value1)
        {
            // Matches only the literal text "0".
            return value1 == "0";
        }
        #endregion

        #region 获取本位币价格和金额
        private decimal? GetMoeny(decimal data, bool isNprice)
        {
            // An error is reported when no currency is selected or the exchange-rate box is empty.
            UIUtils.CheckError(Pack.Form.FindControl<DropDownEdit>("Currency").SelectedIndex == -1 || Pack.ExchangeRate.Value.ToString().Length < 1, "没有选择币种或币种没有汇率,所以不会计算本位币的价格和金额！");
            int cType = (int)(Pack.Form.FindControl<DropDownEdit>("Currency").SelectedItem as IHashObject)["basistype"];
            // For the same currency the two flags always give opposite directions. With basistype
            // 0, true gives direction 0 and false gives |1 − 0| = 1. Callers pass true to go from
            // original to local and false to go back.
            int direction = isNprice ? cType : System.Math.Abs(1 - cType);//如果原币的币种是本位币，价格差 direction=0,金额差direction=1，反之direction=1,direction=0；
            // The rate is parsed from the box's text.
            decimal exchanageRate = decimal.Parse(Pack.ExchangeRate.Value.ToString());
            decimal? money = new CarpaClient.AC.CurrencyRateUse(data, exchanageRate, direction).GetStandardMoney();
            return money;
        }
        #endregion
        /// <summary>
        /// 实现单据基本功能按钮：修改单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doModiBill1(object sender, EventArgs e)
        {
            // Forwards to the base modify command only while its button is visible and enabled.
            // Otherwise the call does nothing.
            if (Form.modifyBill.IsVisible && Form.modifyBill.IsEnabled)
                doModiBill(sender, e);
        }


        /// <summary>
        /// 实现单据基本功能按钮：红字处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRedWord1(object sender, EventArgs e)
        {
            // Red-word handling runs only while its button is visible and enabled.
            if (Form.RedWord.IsVisible && Form.RedWord.IsEnabled)
                doRedWord(sender, e);
        }

        #region 单据打印相关方法

        /// <summary>
        /// 实现单据基本功能按钮：打印记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void dobtnPrintRecord1(object sender, EventArgs e)
        {
            // Print records open only while the button is visible and enabled.
            if (Form.btnPrintRecord.IsVisible && Form.btnPrintRecord.IsEnabled)
                dobtnPrintRecord(sender, e);
        }

        /// <summary>
        /// 实现单据基本功能按钮：单据日志
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void dobtnBillLog1(object sender, EventArgs e)
        {
            // The bill log opens only while its button is visible and enabled.
            if (Form.btnBillLog.IsVisible && Form.btnBillLog.IsEnabled)
                base.dobtnBillLog(sender, e);
        }
        #endregion

        #region  根据业务类型控制卡片选择器字段信息的显示
        /// <summary>
        /// 根据资产卡片状态来控制某些控件是否可编辑（资产卡片发生变动的时候）
        /// </summary>
        /// <param name="flag">值=true：表示未发生资产变动</param>
        private void SetControlIsEnabledByAfterAsset(bool flag)
        {
            // Currency can be enabled only when the flag is true and the system uses foreign
            // currency. Branch and business type follow the flag directly.
            Form.Currency.IsEnabled = flag && SysData.IsForeignCurrency;
            //表头字段
            Form.AssetBusinessTypeSelect.IsEnabled = flag;

            Form.Subsite.IsEnabled = flag;
        }
        /// <summary>
        /// 资产卡片选择器选择后事件，此函数作用合并单据
        /// </summary>
        /// <param name="resultlist"></param>
        private void AfterAssetCardSelector(ref IList resultlist)
        {
            // Picking cards locks the currency, business type and branch. The exchange rate is
            // taken from the first picked row before any row is converted, because doRowData's
            // conversions read that rate. The list is updated in place.
            int beType = GetBusinessTypeByAuditType();
            SetControlIsEnabledByAfterAsset(false);
            ModifyRate(resultlist);
            foreach (IHashObject row in resultlist)
            {
                doRowData(row, beType);
            }
        }

        private void doRowData(IHashObject row, int businessType)
        {
            // Type 1 treats the card value as a tax-inclusive local gross. For card value 1130 and
            // a configured rate of 13, taxtotal is 1130, total is 1000 and taxmoney is 130. The
            // original gross is converted unless the local gross is exactly 0, in which case it is
            // set to 0.
            if (businessType == 1)//1.购入（原值含税）
            {
                row[TaxtotalColumn.name] = row[TotalClumn.name];
                row[TotalClumn.name] = null;
                row[NtaxtotalColumn.name] = row.GetValue<decimal?>("taxtotal") == 0 && row.GetValue<decimal?>("taxtotal") != null ? 0 : GetMoeny(row.GetValue<decimal>(TaxtotalColumn.name, 0), false);
                row[TaxColumn.name] = UserConfig.Alltaxrate;
                row[NtotalColumn.name] = row.GetValue<decimal>(NtaxtotalColumn.name) * 100 / (100 + UserConfig.Alltaxrate);
                row[TotalClumn.name] = row.GetValue<decimal>(TaxtotalColumn.name) * 100 / (100 + UserConfig.Alltaxrate);

                row[NtaxmoneyColumn.name] = row.GetValue<decimal>(NtaxtotalColumn.name) - row.GetValue<decimal>(NtotalColumn.name);
                row[TaxmoneyColumn.name] = row.GetValue<decimal>(TaxtotalColumn.name) - row.GetValue<decimal>(TotalClumn.name);
            }
            else if (businessType == 2)//2.购入（原值不含税）
            {
                // Type 2 treats the card value as the local net. For a value of 1000 at rate 13,
                // taxmoney is 130 and taxtotal is 1130. The original net is 0 when the local net
                // is exactly 0; otherwise it is converted.
                row[TotalClumn.name] = row[TotalClumn.name];
                row[NtotalColumn.name] = row.GetValue<decimal?>("total") == 0 && row.GetValue<decimal?>("total") != null ? 0 : GetMoeny(row.GetValue<decimal>(TotalClumn.name, 0), false);
                row[TaxColumn.name] = UserConfig.Alltaxrate;
                row[NtaxmoneyColumn.name] = row.GetValue<decimal>(NtotalColumn.name) * UserConfig.Alltaxrate / 100;
                row[TaxmoneyColumn.name] = row.GetValue<decimal>(TotalClumn.name) * UserConfig.Alltaxrate / 100;

                row[NtaxtotalColumn.name] = row.GetValue<decimal>(NtotalColumn.name) + row.GetValue<decimal>(NtaxmoneyColumn.name);
                row[TaxtotalColumn.name] = row.GetValue<decimal>(TotalClumn.name) + row.GetValue<decimal>(TaxmoneyColumn.name);

            }
            else
            {
                // Other types only convert the net amount and clear the rate.
                row[TotalClumn.name] = row[TotalClumn.name];
                row[NtotalColumn.name] = row.GetValue<decimal?>("total") == 0 && row.GetValue<decimal?>("total") != null ? 0 : GetMoeny(row.GetValue<decimal>(TotalClumn.name, 0), false);
                row[TaxColumn.name] = null;
            }
        }
        /// <summary>
        /// 业务类型选择改变后事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBusinessTypeChange(object sender, EventArgs e)
        {
            // Reapplies the header and column layout for the new type, then empties the grid.
            // Switching type therefore drops every detail row, and for a non-purchase type it also
            // blanks the purchase header fields.
            int beType = GetBusinessTypeByAuditType();
            bool isBuy = beType == 1 || beType == 2;
            SetControlByBusinessType(isBuy);
            SetGridColumnIsEnabled(beType);
            //表体网格列
            ClearGridTaxColumn();
        }
        /// <summary>
        /// 设置表体控制是否可编辑
        /// </summary>
        /// <param name="businessType"></param>
        private void SetGridColumnIsEnabled(int businessType)
        {
            // All four amount columns are first made editable, and then one pair is locked. Type 1
            // locks the gross columns, so users edit the net. Types 2 and 0 lock the net columns,
            // so users edit the gross.
            Form.Grid.FindColumn(NtaxtotalColumn.name).IsReadOnly = false;
            Form.Grid.FindColumn(TaxtotalColumn.name).IsReadOnly = false;
            Form.Grid.FindColumn(NtotalColumn.name).IsReadOnly = false;
            Form.Grid.FindColumn(TotalClumn.name).IsReadOnly = false;
            if (businessType == 1)
            {
                Form.Grid.FindColumn(NtaxtotalColumn.name).IsReadOnly = true;
                Form.Grid.FindColumn(TaxtotalColumn.name).IsReadOnly = true;
            }
            else
            {
                Form.Grid.FindColumn(NtotalColumn.name).IsReadOnly = true;
                Form.Grid.FindColumn(TotalClumn.name).IsReadOnly = true;
            }
        }
        /// <summary>
        /// 根据选择的业务类型,来返回选择的业务类型
        /// 1:购入（原值含税）
        /// 2：购入（原值不含税）
        /// 0：其他
        /// </summary>
        /// <returns></returns>
        private int GetBusinessTypeByAuditType()
        {
            // Matches by substring on the displayed text and tests the tax-inclusive label first.
            // Any text without either label gives 0.
            string selText = Pack.AssetBusinessTypeSelect.Text;
            if (selText.Contains("购入（原值含税）"))
            {
                return 1;
            }
            else if (selText.Contains("购入（原值不含税）"))
            {
                return 2;
            }
            else
                return 0;
        }
        /// <summary>
        ///  购入参照控件是否可编辑，购入往来科目的数据处理
        /// </summary>
        private void SetControlByBusinessType(bool isBuy, bool enabled = true)
        {
            // Purchase-only controls follow isBuy, and the tax columns follow it too. Values are
            // blanked only for a non-purchase type when enabled is true, so passing enabled =
            // false disables the controls but keeps their values.
            Form.Btype.IsEnabled = isBuy;
            Form.Denominated.IsEnabled = isBuy;
            Form.AlertDay.IsEnabled = isBuy;
            Form.Atype.IsEnabled = isBuy;
            Form.TotalInmoney.IsEnabled = isBuy;

            SetGridColumnsIsVisible(isBuy);
            if (isBuy || !enabled)
                return;
            //清空控件值
            Form.Btype.Value = "";
            Form.Btype.Text = "";
            Form.AlertDay.Value = null;
            Form.AlertDay.Text = null;
            Form.Denominated.Value = "";
            Form.Denominated.Text = "";
            Form.Atype.Text = null;
            Form.Atype.Value = null;
            Form.TotalInmoney.Text = null;
            Form.TotalInmoney.Value = null;

            //清空后，相应列相应的修改
            bool mod = Modified;
            Form.Btype.RaiseChange();
            Form.Denominated.RaiseChange();
            Modified &= mod;
        }
        /// <summary>
        /// 显示隐藏表体列
        /// </summary>
        /// <param name="isBuy">true：显示税额和价税合计   false：隐藏</param>
        private void SetGridColumnsIsVisible(bool isBuy)
        {
            // Rate, original tax amount and original gross are shown for purchase types. The local
            // tax amount and local gross also need foreign currency to be on.
            bool isForeign = SysData.IsForeignCurrency;
            Form.Grid.FindColumn(TaxColumn.name).IsVisible = isBuy;
            Form.Grid.FindColumn(NtaxmoneyColumn.name).IsVisible = isBuy;
            Form.Grid.FindColumn("taxmoney").IsVisible = isBuy && isForeign;
            Form.Grid.FindColumn(NtaxtotalColumn.name).IsVisible = isBuy;
            Form.Grid.FindColumn(TaxtotalColumn.name).IsVisible = isBuy && isForeign;
        }
        /// <summary>
        /// 清空表体数据
        /// </summary>
        private void ClearGridTaxColumn()
        {
            // Removes every detail row, not only the tax columns.
            Form.Grid.Clear();
        }
        /// <summary>
        /// 选择卡片成功后，来处理相关字段（增加新行事件类型）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAfterRest(object sender, EventArgs e)
        {
            int beType = GetBusinessTypeByAuditType();
            // Only the visibility of the tax columns is refreshed here. Editability and header
            // values are left unchanged.
            SetGridColumnsIsVisible(beType == 1 || beType == 2);
        }
        /// <summary>
        ///  窗体加载事件触发
        /// </summary>
        public void doFormLoaded(object sender, EventArgs e)
        {
            #region 如果单据是修改出来的再处理:资产编号数据处理，表体税额税价税合计的字段处理
            // The two blocks below are independent, and both can run in one load.
            string gridReadOnly = CustomNumber.Cast<string>(Form.hdnGridReadOnly.Value);//网格可编辑标识
            bool isModify = gridReadOnly != "1";
            // A bill id above 0 marks an existing bill. A null id becomes "-1" and skips the
            // block.
            if (Convert.ToDecimal(CustomNumber.Cast<string>(Form.BillNumberId.Value) ?? "-1") > 0) //如果单据为修改出来的
            {
                int beType = GetBusinessTypeByAuditType();
                bool isBuy = beType == 1 || beType == 2;
                // A locked purchase bill passes (false, false), which disables the purchase
                // controls without blanking what was loaded. An editable non-purchase bill passes
                // (false, true), which blanks those fields.
                SetControlByBusinessType(isBuy && isModify, isModify);//购入相关的控件
                SetGridColumnIsEnabled(beType); //表格里的问题
                SetGridColumnsIsVisible(isBuy);
                SetControlIsEnabledByAfterAsset(false);
            }
            #endregion

            #region 如果单据是从资产生成卡片而进的，根据业务类型，判断是否是购入类型到设置表体税额，价税合计为必填
            // A bill opened from card creation gets the same derivation as picking cards. The
            // exchange rate is set first, each row is stamped with the header branch, and the list
            // is assigned back so the grid shows the derived amounts.
            if (base.PageParams.GetValue<string>("isCardCreate") == "1")
            {
                int beType = GetBusinessTypeByAuditType();
                bool isBuy = beType == 1 || beType == 2;
                SetControlByBusinessType(isBuy);
                SetGridColumnIsEnabled(beType);
                SetControlIsEnabledByAfterAsset(false);
                IList ds = Form.Grid.DataSource;
                ModifyRate(ds);
                foreach (IHashObject row in ds)
                {
                    row["stypeid"] = Form.Subsite.Value;
                    doRowData(row, beType);
                }
                Form.Grid.DataSource = ds;
            }
            #endregion
        }
        private void ModifyRate(IList gridRows)
        {
            // An empty or null list leaves the current exchange rate untouched.
            if (gridRows == null || gridRows.Count == 0)
                return;
            decimal rate = 1;
            IHashObject firstRow = gridRows.Cast<IHashObject>().FirstOrDefault();
            if (firstRow != null)
            {
                // Only the first row's rate is used, and it defaults to 1 when that row has none.
                rate = firstRow.GetValue<decimal>("rate", 1);
            }
            Pack.ExchangeRate.Value = rate.ToExchangeRate();
            Pack.ExchangeRate.Text = rate.ToExchangeRateDisplay();
        }
        /// <summary>
        /// 重写表格数据改变事件（用来设置金额字段是否可编辑）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doGridDataChange(object sender, EventArgs e)
        {
            // The base change handling runs first. After that, the header stays locked while any
            // row has a non-empty typeid, and an empty grid unlocks it.
            doDataChange(sender, e);
            //表体有资产数据时，表头相关控件不能编辑
            int rowcount = (sender as XWGrid).RecordCount;
            bool flag = true;
            for (int i = 0; i < rowcount; i++)
            {
                // A missing row counts as empty.
                IHashObject rowdata = (sender as XWGrid).GetRowData(i) ?? new HashObject();
                if (!string.IsNullOrEmpty(rowdata.GetValue<string>("typeid")))
                {
                    flag = false;
                    break;
                }
            }
            SetControlIsEnabledByAfterAsset(flag);
        }
        public void doSelectionBeforeChanged(object sender, EventArgs e)
        {
            base.doSelectionBeforeChanged(sender, e);
            IHashObject row = (sender as DataGrid).SelectedRowData;
        }

        /// <summary>
        /// Rounds to zero decimal places and passes null through. For example, 12.6 becomes a whole
        /// number and null stays null.
        /// </summary>
        private object MathRound(decimal? value)
        {
            if (value != null)
            {
                decimal resultValue = Math.roundTo(value.Value, 0);
                return resultValue;
            }
            else
            {
                return value;
            }
        }
        #endregion

        #region 重写分支机构改变事件
        /// <summary>
        /// 重写分支机构改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public new void doStypeChange(object sender, EventArgs e)
        {
            // After the base branch change, the business type is blanked, so it must be chosen
            // again before CheckHeader lets the bill save.
            base.doStypeChange(sender, e);
            Form.AssetBusinessTypeSelect.Value = null;
            Form.AssetBusinessTypeSelect.Text = null;
        }
        #endregion

        #region 工具条相关方法
        public void ImportData(object sender, EventArgs e)
        {
        }
        protected override void InitlizeDataGrid(DataGrid[] dataGrids)
        {
            // The passed array is ignored, and only Form.Grid is initialized. Each asset-card
            // selector column then receives this Pack, so its selections can reach the pack.
            base.InitlizeDataGrid(new DataGrid[] { Form.Grid });
            XWSelectorColumn[] cols = GetXWSelector(Form.Grid);
            // When the grid has no selector columns, nothing more is done.
            if (cols == null)
                return;
            foreach (XWSelectorColumn col in cols)
            {
                if (col.Selector is AssetCardSelectorColumnSelector xwSelector)
                {
                    xwSelector.Pack = Pack;
                }
            }
        }
        #endregion

        public FixedAddBillAction(FixedAddBillForm form) : base(form) { }
        public FixedAddBillAction() : base() { }

        /// <summary>
        /// The form is built from the Vch/FixedAddBill.gaml layout.
        /// </summary>
        protected override FixedAddBillForm CreateForm()
        {
            return GamlReader.LoadForm<FixedAddBillForm>("Vch/FixedAddBill.gaml");
        }
    }
}
