/*
 * Client-side action for a fixed-asset reduction bill. It loads the form layout, turns header
 * fields and grid money columns on or off depending on whether the chosen business type is the
 * sale type, and validates the header and each detail row before saving. Grid column-change
 * handlers keep each row's original-currency amounts (total, taxmoney, taxtotal) and base-currency
 * amounts (ntotal, ntaxmoney, ntaxtotal) consistent with the tax rate, converting between the two
 * through GetMoeny using the selected currency and exchange rate. The isSaleType flag is written
 * only by setControlVisible and is then read by validation, by asset selection through the
 * usercode and fullname selectors, and by doVaildata. Once a grid row carries a typeid, the
 * currency, business type and branch controls are locked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CarpaClient.Plug;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using CarpaClient.QP.Vch;
using Galbenia.Windows.Gaml;
using CarpaClient.AC;
using CarpaClient.Utils;
using CarpaClient.Common;

namespace CarpaClient.Vch
{
    public class FixedReduceBillAction : MoneyBillAction<FixedReduceBillForm,FixedReduceBillServiceProxy>
    {
        /// <summary>
        /// Starts false and becomes true only when setControlVisible finds the business type text
        /// equal to the sale type. It decides which header fields are editable, which money columns
        /// show, and whether amount and account checks apply.
        /// </summary>
        private bool isSaleType = false;
        public FixedReduceBillAction(FixedReduceBillForm form) : base(form) { }
        public FixedReduceBillAction() { }

        protected override FixedReduceBillForm CreateForm()
        {
            return GamlReader.LoadForm<FixedReduceBillForm>("Vch/FixedReduceBill.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.Btype.LabelTextColor = "";
            Form.Subsite.IsTabStop = true;
           
            // SetControlIsEnabledByAfterAsset, which runs later from _refreshUI and _doRefresh,
            // sets Currency.IsEnabled again, so this lock holds only until then.
            if (PageParams.ContainsKey("showsourcebill") || Form.Grid.SaveData().Count > 0)
            {
                Form.Currency.IsEnabled = false;
            }
            ((Form.Grid.FindColumn("usercode") as XWSelectorColumn).Selector as AssetCardSelectorColumnSelector).afterselected = afterselected;
            ((Form.Grid.FindColumn("fullname") as XWSelectorColumn).Selector as AssetCardSelectorColumnSelector).afterselected = afterselected;
                                                                                
        }
      
        public override void _refreshUI()
        {
            FixedReduceBillForm form = this.Form;
            
            // The bill is read-only only when this hidden value is exactly "1". Any other text,
            // including empty, leaves the listed controls editable.
            string readOnly = ((EditControl)form.hdnGridReadOnly).Value.ToString();
            bool isEnabled = readOnly != "1";
            IControl[] enabledControls = new IControl[]        
            {                   
                form.BillDate, form.BillCode, form.Employee, form.Subsite, form.Department, form.Btype, form.Explain, form.Comment,
                form.ShowHeadDetail, form.UserCodeOrFullName, form.QueryFilter, form.QueryPtype, form.Atype, form.TotalInmoney, 
                form.btnSendMessage, form.LoadAuditBill, form.LoadDraft,
                form.VaildataDraft, form.VaildataSave, form.AssetBusinessTypeSelect,form.NCompleteTotal,form.Atypeid1CanSelect,form.AlertDay
                
            };

            // This must run before setControlVisible below. That call re-sets several of these
            // controls (Atype, TotalInmoney, AlertDay) according to the business type, and
            // reversing the order would let this batch overwrite those rules.
            BatchEnabled(enabledControls, isEnabled);

            //单据为只读
            form.TotalInmoney.IsReadOnly = !isEnabled;
            form.Grid.IsReadOnly = !isEnabled;
            form.btnClose.IsEnabled = !isEnabled;

            //查看单据 为只读
            form.auditBill.IsVisible = !isEnabled;
            // In read-only mode this still refreshes isSaleType, column visibility and clearing of
            // non-sale fields, but skips enabling fields, so the batch state above stands.
            setControlVisible(!isEnabled);
            // A negative id, as in the -1 default used by BindDraftBillComplete, unlocks currency,
            // business type and branch. Zero or a positive id locks them. Convert.ToInt32 turns a
            // null value into 0, which also locks them.
            int billnumberid = Convert.ToInt32(Form.BillNumberId.Value);
            bool f = billnumberid < 0;
            SetControlIsEnabledByAfterAsset(f);
            
        }
       
        public override void _doRefresh()
        {
            // After the base refresh, business-type rules are re-applied as editable and the three
            // lockable controls are unlocked.
            base._doRefresh();
            setControlVisible(false);
            SetControlIsEnabledByAfterAsset(true);
        }

        /// <summary>
        ///  初始化单据
        /// </summary>
        protected override void InitlizeIniBill()
        {
            base.InitlizeIniBill();
            // The opening-balance variant of the bill replaces the title set by the base class and
            // shows the NCompleteTotal field.
            Form.Title = "期初固定资产减少单";

            Pack.lblTitle.Text = "期初固定资产减少单";
            Pack.NCompleteTotal.IsVisible = true;
        }        
        
        protected override bool doSaveCheck(Bill data)
        {
            // alertday is checked only when the AlertDay field has text. The accepted range is 0
            // to 9998, so 9999 and -1 are both rejected and focus goes back to AlertDay.
            if (UIUtils.CheckAlert(!string.IsNullOrEmpty(Form.AlertDay.Text) && (data.alertday >= 9999 || data.alertday < 0), "收付款期限不能大于等于9999,且不能小于0！"))
            {
                Pack.AlertDay.Focus();
                return false;
            }
            
            // The header runs first, and CheckDetail runs only when it passes. CheckDetail relies
            // on the non-empty details list that CheckHeader guarantees.
            return CheckHeader(data) && CheckDetail(data);
        }
        
        protected override void BindDraftBillComplete(IHashObject billInfo)
        {
            base.BindDraftBillComplete(billInfo);
            // A draft without a billnumberid falls back to -1, which leaves the currency editable.
            Pack.Currency.IsEnabled = billInfo.GetValue<int>("billnumberid", -1) < 0;
        }
        
        /// <summary>
        /// Checks run in a fixed order and stop at the first failure. Each check shows its alert
        /// when the condition is true, then returns the result of moving the cursor to the
        /// offending control. The null guards skip a check when that control is not on the form,
        /// but the business type check has no such guard.
        /// </summary>
        private bool CheckHeader(Bill data)
        {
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
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(Form.AssetBusinessTypeSelect.Text), "业务类别不能不为空！"))
            {
                return CursorControl.CheckControl(Form.AssetBusinessTypeSelect);
            }
            if (UIUtils.CheckAlert(Form.Department != null && string.IsNullOrEmpty(data.dtypeid), "部门不能为空！"))
            {
                return CursorControl.CheckControl(Form.Department);
            }
            //如果未使用 固定资产
            if (!SysData.isuseacsystem)
            {
            //如果出入库单据类型不为：1、“手工出入库单单”，2、“期初库存固定单”，3、“期初库存流动单”，判断如下内容
                if (UIUtils.CheckAlert(Pack.BillType != (BillType)212 && Pack.BillType != (BillType)213 && Pack.BillType != (BillType)214 && !SysData.aloneusebsys
                    && Form.Atypeid1CanSelect!=null && string.IsNullOrEmpty(Form.Atypeid1CanSelect.Text),"往来科目不能为空！"))
                {
                    return CursorControl.CheckControl(Form.Atypeid1CanSelect);
                }
            }
            else
            { 
                // When the asset accounting system is in use, the current-account field is
                // required for every bill type unless the business system is used on its own.
                if (UIUtils.CheckAlert(!SysData.aloneusebsys && Form.Atypeid1CanSelect!=null && string.IsNullOrEmpty(Form.Atypeid1CanSelect.Text),"往来科目不能为空！"))
                {
                    return CursorControl.CheckControl(Form.Atypeid1CanSelect);
                }
            }

            // Sale-type bills also need a settlement unit and a dealing unit. An account is
            // required only when nid is 0 and ntotalinmoney is non-zero: for example, 500 received
            // with no account fails, while 0 received passes.
            if (isSaleType)
            {
                if (UIUtils.CheckAlert(Form.Denominated != null && string.IsNullOrEmpty(data.btypeid), "结算单位不能为空！"))
                {
                    return CursorControl.CheckControl(Form.Denominated);
                }
                if (UIUtils.CheckAlert(Form.Btype != null && string.IsNullOrEmpty(data.dealbtypeid), "往来单位不能为空！"))
                {
                    return CursorControl.CheckControl(Form.Btype);
                }
                if (UIUtils.CheckAlert(Form.Atype != null && data.nid == 0 && data.ntotalinmoney!=0, "账户不能为空！"))
                {
                    return CursorControl.CheckControl(Form.Atype);
                }
            }
            
            // With no details, focus goes to the grid's first row and then, if GridIsEmpty names a
            // column, to that column. This branch always returns false.
            if (UIUtils.CheckAlert(data.details == null || data.details.Count == 0, "没有填写单据明细！"))
            {
                Form.Grid.Focus();
                Form.Grid.SelectedRowIndex = 0;
                string result = CursorControl.GridIsEmpty(Pack);
                if ( !string.IsNullOrEmpty(result))
                {
                    Form.Grid.FocusSelectedRowColumn(result);
                }     
                return false;
            }

            return true;
        }
        
        private bool CheckDetail(Bill data)
        {
            // The count is read once into i. Messages use the 1-based position j + 1, while focus
            // uses detail.__rowIndex, the grid row the detail came from.
            for (int i = data.details.Count, j = 0; j < i; j++)
            {
                string row = string.Format("第{0}行明细没有填写", j + 1);
                BillDetail detail = data.details[j];
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(detail.usercode), row + "资产编号！"))
                {
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.UserCode, detail.__rowIndex);
                }
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(detail.fullname), row + "资产名称！"))
                {
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.Qty, detail.__rowIndex);
                }
                if (isSaleType)
                {
                    // Amount checks apply only to sale-type bills, matching the money columns that
                    // are shown only for that type.
                    if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(detail.ntotal),  row + "原币金额！"))
                    {
                        return CursorControl.FocusColumn(Form.Grid, GridColumnName.Total, detail.__rowIndex);
                    }
                    if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(detail.tax) && detail.tax != 0, row + "税额！"))
                    {
                        return CursorControl.FocusColumn(Form.Grid, GridColumnName.Tax, detail.__rowIndex);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 单据附件
        /// </summary>
        public void DoUpFile(object sender, EventArgs e)
        {
            // The handler does nothing unless the upload button is visible and enabled and the
            // bill assistant panel is visible.
            if (!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled || !Form.BillAssistant.IsVisible) return;

            IHashObject upData = new HashObject();
            upData["readonly"] = Form.hdnGridReadOnly.Value.ToString();
            upData["billtype"] = Form.BillType.Value;
            upData["billindextype"] = 0;
            upData["billnumberid"] = Form.BillNumberId.Value;
            upData["guid"] = Pack.BillGuid;

            // The dialog's PageParams are filled from upData before it runs modally. billindextype
            // is always 0 here.
            var upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
            upData.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            // On Ok the attachment popup is cleared. It is rebuilt, and the form marked changed,
            // only when the dialog reports a positive count.
            upAction.Form.Ok += (s1, e1) =>
            {
                FloatingControlImplement.ClearInCludeFilePopup(Form);
                var data = upAction.GetUpData;
                if (data.GetValue<int>("count", 0) > 0)
                {
                    doFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.Save);
                }
            };
        }
        
        #region *********************单据事件*****************
        public void CurrencyChange(object sender, EventArgs e)
        {
            // The rate text is captured before the new rate is displayed. A row is recalculated
            // only if this earlier text, the new text and the row's total are all non-empty.
            string exchangeRateText=Form.ExchangeRate.Text;
            //选择币种显示汇率(汇率 大于默认精度自动加上省略号)
            DropDownEdit dp = Form.Currency;
            IHashObject myobject = (IHashObject)dp.SelectedItem;
            if (myobject != null)
            {
                Form.ExchangeRate.Text = myobject.GetValue<decimal>("rate").ToExchangeRateDisplay();   
            }

            //根据切换币种改变各行金额
            var collection = Form.Grid.SaveData();
            for (int i = 0; i < collection.Count; i++)
            {
                var item = (HashObject)collection[i];
                if (item == null)
                {
                    continue;
                }
                if (!string.IsNullOrEmpty(item.GetValue<string>("total")) && !string.IsNullOrEmpty(exchangeRateText) && !string.IsNullOrEmpty(Form.ExchangeRate.Text))
                {
                    // Each qualifying row is recalculated by GridCalcRunner, then its
                    // original-currency tax fields are refreshed and the row is written back at
                    // the same index.
                    GridCalcRunner.CalcNTotalSPChange(item);
                    this.TotalChange(item);
                    Form.Grid.ModifyRowData(i, item);
                }
            }
        }       
                                                        
     
        /// <summary>
        ///  税额改变事件
        /// </summary>
        public void doTaxChange(object sender, ColumnChangeEventArgs e)
        {
            // Like the other public column handlers, this expects sender to be a Column. It works
            // on the grid's selected row and writes the changed row back with ModifyRowData.
            DataGrid grid = (sender as Column).OwningGrid;
            int rowIndex = grid.SelectedRowIndex;
            IHashObject item = grid.GetRowData(rowIndex);
            if (null == item)
                return;
            doTaxChange(item);
            grid.ModifyRowData(rowIndex, item);
        }
        /// <summary>
        ///  税额改变事件逻辑
        /// </summary>
        /// <param name="data"></param>
        private void doTaxChange(IHashObject data)
        {
            // Clearing the tax rate clears all four tax money fields but leaves total and ntotal
            // as they are.
            if (string.IsNullOrEmpty(data.GetValue<string>("tax")))
            {
                data["ntaxmoney"] = null;
                data["taxmoney"] = null;
                data["ntaxtotal"] = null;
                data["taxtotal"] = null;
                return;
            }
            decimal? tax = data.GetValue<decimal?>("tax");
            // The first amount present picks the direction: total, then ntotal, then taxtotal,
            // then ntaxtotal. For example, with tax 13 and total 100, TotalChange gives taxmoney
            // 13 and taxtotal 113, then NtotalChange recomputes the base side from the existing
            // ntotal.
            if (data.GetValue<decimal?>("total").HasValue)
            {
                TotalChange(data);
                NtotalChange(data);
            }
            else if (data.GetValue<decimal?>("ntotal").HasValue)
            {
                NtotalChange(data);
                TotalChange(data);
            }
            else if (data.GetValue<decimal?>("taxtotal").HasValue)
            {
                // Only taxtotal is known here, so total is back-solved first, then converted to
                // ntotal with GetMoeny(..., true) before the base tax fields are computed.
                TaxTotalChange(data);
                if (!data.GetValue<decimal?>("total").HasValue)
                    data["ntotal"] = null;
                else
                    data["ntotal"] = GetMoeny(data.GetValue<decimal>("total"),true);
                NtotalChange(data);
            }
            else if (data.GetValue<decimal?>("ntaxtotal").HasValue)
            {
                // This mirrors the branch above from the base side: ntotal is back-solved from
                // ntaxtotal, then converted to total with GetMoeny(..., false).
                NTaxTotalChange(data);
                if (!data.GetValue<decimal?>("ntotal").HasValue)
                    data["total"] = null;
                else
                    data["total"] = GetMoeny(data.GetValue<decimal>("ntotal"), false);
                TotalChange(data);
            }
        }
        /// <summary>
        /// 本币税税额改变了事件
        /// </summary>
        public void NtaxtotalChange(object sender, ColumnChangeEventArgs e)
        {
            DataGrid grid = (sender as Column).OwningGrid;
            int rowIndex = grid.SelectedRowIndex;
            IHashObject item = grid.GetRowData(rowIndex);
            if (null == item)
                return;
            // The base tax-inclusive amount is split first. The resulting ntotal is then converted
            // to the original-currency total, and that side's tax fields follow.
            NTaxTotalChange(item);
            if (!item.GetValue<decimal?>("ntotal").HasValue)
                item["total"] = null;
            else
                item["total"] = GetMoeny(item.GetValue<decimal>("ntotal"), false);
            TotalChange(item);
            grid.ModifyRowData(rowIndex, item);
        }

        private void NTaxTotalChange(IHashObject data)
        {
            decimal? tax = data.GetValue<decimal?>("tax");
            // With no rate, the rate is derived from the two base amounts. For example, ntaxtotal
            // 113 and ntotal 100 give ntaxmoney 13 and tax 13. The original side is refreshed only
            // if total exists.
            if (!tax.HasValue)
            {
                if (!data.GetValue<decimal?>("ntotal").HasValue)
                    return;
                data["ntaxmoney"] = data.GetValue<decimal?>("ntaxtotal") - data.GetValue<decimal?>("ntotal");
                data["tax"] = data.GetValue<decimal?>("ntaxmoney") / data.GetValue<decimal?>("ntotal") * 100;
                if (data.GetValue<decimal?>("total").HasValue)
                    TotalChange(data);
            }
            else
            {
                // With a rate, ntotal = ntaxtotal / (1 + tax / 100), so 113 at 13 gives ntotal 100
                // and ntaxmoney 13. A null ntaxtotal makes both results null.
                data["ntotal"] = data.GetValue<decimal?>("ntaxtotal") / (tax / 100 + 1);
                data["ntaxmoney"] = data.GetValue<decimal?>("ntaxtotal") - data.GetValue<decimal?>("ntotal");
            }  
        }

        /// <summary>
        /// 价税合计 修改事件
        /// </summary>
        public void TaxtotalChange(object sender, ColumnChangeEventArgs e)
        {
            DataGrid grid = (sender as Column).OwningGrid;
            int rowIndex = grid.SelectedRowIndex;
            IHashObject item = grid.GetRowData(rowIndex);
            if (null == item)
                return;

            // The original-currency value is split first, and the resulting total is converted to
            // ntotal with isChange true, as in the total handler.
            TaxTotalChange(item);
            if (!item.GetValue<decimal?>("total").HasValue)
                item["ntotal"] = null;
            else
                item["ntotal"] = GetMoeny(item.GetValue<decimal>("total"), true);
            NtotalChange(item);
            grid.ModifyRowData(rowIndex, item);
        }

        private void TaxTotalChange(IHashObject data)
        {
            decimal? tax = data.GetValue<decimal?>("tax");
            if (!tax.HasValue)
            {
                // Without a rate and without total, nothing is derived and the row is left
                // unchanged.
                if (!data.GetValue<decimal?>("total").HasValue)
                    return;
                data["taxmoney"] = data.GetValue<decimal?>("taxtotal") - data.GetValue<decimal?>("total");
                data["tax"] = data.GetValue<decimal?>("taxmoney") / data.GetValue<decimal?>("total") * 100;
                if (data.GetValue<decimal?>("ntotal").HasValue)
                    NtotalChange(data);
            }
            else
            {
                // With a rate, total = taxtotal / (1 + tax / 100); for example, 226 at 13 gives
                // total 200 and taxmoney 26.
                data["total"] = data.GetValue<decimal?>("taxtotal") / (tax / 100 + 1);
                data["taxmoney"] = data.GetValue<decimal?>("taxtotal") - data.GetValue<decimal?>("total");
            }    
        }
       
        /// <summary>
        /// 本币金额改变
        /// </summary>
        public void NtotalChange(object sender, ColumnChangeEventArgs e)
        {
            DataGrid grid = (sender as Column).OwningGrid;
            int rowIndex = grid.SelectedRowIndex;
            IHashObject item = grid.GetRowData(rowIndex);
            if (null == item)
                return;

            // ntotal is converted to total with isChange false. A null ntotal clears total, and
            // both tax sides are then recomputed.
            if (!item.GetValue<decimal?>("ntotal").HasValue)
                item["total"] = null;
            else
                item["total"] = GetMoeny(item.GetValue<decimal>("ntotal"), false);
            TotalChange(item);    
            NtotalChange(item);
            grid.ModifyRowData(rowIndex, item);
        }

        /// <summary>
        /// 本币金额改变
        /// </summary>

        private void NtotalChange(IHashObject data)
        {
            decimal? tax = data.GetValue<decimal?>("tax");
            if (!tax.HasValue)
            {
                // Without a rate, the rate is derived only when ntaxtotal exists. Otherwise the
                // row is left unchanged.
                if (!data.GetValue<decimal?>("ntaxtotal").HasValue)
                    return;
                data["ntaxmoney"] = data.GetValue<decimal?>("ntaxtotal") - data.GetValue<decimal?>("ntotal");
                data["tax"] = data.GetValue<decimal?>("ntaxmoney") / data.GetValue<decimal?>("ntotal") * 100;
            }
            else
            {
                // With a rate, for example ntotal 200 at 6, ntaxmoney is 12 and ntaxtotal is 212.
                data["ntaxmoney"] = data.GetValue<decimal?>("ntotal") * tax / 100;
                data["ntaxtotal"] = data.GetValue<decimal?>("ntotal") + data.GetValue<decimal?>("ntaxmoney"); 
            }  
        }

        /// <summary>
        /// 原币金额 切换事件
        /// </summary>
        public void TotalChange(object sender, ColumnChangeEventArgs e)
        {
            DataGrid grid = (sender as Column).OwningGrid;
            int rowIndex = grid.SelectedRowIndex;
            IHashObject item = grid.GetRowData(rowIndex);
            if (null == item)
                return;
            // total is converted to ntotal with isChange true. A null total clears ntotal before
            // both tax sides are recomputed.
            if (!item.GetValue<decimal?>("total").HasValue)
                item["ntotal"] = null;
            else
                item["ntotal"] = GetMoeny(item.GetValue<decimal>("total"), true);
            NtotalChange(item);
            TotalChange(item);
            grid.ModifyRowData(rowIndex, item);
        }
        /// <summary>
        /// 原币金额 切换事件
        /// </summary>
        private void TotalChange(IHashObject data)
        {
            decimal? tax = data.GetValue<decimal?>("tax");
            if (!tax.HasValue)
            {
                // This is the original-currency counterpart of NtotalChange. It derives the rate
                // from taxtotal and total when no rate is set, or derives taxmoney and taxtotal
                // from the rate.
                if (!data.GetValue<decimal?>("taxtotal").HasValue)
                    return;
                data["taxmoney"] = data.GetValue<decimal?>("taxtotal") - data.GetValue<decimal?>("total");
                data["tax"] = data.GetValue<decimal?>("taxmoney") / data.GetValue<decimal?>("total") * 100;
            }
            else
            {
                data["taxmoney"] = data.GetValue<decimal?>("total") * tax / 100;
                data["taxtotal"] = data.GetValue<decimal?>("total") + data.GetValue<decimal?>("taxmoney"); 
            }  
        }
        /// <summary>
        /// 根据外币金额/折本汇率带出本币金额
        /// </summary>
        private decimal? GetMoeny(decimal data, bool isChange)
        {
            //获取币种的金额精度
            UIUtils.CheckError(Pack.Form.FindControl<DropDownEdit>("Currency").SelectedIndex == -1 || (Pack.ExchangeRate.Value).ToString().Length < 1, "没有选择币种或币种没有汇率,所以不会计算本位币的价格和金额！");
            int moneydigit = (int)(Pack.Form.FindControl<DropDownEdit>("Currency").SelectedItem as IHashObject)["basistype"];
           
            decimal original = decimal.Parse((Pack.ExchangeRate.Value).ToString());
            CurrencyRateUse curRate = new CurrencyRateUse(data, original, moneydigit);

            if (isChange)
                return curRate.GetOriginalMoney();
            else
                return curRate.GetStandardMoney();
        }
        #endregion

        public void doModiBill1(object sender, EventArgs e)
        {
            // This wrapper and the three below call the base action only when its button is
            // visible and enabled.
            if (Form.modifyBill.IsVisible && Form.modifyBill.IsEnabled)
                doModiBill(sender, e);
        }

        public void doRedWord1(object sender, EventArgs e)
        {
            if (Form.RedWord.IsVisible && Form.RedWord.IsEnabled)
                doRedWord(sender, e);
        }

        public void dobtnPrintRecord1(object sender, EventArgs e)
        {
            if (Form.btnPrintRecord.IsVisible && Form.btnPrintRecord.IsEnabled)
                dobtnPrintRecord(sender, e);
        }

        public void dobtnBillLog1(object sender, EventArgs e)
        {
            if (Form.btnBillLog.IsVisible && Form.btnBillLog.IsEnabled)
            {
                base.dobtnBillLog(sender, e);
            }
        }

        public void doBusinessTypeChange(object sender, EventArgs e)
        {
            // Re-evaluates the sale flag and applies the editable-mode field and column rules for
            // the new business type.
            setControlVisible(false);
        }

        private void setControlVisible(bool isreadonly)
        {
            
            // Only the exact sale type text counts as a sale.
            isSaleType = Form.AssetBusinessTypeSelect.Text == "变卖";
            // Field enabled states change only in editable mode. In read-only mode they keep
            // whatever _refreshUI set.
            if (!isreadonly)
            {
                Form.Btype.IsEnabled = isSaleType;
                Form.Denominated.IsEnabled = isSaleType;
                Form.AlertDay.IsEnabled = isSaleType;
                Form.Atype.IsEnabled = isSaleType;
                Form.TotalInmoney.IsEnabled = isSaleType;
                Form.TotalInmoney.IsReadOnly = !isSaleType;
            }
            // Leaving the sale type wipes both text and value of the sale-only header fields, so
            // switching back does not restore them.
            if (!isSaleType)
            {
                Form.Btype.Text = null;
                Form.Btype.Value = null;
                Form.Denominated.Text = null;
                Form.Denominated.Value = null;
                Form.AlertDay.Text = null;
                Form.AlertDay.Value = null;
                Form.Atype.Text = null;
                Form.Atype.Value = null;
                Form.TotalInmoney.Text = null;
                Form.TotalInmoney.Value = null;
            }
            else
            {
                // On entering the sale type, every row's ntotal is recomputed from total, with a
                // missing total treated as 0. Both tax sides are then refreshed, and rows are
                // written back by their position in SaveData.
                var saveData = Form.Grid.SaveData();
                int i = 0;
                foreach (IHashObject rowData in saveData)
                {
                    rowData["ntotal"] = GetMoeny(rowData.GetValue<decimal>("total", 0), true);
                    NtotalChange(rowData);
                    this.TotalChange(rowData);
                    Form.Grid.ModifyRowData(i, rowData);
                    i++;
                }   
            }

            // Base-currency columns show for the sale type. Original-currency columns also need
            // SysData.IsForeignCurrency. DesignVisible is set alongside IsVisible for each column.
            Form.Grid.FindColumn("ntotal").IsVisible = isSaleType;
            Form.Grid.FindColumn("ntotal").DesignVisible = isSaleType;
            Form.Grid.FindColumn("total").IsVisible = isSaleType && SysData.IsForeignCurrency;
            Form.Grid.FindColumn("total").DesignVisible = isSaleType && SysData.IsForeignCurrency;
            Form.Grid.FindColumn("tax").IsVisible = isSaleType;
            Form.Grid.FindColumn("tax").DesignVisible = isSaleType;
            Form.Grid.FindColumn("ntaxmoney").IsVisible = isSaleType;
            Form.Grid.FindColumn("ntaxmoney").DesignVisible = isSaleType;
            Form.Grid.FindColumn("taxmoney").IsVisible =isSaleType && SysData.IsForeignCurrency;
            Form.Grid.FindColumn("taxmoney").DesignVisible = isSaleType && SysData.IsForeignCurrency;
            Form.Grid.FindColumn("ntaxtotal").IsVisible =  isSaleType;
            Form.Grid.FindColumn("ntaxtotal").DesignVisible = isSaleType;
            Form.Grid.FindColumn("taxtotal").IsVisible = isSaleType && SysData.IsForeignCurrency; ;
            Form.Grid.FindColumn("taxtotal").DesignVisible = isSaleType && SysData.IsForeignCurrency;
        }    
                                   
        public void doUsercodeSelected(object sender, ColumnChangeEventArgs e)
        {
        }

        /// <summary>
        /// Asset-card selectors call this with the chosen rows. For sale-type bills each row gets
        /// ntotal and both tax sides computed in place, treating a missing total as 0, before the
        /// rows reach the grid.
        /// </summary>
        public void afterselected(ref IList resultlist)
        {
            if (isSaleType)
            {
                foreach (IHashObject rowData in resultlist)
                {
                    rowData["ntotal"] = GetMoeny((rowData as IHashObject).GetValue<decimal>("total", 0), true);
                    NtotalChange(rowData as IHashObject);
                    this.TotalChange(rowData as IHashObject);
                }
            }
        }

        public void doGridDataChange(object sender,EventArgs e)
        {
            // Once any row has a non-empty typeid, the loop stops and the lockable controls are
            // disabled. Null rows are treated as empty, and an empty grid leaves them enabled.
            doDataChange(sender, e);
            int count = (sender as XWGrid).RecordCount;
            bool b = true;
            for (int i = 0; i < count; i++)
            {
                IHashObject data = ((sender as XWGrid).GetRowData(i));
                if (data == null)
                {
                    data = new HashObject();
                }
                IHashObject rowdata = data;
                if (!string.IsNullOrEmpty(rowdata.GetValue<string>("typeid")))
                {
                    //一旦是第一次保存后   就不能修改币种
                    b = false;
                    break;
                }
            }
            SetControlIsEnabledByAfterAsset(b);
        }

        private void SetControlIsEnabledByAfterAsset(bool flag)
        {
            // Currency additionally requires foreign-currency mode, while business type and branch
            // follow only the flag.
            Form.Currency.IsEnabled = flag && SysData.IsForeignCurrency;
            Form.AssetBusinessTypeSelect.IsEnabled = flag;
            Form.Subsite.IsEnabled = flag;

        }

        /// <summary>
        /// A missing tax rate counts as 0. Only a negative rate fails, reported as row rowCount
        /// (1-based) and focused at index rowCount - 1.
        /// </summary>
        public bool checkDetails()
        {
            var rowDatas = Form.Grid.SaveData();
            int rowCount = 0;
            foreach (IHashObject rowData in rowDatas)
            {
                rowCount++;
                if (UIUtils.CheckAlert(rowData.GetValue<decimal>("tax", 0) < 0, "第" + rowCount + "行税率小于0！"))
                {
                    return CursorControl.FocusColumn(Form.Grid, "tax", rowCount - 1);
                }
            }

            return true;
        }


        public void doVaildata(object sender, EventArgs e)
        {
            // The tax-rate check runs only for sale-type bills, before the base validation.
            if (isSaleType)
            {
                if (!checkDetails())
                    return;
            }
            base.doVaildata(sender, e);
        }

        protected override void InitlizeDataGrid(params DataGrid[] dataGrids)
        {
            // The base is always given Form.Grid, whatever grids are passed in. Each asset-card
            // selector column then receives this action's Pack, and other selector types are left
            // untouched.
            base.InitlizeDataGrid(Form.Grid);
            XWSelectorColumn[] xwSelector = this.GetXWSelector(Form.Grid);
            if (xwSelector == null)
            {
                return;
            }
            foreach (XWSelectorColumn column in xwSelector)
            {
                AssetCardSelectorColumnSelector selector = column.Selector as AssetCardSelectorColumnSelector;
                if (selector != null)
                {
                    selector.Pack = this.Pack;
                }
            }
        }
    }
}
