/*
 * Drives a bill form whose title is set when it is initialized as an opening bill. A hidden
 * read-only flag decides which controls can be edited. Details are checked before saving, and when
 * page parameters mark an opening bill there are extra save checks, currency-driven total updates
 * and import on load. Several public handlers forward to base actions only while the matching
 * button is visible and enabled. The grid's supplier selectors call back into this action for row
 * conversion and post-selection handling.
 */
using System;
using System.Collections.Generic;
using CarpaClient.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Vch;
using CarpaServer;
using CarpaServer.Utils.Proxy;
using CarpaClient.QP.Vch;
using CarpaClient.Plug;
using System.Collections;
using Galbenia.Windows.Gaml;
using System.Windows;
using Galbenia.Windows.Common;
using CarpaServer.Vch.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.ImportOCX;

namespace CarpaClient.Vch
{
    public class PayReduceBillAction : MoneyBillAction<PayReduceBillForm, PayReduceBillServiceProxy>
    {   
        public override void Initialize()
        {
            base.Initialize(); 
        }
        public override void _refreshUI()
        {
            PayReduceBillForm form = this.Form;
            string state = form.hdnGridReadOnly.Value.ToString();
            // Only the value "1" means read-only, so an empty or any other value leaves the form
            // editable.
            bool a = state != "1";
            IControl[] ctrls = new IControl[]{
                form.BillDate, form.BillCode, form.Employee, form.Subsite, form.Department,  form.Explain,form.Comment, 
                form.ShowHeadDetail, form.UserCodeOrFullName,form.QueryFilter, form.QueryPtype,
                 form.btnSendMessage,form.LoadAuditBill,form.LoadDraft, form.VaildataDraft, form.VaildataSave,form.Atypeid1CanSelect,form.Currency,
                 form.NChargeOffTotal
                };
            this.BatchEnabled(ctrls, a);
            // The grid follows the editable state, while Close and the audit marker take the
            // opposite state.
            form.Grid.IsReadOnly = !a;
            form.btnClose.IsEnabled = !a; 
            form.auditBill.IsVisible = !a;

            // Rate controls are refreshed only in the editable state.
            if (a)
                this.RateVisible();
        }
        protected override void InitlizeIniBill()
        {
            // Base initialization runs first, so the title, import visibility and read-only
            // settings below override what the base set.
            base.InitlizeIniBill();  
            this.Form.Title         
                = Pack.lblTitle.Text
                = "期初应付减少单";
            // Import stays visible only if it already was and the opening-bill import permission
            // holds.
            this.Form.Import.IsVisible = this.Form.Import.IsVisible && Limit.LIMIT_INI_BILLS_IMPORT;
            this.Pack.NChargeOffTotal.IsReadOnly = true;
            // FindColumn can return null when the layout lacks the column, hence the guard.
            Column ccol=   Pack.Grid.FindColumn("ncompletetotal");
            if (ccol != null)
            {
                ccol.IsVisible = true;
            }               
        }
   
        protected override bool doSaveCheck(Bill data)
        {
            // Base checks run first, and an empty or missing detail list is rejected before the
            // loop, so the loop never indexes a null list.
            if (!base.doSaveCheck(data)) return false;
            if (UIUtils.CheckAlert(data.details == null || data.details.Count == 0,
                "没有填写单据明细！")) return false;
            for (int i = 0; i < data.details.Count; i++)
            {
                BillDetail detail = data.details[i];
                // Checking stops at the first row without an amount, and the message is 1-based: a
                // __rowIndex of 2 reports row 3.
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(detail.total),
                    string.Format("{0}{1}{2}", "第", detail.__rowIndex + 1, "行没有填写金额！"))) return false;
            }
            return true;
        }
 
        /// <summary>
        /// Shows head details only while that button is visible and enabled; the next four handlers
        /// apply the same guard to their own buttons.
        /// </summary>
        public  void doXxxx(object sender, EventArgs e)
        {
            if (this.Form.ShowHeadDetail.IsVisible && this.Form.ShowHeadDetail.IsEnabled)
            {
                this.doShowHeadDetail(sender, e);
            }
        }
        public  void doModiBill1(object sender, EventArgs e)
        {
            if (this.Form.modifyBill.IsVisible && this.Form.modifyBill.IsEnabled)
                this.doModiBill(sender, e);
        }

        public void doRedWord1(object sender, EventArgs e)
        {
            if (this.Form.RedWord.IsVisible && this.Form.RedWord.IsEnabled)
                this.doRedWord(sender, e);
        }
        public void dobtnPrintRecord1(object sender, EventArgs e)
        {
            if (this.Form.btnPrintRecord.IsVisible && this.Form.btnPrintRecord.IsEnabled)
                this.dobtnPrintRecord(sender, e);
        }
        public void dobtnBillLog1(object sender, EventArgs e)
        {
            if (this.Form.btnBillLog.IsVisible && this.Form.btnBillLog.IsEnabled)
                this.dobtnBillLog(sender, e);
        }
        public void DoUpFile(object sender, EventArgs e)
        {
            // Uploading also requires the bill assistant to be visible.
            if (Form.btnUpFile.IsVisible && Form.btnUpFile.IsEnabled
                && this.Form.BillAssistant.IsVisible)
            {
                IHashObject p = new HashObject();
                p["readonly"] = Form.hdnGridReadOnly.Value.ToString();
                p["billtype"] = Form.BillType.Value;
                p["billindextype"] = 0;
                p["billnumberid"] = Form.BillNumberId.Value;
                p["guid"] = Pack.BillGuid;
                QP_BillUpFileAction upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
                p.CopyTo(upAction.PageParams);
                upAction.ExecuteModal();
                // On Ok the file popup is cleared, and only a positive upload count marks the form
                // changed and rebuilds the popup; a missing count counts as 0.
                upAction.Form.Ok += (s1, e1) =>
                {
                    FloatingControlImplement.ClearInCludeFilePopup(this.Form);
                    IHashObject data = upAction.GetUpData;
                    if (data.GetValue<int>("count",0)>0)
                    {
                        this.doFormChange(this.Form, null);
                        FloatingControlImplement.CreatePopupIncludeFile(base.Pack.Form, BillState.已记帐);
                    }
                };
            }
        }
        protected override bool doIniSaveCheck(IHashObject data)
        {
            // Outside opening bills this check always passes.
            if (base.PageParams.GetValue<string>("isini") == "1")
            {
                IList list = this.Form.Grid.SaveData();
                for (int i = 0; i < list.Count; i++)
                {
                    decimal ncompletetotal = new decimal(0);
                    decimal ntotal = new decimal(0);
                    IHashObject row1 = (IHashObject)list[i];
                    // A failed parse leaves the value at 0: with ncompletetotal "50" and ntotal ""
                    // the row compares 50 > 0 and is rejected.
                    decimal.TryParse(row1.GetValue<string>("ncompletetotal"), out ncompletetotal);
                    decimal.TryParse(row1.GetValue<string>("ntotal"), out ntotal);
                    // Rows are reported 1-based from the list position, not from a stored row
                    // index.
                    if (UIUtils.CheckAlert(ncompletetotal > ntotal, "单据第{0}行已结算原币金额不能大于原币金额！", new object[] { i + 1 })) return false;
                }
            }
            return true;
        }
        protected override void CurrencyChangeCustom(object sender, System.EventArgs e)
        {
            // On a currency change, column totals are recomputed only for opening bills; otherwise
            // nothing happens.
            if (this.PageParams.ContainsKey("isini")
                && this.PageParams.GetValue<string>("isini") == "1")
            {
                SetColumnTotalMoney();
            }
        }
        public void ImportData(object sender,EventArgs e)
        {
            // Import is refused when the account fails validation.
            UIUtils.CheckError(!Service.IfValidateAccount(), "您的账套没有被激活，不允许导入数据，请确认后重试！");
            IHashObject param = new HashObject();
            param.Add("UserID", UserInfo.UserID);
            // The returned guid ties the registered user parameters to the template configuration
            // sent next.
            string guid = ImportUtils.Add(param);
            ImportUtils.SendConfigData("期初应付减少单导入模板.xml", guid);
        }
        internal void OnLoaded(object sender, System.EventArgs e)
        {
            // The import starts on load only for an opening bill that also carries a "dr"
            // parameter.
            if (this.PageParams.ContainsKey("isini") &&
                 this.PageParams.GetValue<string>("isini") == "1" && this.PageParams.ContainsKey("dr"))
            {
                this.ImportData(sender, e);
            }
        }
        protected override void InitlizeDataGrid(params DataGrid[] dataGrids)
        {
            // The dataGrids argument is ignored; the form's own grid is always the one
            // initialized.
            base.InitlizeDataGrid(base.Form.Grid);
            XWSelectorColumn[] columns = this.GetXWSelector(base.Form.Grid);
            if (columns == null)
            {
                return;
            }
            foreach (XWSelectorColumn c in columns)
            {
                // Selectors of other kinds are skipped; each supplier selector gets the pack, the
                // grid, this action's callbacks and the supplier caption type.
                BtypeColumnSelector selector = c.Selector as BtypeColumnSelector;
                if (selector == null)
                {
                    continue;
                }
                selector.Pack = this.Pack;
                selector.grid = base.Pack.Grid;
                selector.AfterRunner = new DAfterRunner(this.AfterPTypeSelector);
                selector.ToRowData = new RowDataConverter(this.ToRowData);
                selector.captionType = BtypeTypeEnum.供应商;
            }
        }

        #region 构造函数
        public PayReduceBillAction(PayReduceBillForm form)
            : base(form)
        {

        }
        public PayReduceBillAction()
        {

        }
        #endregion

        #region ILoadContent 成员

        protected override PayReduceBillForm CreateForm()
        {
            // The form layout is read from the GAML file at this path.
            return GamlReader.LoadForm<PayReduceBillForm>("Vch/PayReduceBill.gaml");
        }
        #endregion

    }
}
