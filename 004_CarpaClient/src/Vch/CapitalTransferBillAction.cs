/*
 * Drives the capital transfer bill form on the client. It loads the layout and sets up the
 * outgoing and incoming branch selectors. It validates header and detail data before saving, and
 * converts row amounts between the bill currency and the standard currency at the form's exchange
 * rate. After a load, draft pick or state change, _refreshUI recomputes which controls are
 * editable and which buttons show, from the audit value, the check, confirm and red-word flags,
 * and the user's permissions. State lives in the form controls and in two shared fields. Pack
 * holds the advanced-audit flag and value, which draft loading sets before _refreshUI reads them.
 * isLoadDraft changes where _refreshUI reads the bill id. Field and grid change handlers clear the
 * grid, regenerate the bill code or recompute amounts as the entered data changes.
 */
using System;
using SelneFen.Vch;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using CarpaClient.AC;
using CarpaClient.QP.Vch;
namespace CarpaClient.Vch
{
    /// <summary>
    /// 资金转移单
    /// </summary>
    public class CapitalTransferBillAction : MoneyBillAction<CapitalTransferBillForm, CapitalTransferBillServiceProxy>
    {
        #region 变量

        /// <summary>
        /// Backing field for Pack. It is separate from base.Pack: _refreshUI and doLoadDraftBill
        /// copy base.Pack.AuditValue into this object, so both must be kept in step when audit
        /// state changes.
        /// </summary>
        private GoodsBillUI pack;

        public GoodsBillUI Pack
        {
            // Created from this.Form on first read and reused afterwards. Code that reads the
            // field pack directly depends on the property having been touched earlier, as
            // _refreshUI does before it reads pack.AuditValue.
            get { if (pack == null) pack = new GoodsBillUI(this.Form); return pack; }
        }

        /// <summary>
        /// Set to true in the draft-load callback before _refreshUI runs. From then on _refreshUI
        /// takes the bill id from the BillNumberId control instead of the SaveData snapshot.
        /// Nothing here sets it back to false.
        /// </summary>
        private bool isLoadDraft = false;

        #endregion 变量

        public CapitalTransferBillAction(CapitalTransferBillForm form)
            : base(form)
        {
        }

        public CapitalTransferBillAction()
        {
        }

        protected override CapitalTransferBillForm CreateForm()
        {
            // The form layout and control names used throughout this class (Subsite, SubsiteIn,
            // Grid, TransferType and so on) come from this gaml file. Renaming a control there
            // breaks the lookups here.
            return GamlReader.LoadForm<CapitalTransferBillForm>("Vch/CapitalTransferBill.gaml");
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            // Base initialization runs first; everything below only adjusts controls on the
            // already created form.
            base.Initialize();

            #region SubsiteSelector参数设置

            // The outgoing (Subsite) and incoming (SubsiteIn) branch selectors get the bill type.
            // The same call also links the grid's bank account selectors to this action.
            this.InitSubsiteSelectorParam(new XWSelectorEdit[] { Form.Subsite, Form.SubsiteIn }, BillType.COLLECTION_TRANSFERBILL);

            #endregion SubsiteSelector参数设置

            // Applies the column layout for the transfer type already on the form. When no type is
            // set, the grid keeps its designed column visibility.
            if (Form.TransferType.Value != null)
                this.TransferTypeChange(Form.TransferType.Value.ToString());
            Form.BillDate.Focus();
            // Focuses the bill date and records it as the active control, so entry starts at the
            // first header field.
            Form.ActiveControl = "BillDate";
        }
        /// <summary>
        /// 报表导出权限
        /// </summary>
        /// <returns>ture 有权限，false 无权限</returns>
        public override bool ExportLimit()
        {
            // A permission flag read as-is; true lets the user export this bill.
            return Limit.LIMIT_TELLER_FUNDSMOVEBILL_EXPORT;
        }
        /// <summary>
        /// 报表打印权限
        /// </summary>
        /// <returns>ture 有权限，false 无权限</returns>
        public override bool PrintLimit()
        {
            // A permission flag read as-is; true lets the user print this bill.
            return Limit.LIMIT_TELLER_FUNDSMOVEBILL_PRINT;
        }


        /// <summary>
        /// 刷新权限控制
        /// </summary>
        public override void _refreshUI()
        {
            // Recomputes editability and button visibility in stages. The stages are grid lock,
            // advanced-audit state, header controls, default currency, standard-currency columns,
            // confirmed or unconfirmed button sets, and finally audit and modal overrides. Later
            // stages overwrite IsVisible flags set by earlier ones, so moving a block changes the
            // final result.
            ReportPrintLimit();
            CapitalTransferBillForm form = base.Form;
            string hdnGridReadOnly = form.hdnGridReadOnly.Value.ToString();
            // Only the string "1" in the hidden field locks editing; an empty or any other value
            // leaves the bill editable at this point.
            bool canEdit = hdnGridReadOnly != "1";
            // 是否能编辑单据
            this.IsEnableGrid(canEdit);
            // 是否审核
            Pack.AuditValue = base.Pack.AuditValue;
            // AuditValue 2 means no advanced audit (doLoadDraftBill assigns it for any
            // unrecognized ifaudit). In that case _auditFlag keeps whatever value it already had;
            // otherwise it mirrors whether the base audit button is visible.
            if (base.Pack.AuditValue != 2)
            {
                if (base.Pack.AuditBill.IsVisible)
                    Pack._auditFlag = true;
                else
                    Pack._auditFlag = false;
            }
            // 是否入账
            bool ifconfirm = ((form.IfCheck.Value ?? "f").ToString().Equals("t")
                || Convert.ToBoolean(form.IfConfirm.Value ?? false));
            // Under advanced audit and before confirmation, a draft (0) or approved (1) bill is
            // locked. Other audit values such as -1 leave canEdit as computed above.
            if (Pack._auditFlag && !ifconfirm)
            {
                if (Pack.AuditValue == 0)
                {//草稿
                    // Draft under advanced audit: editing is locked, the save-draft button is
                    // hidden and the audit button is offered instead.
                    canEdit = false;

                    form.VaildataDraft.IsVisible = false;
                    form.auditBill.IsVisible = true;
                    this.IsEnableGrid(canEdit);
                }
                else if (Pack.AuditValue == 1)
                {//已审核
                    // Approved under advanced audit: editing is locked, the audit button is
                    // swapped for the process button, and any existing popups are cleared before
                    // the approval popup is drawn.
                    canEdit = false;
                    form.auditBill.IsVisible = false;
                    form.auditBillProcess.IsVisible = true;
                    this.IsEnableGrid(canEdit);

                    //流程审批浮动框
                    FloatingControlImplement.ClearAllPopup(this.Form);
                    FloatingControlImplement.CreatePopup(this.Form, BillState.APPROVAL);
                }
            }

            IControl[] controlArray = new IControl[]{
                form.BillDate,form.BillCode,form.Employee,form.Subsite,form.SubsiteIn
                ,form.Employee,form.Department,form.TransferType,form.Currency,form.ExchangeRate
                ,form.ExchangeRateInput,form.FeeDeductType,form.Explain,form.Comment};

            // The header controls follow the same canEdit value as the grid, including any lock
            // applied by the audit branch above.
            BatchEnabled(controlArray, canEdit);
            form.Grid.IsReadOnly = !canEdit;

            //设置本币，并且是新单据
            IHashObject rowcid = base.ServerContext["sysrowcid"] as HashObject;

            // Defaults only an editable new bill, identified by BillNumberId "-1", to the system
            // currency from ServerContext "sysrowcid". When "rate" is missing, the numeric fields
            // get 1 and the text shows "1.0000".
            if (canEdit && this.Form.BillNumberId.Value.ToString() == "-1")
            {
                this.Form.Currency.Value = rowcid["cid"];

                this.Form.ExchangeRateInput.Value = rowcid.GetValue<decimal>("rate", 1);
                this.Form.ExchangeRateInput.Text = rowcid.GetValue<string>("rate", "1.0000");
                this.Form.ExchangeRate.Value = rowcid.GetValue<decimal>("rate", 1);
                this.Form.ExchangeRate.Text = rowcid.GetValue<string>("rate", "1.0000");
            }

            #region 根据是否外币核算买卖方式
            //设置单据本位币数据列的可见性
            XWNumberColumn transferPriceColumn = this.Form.Grid.FindColumn(
              "ntransferprice") as XWNumberColumn;
            XWNumberColumn deductPriceColumn = this.Form.Grid.FindColumn(
                "ndeductprice") as XWNumberColumn;
            // Without foreign-currency accounting, the standard-currency amount columns are hidden
            // and the rate cannot be typed.
            if (!SysData.IsForeignCurrency)
            {
                this.Form.ExchangeRateInput.IsEnabled = false;
                transferPriceColumn.IsVisible = false;
                deductPriceColumn.IsVisible = false;
            }
            else
            {
                transferPriceColumn.IsVisible = true;
                deductPriceColumn.IsVisible = true;
            }
            // Even with foreign-currency accounting, choosing the system currency (cid equal to
            // sysrowcid's cid) hides the same columns and locks the rate. A missing cid compares
            // against an empty string.
            if (this.Form.Currency.Value != null && this.Form.Currency.Value.ToString() == rowcid.GetValue<string>("cid", ""))
            {
                this.Form.ExchangeRateInput.IsEnabled = false;
                transferPriceColumn.IsVisible = false;
                deductPriceColumn.IsVisible = false;
            }
            #endregion 根据是否外币核算买卖方式

            #region 已经确认入账的资金转移单
            // Checked ("t") but not yet confirmed. An ifredword of "1" or "2" hides the confirm
            // button. "2" replaces all popups with the red-paper popup. Any other value adds the
            // ZHURU popup and shows the confirm button by permission. The grid is locked in every
            // case.
            if (!form.IfConfirm.IsChecked && form.IfCheck.Value != null && form.IfCheck.Value.ToString().Equals("t"))
            {
                if (this.Form.ifredword.Value != null && (this.Form.ifredword.Value.ToString().Equals("2") || this.Form.ifredword.Value.ToString().Equals("1")))
                {
                    //是已经红冲，确认入账按钮不显示
                    form.ConfirmSave.IsVisible = false;
                }
                if (this.Form.ifredword.Value != null && this.Form.ifredword.Value.ToString().Equals("2"))
                {
                    FloatingControlImplement.ClearAllPopup(this.Form);
                    FloatingControlImplement.CreatePopup(this.Form, BillState.REDPAPER);
                }
                else
                {
                    FloatingControlImplement.CreatePopup(this.Form, BillState.ZHURU);
                    form.ConfirmSave.IsVisible = Limit.LIMIT_TELLER_FUNDSMOVEBILLRECOGNISEDIN;
                }

                form.Grid.IsReadOnly = true;
                // Loading an audited bill stays available here only with the search permission;
                // draft and save actions are hidden because the bill has already been checked.
                form.LoadAuditBill.IsVisible = Limit.LIMIT_TELLER_FUNDSMOVEBILL_SEARCH;
                
                form.LoadDraft.IsVisible = false;
                form.VaildataDraft.IsVisible = false;
                form.VaildataSave.IsVisible = false;
                // 管理联查
                form.btnQueryAtype.IsVisible = (Boolean)base.ServerContext["btnQueryAtypeVisible"];
            }
            else
            {
                // Not checked, or already confirmed: no confirm button. Draft view, draft save and
                // pass each follow their own permission before the per-bill restrictions below.
                form.ConfirmSave.IsVisible = false;
                form.LoadAuditBill.IsVisible = Limit.LIMIT_TELLER_FUNDSMOVEBILL_SEARCH;
                // 管理联查
                form.btnQueryAtype.IsVisible = false;
                form.LoadDraft.IsVisible = Limit.LIMIT_TELLER_FUNDSMOVEBILL_VIEW;
                form.VaildataDraft.IsVisible = Limit.LIMIT_TELLER_FUNDSMOVEBILL_ADD;
                form.VaildataSave.IsVisible = Limit.LIMIT_TELLER_FUNDSMOVEBILL_VCHPASS;

                // A page opened with ismodalform "1" cannot load audited bills; when the parameter
                // is absent it defaults to "0" and the button stays.
                if (base.PageParams.GetValue<string>("ismodalform", "0").Equals("1"))
                {
                    form.LoadAuditBill.IsVisible = false;
                }
                
                // A snapshot of the form data is taken to read the bill id and checkeid, the user
                // who owns the draft.
                IHashObject idic = this.Form.SaveData(true) as HashObject;
                string billnumberid = idic.GetValue<string>("billnumberid");

                // After a draft load the control value is used instead of the snapshot's
                // billnumberid.
                if (isLoadDraft)
                {
                    billnumberid = this.Form.BillNumberId.Value.ToString();
                }

                // For an existing bill (id other than "-1"), the draft buttons are hidden without
                // modify permission. With it, LIMIT_DRAFTREADONLY decides for drafts owned by
                // another user and LIMIT_MYSELF_DRAFTREADONLY decides for the user's own drafts.
                if (billnumberid != "-1")
                {
                    if (!Limit.LIMIT_TELLER_FUNDSMOVEBILL_MODIFY)
                    {
                        form.LoadDraft.IsVisible = false;
                        form.VaildataDraft.IsVisible = false;
                    }
                    else
                    {
                        if (!(Limit.LIMIT_DRAFTREADONLY) && UserInfo.UserID != idic.GetValue<string>("checkeid"))
                        {
                            form.LoadDraft.IsVisible = false;
                            form.VaildataDraft.IsVisible = false;
                        }
                        if (!Limit.LIMIT_MYSELF_DRAFTREADONLY && UserInfo.UserID == idic.GetValue<string>("checkeid"))
                        {
                            form.LoadDraft.IsVisible = false;
                            form.VaildataDraft.IsVisible = false;
                        }

                    }
                }
            }
            // ifauditbill "1" and confirmed: every action button, the confirm button included, is
            // hidden regardless of red-word state. Popups show red paper for "2", or ZHURU plus
            // the recognised popup otherwise.
            if (this.Form.ifauditbill.Value != null && this.Form.ifauditbill.Value.ToString().Equals("1") && this.Form.IfConfirm.IsChecked)
            {
                if (this.Form.ifredword.Value != null && (this.Form.ifredword.Value.ToString().Equals("2") || this.Form.ifredword.Value.ToString().Equals("1")))
                {
                    //是已经红冲，确认入账按钮不显示
                    form.ConfirmSave.IsVisible = false;
                }
                if (this.Form.ifredword.Value != null && this.Form.ifredword.Value.ToString().Equals("2"))
                {
                    FloatingControlImplement.ClearAllPopup(this.Form);
                    FloatingControlImplement.CreatePopup(this.Form, BillState.REDPAPER);
                }
                else
                {
                    FloatingControlImplement.CreatePopup(this.Form, BillState.ZHURU);
                    FloatingControlImplement.CreateFConfirmPopup(this.Form, BillState.RECOGNISED);
                }
                form.ConfirmSave.IsVisible = false;
                form.LoadAuditBill.IsVisible = false;

                form.LoadDraft.IsVisible = false;
                form.VaildataDraft.IsVisible = false;
                form.VaildataSave.IsVisible = false;
                // 管理联查
                form.btnQueryAtype.IsVisible = (Boolean)base.ServerContext["btnQueryAtypeVisible"];
            }
            else if (this.Form.ifauditbill.Value != null && this.Form.ifauditbill.Value.ToString().Equals("1") && !this.Form.IfConfirm.IsChecked)
            {
                if (this.Form.ifredword.Value != null && (this.Form.ifredword.Value.ToString().Equals("2") || this.Form.ifredword.Value.ToString().Equals("1")))
                {
                    //是已经红冲，确认入账按钮不显示
                    this.Form.ConfirmSave.IsVisible = false;
                }
             
                else
                {
                    this.Form.ConfirmSave.IsVisible = Limit.LIMIT_TELLER_FUNDSMOVEBILLRECOGNISEDIN;                   
                }

                form.LoadAuditBill.IsVisible = false;

                form.LoadDraft.IsVisible = false;
                form.VaildataDraft.IsVisible = false;
                form.VaildataSave.IsVisible = false;
                // 管理联查
                form.btnQueryAtype.IsVisible = (Boolean)base.ServerContext["btnQueryAtypeVisible"];
            }

            #endregion 已经确认入账的资金转移单
            #region 已高级审核
            //已高级审核
            if (Pack._auditFlag && !ifconfirm)
            {
                // Draft under advanced audit, re-applied after the confirm blocks because they may
                // have turned these buttons back on.
                if (Pack.AuditValue == 0)
                {//草稿
                    form.VaildataDraft.IsVisible = false;

                    bool showsource = true;
                    // Only when the page has showsourcebill 1 and the form is modal are the load
                    // buttons hidden; in every other case showsource stays true.
                    if (this.PageParams.ContainsKey("showsourcebill") && this.PageParams.GetValue<int>("showsourcebill").Equals(1))
                    {
                        showsource = !this.Form.IsModal;
                    }
                    if (!showsource)
                    {
                        form.LoadAuditBill.IsVisible = false;
                        form.LoadDraft.IsVisible = false;
                    }

                    form.VaildataSave.IsVisible = false;
                    form.ConfirmSave.IsVisible = false;
                    // 管理联查
                    form.btnQueryAtype.IsVisible = false;
                }
                else if (Pack.AuditValue == 1)
                {//已审核
                    // Approved bills cannot be saved as a draft or loaded as one.
                    form.VaildataDraft.IsVisible = false;
                    form.LoadDraft.IsVisible = false;
                }
                else if (pack.AuditValue == -1)
                {
                    // Audit value -1 hides the audit button.
                    form.auditBill.IsVisible = false;
                }
            }
            //模态高审模式
            if (Pack.AuditValue == 2 && this.Form.IsModal && !ifconfirm)
            {
                // A modal form with no advanced audit (value 2) that is not confirmed is
                // view-only: every action button is hidden.
                form.VaildataDraft.IsVisible = false;
                form.LoadAuditBill.IsVisible = false;
                form.LoadDraft.IsVisible = false;
                form.VaildataSave.IsVisible = false;
                form.ConfirmSave.IsVisible = false;
                // 管理联查
                form.btnQueryAtype.IsVisible = false;
            }
            if (this.Form.IsModal)
            {
                // Modal forms always get a close button, whatever the earlier stages decided.
                this.Form.btnClose.IsVisible = true;
            }
            #endregion
        }

        /// <summary>
        /// 定时刷新UI
        /// </summary>
        public override void _doRefresh()
        {
        }

        /// <summary>
        /// 数据验证
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        protected override bool doSaveCheck(Bill data)
        {
            // The data argument is not used; validation runs on a fresh SaveData(false, true)
            // snapshot of the form.
            return CheckData(this.Form.SaveData(false, true));
        }

        /// <summary>
        /// 初始化单据
        /// </summary>
        protected override void InitlizeIniBill()
        {
        }

        /// <summary>
        /// 网格是否有效
        /// </summary>
        /// <param name="enabled"></param>
        private void IsEnableGrid(bool enabled)
        {
            // Sets both read-only and modify-only from the same flag, then walks every column.
            this.Form.Grid.IsReadOnly = !enabled;
            this.Form.Grid.IsModifyOnly = !enabled;
            foreach (Column item in this.Form.Grid.Columns)
            {
                // The row delete column is hidden, and not just disabled, so a locked grid offers
                // no delete action; every other column is only enabled or disabled.
                if (item is RowDeleteColumn)
                {

                    item.IsVisible = enabled;
                    item.DesignVisible = enabled;
                }
                else
                    item.IsEnabled = enabled;
            }
        }

        /// <summary>
        /// 初始化调出\调入机构选择器参数
        /// </summary>
        /// <param name="selectors">调出\调入机构</param>
        /// <param name="billtype">单据类型</param>
        private void InitSubsiteSelectorParam(XWSelectorEdit[] selectors, BillType billtype)
        {
            // Null entries are skipped. Names are compared case-insensitively: "subsite" gets
            // CheckLimit 1 and "subsitein" gets 0. Any other name keeps its CheckLimit.
            foreach (XWSelectorEdit sel in selectors)
            {
                if (sel != null)
                {
                    (sel.Selector as BaseTypeSelector).BillType = Convert.ToInt32(billtype);

                    if (sel.Name.ToLower().Equals("subsite"))
                    {// 菜单权限
                        (sel.Selector as BaseTypeSelector).CheckLimit = 1;
                    }
                    else if (sel.Name.ToLower().Equals("subsitein"))
                    {// 不需要菜单权限
                        (sel.Selector as BaseTypeSelector).CheckLimit = 0;
                    }

                    // Branch selectors of type STypeSelector share this action's Pack, so they see
                    // the same audit state.
                    if (sel.Selector is STypeSelector)
                    {
                        (sel.Selector as STypeSelector).Pack = Pack;
                    }
                }
            }
            // Both bank account grid columns get this action as their selector service; the same
            // columns are also given Pack in InitlizeDataGrid.
            XWSelectorColumn bankaccountOutSelector =
            this.Form.Grid.FindColumn(
              "bankaccountout") as XWSelectorColumn;
            XWSelectorColumn bankaccountInSelector =
            this.Form.Grid.FindColumn(
                "bankaccountin") as XWSelectorColumn;
            (bankaccountOutSelector.Selector as BankAccountSelector).Service = this;
            (bankaccountInSelector.Selector as BankAccountSelector).Service = this;
        }
        /// <summary>
        /// 调出\调入机构Change事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e"></param>
        public void doSubsiteOutChange(object sender, System.EventArgs e)
        {
            // One handler serves the employee, subsite and subsitein controls, distinguished by
            // sender name. In order it: defaults the currency, fills the department, checks branch
            // initialization, clears the grid, checks the period for the incoming branch, copies
            // rates, then regenerates the bill code.
            IHashObject rowcid = base.ServerContext["sysrowcid"] as HashObject;
            // A null or empty currency falls back to the system currency from ServerContext
            // "sysrowcid".
            if (this.Form.Currency.Value == null
                 || string.IsNullOrEmpty(
                   this.Form.Currency.Value.ToString()))
            {
                this.Form.Currency.Value = rowcid["cid"];
            }
            XWSelectorEdit control = sender as XWSelectorEdit;
            // Picking an employee loads that employee's default department; the department is set
            // only when the result contains "dtypeid".
            if (control != null && control.Name.ToLower().Equals("employee"))
            {
                string etypeid = control.Value.ToString();
                //取出部门
                IHashObject dept = base.Service.GetDefultDepartment(etypeid);
                if (dept.ContainsKey(
                    "dtypeid"))
                {
                    this.Form.Department.Value = dept["dtypeid"];
                    this.Form.Department.Text = dept[
                    "dfullname"].ToString();
                }
            }

            // For subsite and employee changes, the outgoing branch on the form is checked. The
            // message names the employee when the employee triggered the check.
            if (control != null && (control.Name.ToLower().Equals("subsite") || control.Name.ToLower().Equals("employee")))
            {
                string msg = "调出分支机构尚未初始化，请重试!";
                if (control.Name.ToLower().Equals("employee"))
                {
                    msg = "该经手人所在调出分支机构尚未初始化，请重新选择";
                }
                
                // When StypeIsInit reports the branch as not initialized, the alert shows and the
                // selection is cleared. The employee path clears both employee and branch and
                // refocuses the employee field.
                if (UIUtils.CheckAlert(!(base.Service.StypeIsInit(this.Form.Subsite.Value.ToString())), msg))
                {
                    if (control.Name.ToLower().Equals("employee"))
                    {
                        this.Form.Employee.Text = string.Empty;
                        this.Form.Employee.Value = string.Empty;
                        this.Form.Subsite.Value = string.Empty;
                        this.Form.Subsite.Text = string.Empty;
                        this.Form.Employee.Focus();
                    }
                    else
                    {
                        this.Form.Subsite.Value = string.Empty;
                        this.Form.Subsite.Text = string.Empty;
                        this.Form.Subsite.Focus();
                    }
                   
                }
                // The grid is emptied on every subsite or employee change, whether or not the
                // check passed, so details never carry over to another branch.
                this.Form.Grid.Clear();
            }
            //调入分支机构     
            if (control != null && control.Name.ToLower().Equals("subsitein"))
            {
                // Same initialization check for the incoming branch; on failure only its value is
                // cleared before the grid is emptied.
                if (UIUtils.CheckAlert(!(base.Service.StypeIsInit(this.Form.SubsiteIn.Value.ToString())), "调入分支机构尚未初始化，请重试!"))
                {
                    this.Form.SubsiteIn.Value = string.Empty;
                    this.Form.SubsiteIn.Focus();
                }
                this.Form.Grid.Clear();
                //判断调出 调入分支机构期间是否一致
                if (!string.IsNullOrEmpty(this.Form.SubsiteIn.Value.ToString()) && !string.IsNullOrEmpty(this.Form.Subsite.Value.ToString()))
                {
                    IHashObject subsiteInPeriod = base.Service.GetCurrPeriod(control.Value.ToString());
                    IHashObject subsitePeriod = base.Service.GetCurrPeriod(this.Form.Subsite.Value.ToString());

                    if (subsiteInPeriod.GetValue<string>("fyear") != subsitePeriod.GetValue<string>("fyear") || subsiteInPeriod.GetValue<string>("fperiod") != subsitePeriod.GetValue<string>("fperiod"))
                    {
                        UIUtils.CheckAlert(true, "调出分支机构与调入分支机构所在期间不一致，请重新选择当前期间一致的调入机构！");
                        this.Form.SubsiteIn.Value = string.Empty;
                    }

                }
            }


            // When a currency is selected, its rate is copied, trimmed, into both the displayed
            // and the editable rate fields.
            IHashObject rowh = (IHashObject)this.Form.Currency.SelectedItem;
            if (rowh != null)
            {
                this.Form.ExchangeRate.Text = rowh["rate"].ToString().Trim();
                this.Form.ExchangeRateInput.Text = rowh["rate"].ToString().Trim();
            }

            //获取单据编号
            GetNewBillCode();
        }
        /// <summary>
        /// 加载草稿单
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e"></param>
        public void doLoadDraftBill(object sender, System.EventArgs e)
        {
            // Both "billType" and "times" are filled from the bill type value before the picker
            // receives them as page parameters.
            HashObject idic = new HashObject();
            idic.Add("billType", this.Form.BillType.Value);
            idic.Add("times", this.Form.BillType.Value);
            Form form = this.Form;
            IHashObject billdata = (HashObject)form.DataSource;

            // The draft picker is created through ObjectFactory and opened modally; the Ok handler
            // attached below does the actual loading.
            SelectDraftBillAction action = ObjectFactory.Create<SelectDraftBillAction>(typeof(SelectDraftBillAction));
            idic.CopyTo(action.PageParams);
            action.ExecuteModal();
            string billcode = billdata.GetValue<string>("billcode");
            action.Form.Ok += (sender_, e_) =>
            {
                // ifaudit is mapped onto both Packs: "1", "-1" and "0" keep advanced audit on with
                // that value. Any other value sets 2, clears the flag and hides the audit button,
                // which _refreshUI later reads as no advanced audit.
                IHashObject rowdata = action.ReturnRowData;
                object id = rowdata["billnumberid"];
                string ifaudit = rowdata["ifaudit"].ToString();
                if (ifaudit == "1")
                {
                    Pack._auditFlag = true;
                    base.Pack.AuditValue = Pack.AuditValue = 1;
                    //显示高审
                    base.Pack.AuditBill.IsVisible = true;
                }
                else if (ifaudit == "-1")
                {
                    Pack._auditFlag = true;
                    base.Pack.AuditValue = Pack.AuditValue = -1;
                    //显示高审
                    base.Pack.AuditBill.IsVisible = true;
                }
                else if (ifaudit == "0")
                {
                    Pack._auditFlag = true;
                    base.Pack.AuditValue = Pack.AuditValue = 0;
                    //显示高审
                    base.Pack.AuditBill.IsVisible = true;
                }
                else
                {
                    Pack._auditFlag = false;
                    base.Pack.AuditValue = Pack.AuditValue = 2;
                    //隐藏高审
                    base.Pack.AuditBill.IsVisible = false;
                }
                // The bill is fetched by id and the rest runs in the callback. The data is bound
                // first, then isLoadDraft is set so that _refreshUI reads BillNumberId, then
                // columns follow the loaded transfer type, then the UI is refreshed. The
                // attachment popup is added only when billincludefile is DRAFT.
                this.Service.LoadDrafAuditBill(Convert.ToInt32(id), (result) =>
                {
                    this.Form.DataSource = result;
                    isLoadDraft = true;
                    if (this.Form.TransferType.Value != null)
                        this.TransferTypeChange(this.Form.TransferType.Value.ToString());
                    this._refreshUI();
                    if ((BillState)result["billincludefile"] == BillState.DRAFT)
                    {
                        FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.DRAFT);
                    }
                }
                );
            };
        }
        /// <summary>
        /// 高级审核
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e"></param>
        public void doLoadAuditBill(object sender, System.EventArgs e)
        {
            // Advanced audit loading is handled by AppBillUtils using this action's Pack.
            AppBillUtils.doLoadAuditBill(Pack);

        }
        /// <summary>
        /// 保存草稿
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e"></param>
        public void doSaveDraft(object sender, System.EventArgs e)
        {
            // Saving a draft takes exactly the same path as saving, including the outgoing branch
            // permission check.
            this.doPassVch(sender, e);
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e"></param>
        public void doPassVch(object sender, System.EventArgs e)
        {
            // The operator must have rights on the outgoing branch (stypeid). Without them an
            // alert names the operator code and branch name and nothing is saved; otherwise
            // doVaildata continues.
            IHashObject bill = this.Form.SaveData(false, true);
            if (!this.Service.OperatorSubsiteLimit(bill.GetValue<string>("stypeid")))
            {
                UIUtils.CheckAlert(true, string.Format(
                    "操作员{0}没有调出分支机构【{1}】的权限，请重试！",
                  UserInfo.UserCode, bill.GetValue<string>("sfullname")));
            }
            else
                this.doVaildata(sender, e);
        }
        /// <summary>
        /// 确认入账
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e"></param>
        public void doConfirmSave(object sender, System.EventArgs e)
        {
            // The confirm flag is set before the snapshot so that the data sent to ConfirmBill
            // carries it.
            this.Form.IfConfirm.IsChecked = true;
            var bill = this.Form.SaveData(false, true);
            // Red-word values 1 and 2 block confirmation; a missing redword reads as 0 and passes.
            if (bill.GetValue<int>("redword", 0).Equals(1) || bill.GetValue<int>("redword", 0).Equals(2))
            {
                UIUtils.CheckAlert(true, "已红冲单据不能确认入账！");
                return;
            }
            // Confirmation checks rights on the incoming branch (stypeid2), while saving checks
            // the outgoing one.
            if (!this.Service.OperatorSubsiteLimit(bill.GetValue<string>("stypeid2")))
            {
                UIUtils.CheckAlert(true, string.Format(
                    "操作员{0}没有调入分支机构【{1}】的权限，请重试！",
                  UserInfo.UserCode, bill.GetValue<string>("sfullname2")));
                return;
            }
            // The server call happens only if the user answers yes; declining leaves the form as
            // it is.
            MessageBox.Confirm("是否确认入账？", confirm =>
            {
                if (confirm)
                {
                    IList ret = this.Service.ConfirmBill(bill);
                    // Only the first returned entry is read. A null or empty result does nothing:
                    // no alert and no reload.
                    if (ret != null && ret.Count > 0)
                    {
                        var rethc = ret[0] as HashObject;
                        if (rethc.GetValue<string>("type").Equals("ok"))
                        {
                            // On "ok" the bill is marked confirmed, with flag "1" and this bill
                            // type, then reloaded so that _refreshUI shows the confirmed state.
                            bill["ifconfirm"] = true;
                            //单据编号             
                            bill["billnumberid"] = bill["billnumberid"];
                            bill["flag"] = "1";
                            bill["billtype"] = (int)BillType.COLLECTION_TRANSFERBILL;
                            //流程生成老单据标记
                            if (PageParams != null && PageParams.ContainsKey("ifauditbill"))
                            {
                                bill["ifauditbill"] = this.PageParams.GetValue<string>("ifauditbill");
                            }
                            this.Reload(bill);
                        }
                        else
                        {
                            // The server message is shown if present, otherwise a generic
                            // confirmation failure message.
                            UIUtils.CheckError(true, rethc.GetValue<string>("message",
                              "确认入账失败，请重试！"));
                        }
                    }
                }
            }
            );
        }
        /// <summary>
        /// 币种Change
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e"></param>
        public void CurrencyChange(object sender, System.EventArgs e)
        {
            // The rate starts locked and is unlocked only for a currency whose "sysrow" is "0".
            // That same case shows the standard-currency columns; any other selected currency
            // hides them.
            this.Form.ExchangeRateInput.IsEnabled = false;
            //原始汇率
            string src_rate = this.Form.ExchangeRateInput.Text;
            IHashObject row = (IHashObject)this.Form.Currency.SelectedItem;
            if (row != null)
            {
                this.Form.ExchangeRate.Text = row["rate"].ToString().Trim();
                this.Form.ExchangeRateInput.Text = row["rate"].ToString().Trim();

                XWNumberColumn transferPriceColumn = this.Form.Grid.FindColumn(
                    "ntransferprice") as XWNumberColumn;
                XWNumberColumn deductPriceColumn = this.Form.Grid.FindColumn(
                    "ndeductprice") as XWNumberColumn;
                if (row.ContainsKey("sysrow") && row.GetValue<string>("sysrow").Equals("0"))
                {
                    this.Form.ExchangeRateInput.IsEnabled = true;
                    transferPriceColumn.IsVisible = true;
                    deductPriceColumn.IsVisible = true;
                }
                else
                {
                    transferPriceColumn.IsVisible = false;
                    deductPriceColumn.IsVisible = false;
                }
            }
            // The grid is cleared even when no currency row is selected, which discards rows
            // converted at the previous rate.
            this.Form.Grid.Clear();
        }
        /// <summary>
        /// 部门Change
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e"></param>
        public void doDepartmentChange(object sender, System.EventArgs e)
        {
            if (this.Form.Department.Value != null && !string.IsNullOrEmpty(this.Form.Department.Value.ToString()))
            {
                // The bill code is regenerated only when a department is actually chosen; clearing
                // the department leaves the code as it is.
                GetNewBillCode();
            }
        }
        /// <summary>
        /// 科目Change
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e"></param>
        public void doAcAccountChange(object sender, System.EventArgs e)
        {
            // Applies only to transfer type "1". A selected row that has the "typeid" key with an
            // empty value and at most three entries is cleared. For example, a row holding only
            // typeid "" and two other keys counts as unused.
            if (this.Form.TransferType.Value != null && this.Form.TransferType.Value.ToString().Equals("1"))
            {
                IHashObject rowdata = this.Form.Grid.SelectedRowData;
                if (rowdata != null)
                {
                    if (rowdata.ContainsKey("typeid"))
                    {
                        if (string.IsNullOrEmpty(rowdata.GetValue<string>("typeid", "")) && rowdata.Count <= 3)
                        {
                            this.Form.Grid.SelectedRowData.Clear();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 资金明细网格SelectionBeforeChange事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e"></param>
        public void doCapitalDataGridChange(object sender, System.EventArgs e)
        {
            IHashObject rowdata = Form.Grid.SelectedRowData;

            // A missing or empty row needs no cleanup.
            if (rowdata == null || rowdata.Count <= 0)
                return;

            if (this.Form.TransferType.Value != null && this.Form.TransferType.Value.ToString().Equals("1"))
            {
                // For type "1" a row with neither account (typeid, typeid2) is replaced by an
                // empty one; for type "2" the same happens when both bank accounts are empty.
                if (string.IsNullOrEmpty(rowdata.GetValue<string>("typeid")) && string.IsNullOrEmpty(rowdata.GetValue<string>("typeid2")))
                {
                    this.Form.Grid.ModifySelectedRowData(new HashObject());
                }
            }
            else if (this.Form.TransferType.Value != null && this.Form.TransferType.Value.ToString().Equals("2"))
            {
                if (string.IsNullOrEmpty(rowdata.GetValue<string>("bankaccountout")) && string.IsNullOrEmpty(rowdata.GetValue<string>("bankaccountin")))
                {
                    this.Form.Grid.ModifySelectedRowData(new HashObject());
                }
            }
        }
        /// <summary>
        /// 资金明细网格单元格开始编辑事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e"></param>
        public override void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // Standard-currency amounts cannot be edited when foreign-currency accounting is off.
            if ((e.Column.DataField == "ntransferprice" || e.Column.DataField == "ndeductprice") && !(SysData.IsForeignCurrency))
            {
                e.Cancel = true;
            }

            Carpa.Collections.IHashObject rowdata = (HashObject)e.RowData;
            if (this.Form.TransferType.Value != null && this.Form.TransferType.Value.ToString().Equals("1"))
            {
                // On an empty row only the account columns of the current type can be edited
                // first: typeid or typeid2 for type "1", bankaccountout or bankaccountin for type
                // "2". Otherwise editing is allowed.
                if ((rowdata == null || rowdata.Count <= 0) && e.Column.DataField != "typeid" && e.Column.DataField != "typeid2")
                {
                    e.Cancel = true;
                }
                else
                {
                    e.Cancel = false;
                }
            }
            else if (this.Form.TransferType.Value != null && this.Form.TransferType.Value.ToString().Equals("2"))
            {
                if ((rowdata == null || rowdata.Count <= 0) && e.Column.DataField != "bankaccountout" && e.Column.DataField != "bankaccountin")
                {
                    e.Cancel = true;
                }
                else
                {
                    e.Cancel = false;
                }
            }
        }

        /// <summary>
        /// 资金明细网格SelectionBeforeChange事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e"></param>
        public virtual void doSelectionBeforeChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// 获取单据编号
        /// </summary>
        private void GetNewBillCode()
        {
            IHashObject idic = new HashObject();
            // The form snapshot is sent to the service, which returns the next bill code for it.
            idic = this.Form.SaveData(true, false);
            IHashObject result = base.Service.GetNewBillCode(idic);
            this.Form.BillCode.Value = result["billcode"];
        }
        /// <summary>
        /// 前台数据验证
        /// </summary>
        /// <param name="hc">前台数据</param>
        /// <returns>true:有效;false:无效</returns>
        private bool CheckData(IHashObject bill)
        {
            // The header is checked first and the detail only if the header passes, so the user
            // sees one problem at a time.
            if (CheckBillHead(bill) && CheckBillDetail(bill))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 检查是否含有某键
        /// </summary>
        /// <param name="bill">数据实体</param>
        /// <param name="key">键</param>
        /// <returns>true:没有；False：存在</returns>
        bool ContainsValue(IHashObject bill, string key)
        {
            // Returns true when the value is missing: the key is absent, the value is null, or it
            // renders as an empty string.
            if (!bill.ContainsKey(key))
            { return true; }
            else if (string.IsNullOrEmpty((bill[key] ?? "").ToString()))
            { return true; }

            return false;
        }

        /// <summary>
        /// 检查表头数据
        /// </summary>
        /// <param name="bill">数据源</param>
        /// <returns>True:验证通过；False：验证失败</returns>
        bool CheckBillHead(IHashObject bill)
        {
            // Each failed check shows its alert, then returns the result of moving the cursor to
            // the offending control, which stops the remaining checks.
            if (UIUtils.CheckAlert(ContainsValue(bill, "billdate"), "请输入单据日期!"))
            {
                return CursorControl.CheckControl(this.Form.BillDate);
            }

            if (UIUtils.CheckAlert(ContainsValue(bill, "billcode"), "请输入单据编号!"))
            {
                return CursorControl.CheckControl(this.Form.BillCode);
            }

            if (UIUtils.CheckAlert(ContainsValue(bill, "etypeid"), "请选择经手人!"))
            {
                return CursorControl.CheckControl(this.Form.Employee);
            }
            if (UIUtils.CheckAlert(ContainsValue(bill, "transfertype"), "请选择业务类型!"))
            {
                return CursorControl.CheckControl(this.Form.TransferType);
            }

            if (UIUtils.CheckAlert(ContainsValue(bill, "stypeid"), "请选择调出分支机构!"))
            {
                return CursorControl.CheckControl(this.Form.Subsite);
            }
            //判断分支机构是否初始化
            if (UIUtils.CheckAlert(!(base.Service.StypeIsInit(bill["stypeid"].ToString())), "调出分支机构尚未初始化，请重试!"))
            {
                return CursorControl.CheckControl(this.Form.Subsite);
            }
            if (UIUtils.CheckAlert(ContainsValue(bill, "stypeid2"), "请选择调入分支机构!"))
            {
                return CursorControl.CheckControl(this.Form.SubsiteIn);
            }
            //判断分支机构是否初始化
            if (UIUtils.CheckAlert(!(base.Service.StypeIsInit(bill["stypeid2"].ToString())), "调入分支机构尚未初始化，请重试!"))
            {
                return CursorControl.CheckControl(this.Form.SubsiteIn);
            }
            // The same branch for outgoing and incoming is rejected, and the cursor goes back to
            // the outgoing branch.
            if (UIUtils.CheckAlert(bill.GetValue<string>("stypeid").Equals(
              bill.GetValue<string>("stypeid2")), "调出分支机构不能和调入分支机构相同!"))
            {
                return CursorControl.CheckControl(this.Form.Subsite);
            }

            if (UIUtils.CheckAlert(ContainsValue(bill, "cid"), "请选择币种!"))
            {
                return CursorControl.CheckControl(this.Form.Currency);
            }
            // The fee deduction account type is the last required header field.
            if (UIUtils.CheckAlert(ContainsValue(bill, "feededucttype"), "请选择手续费扣除账户!"))
            {
                return CursorControl.CheckControl(this.Form.FeeDeductType);
            }
            return true;

        }
        /// <summary>
        /// 检查表身数据
        /// </summary>
        /// <param name="bill">数据源</param>
        /// <returns>True:验证通过；False：验证失败</returns>
        bool CheckBillDetail(IHashObject bill)
        {
            var details = bill["details"] as IList;
            if (details == null || details.Count <= 0)
            {
                // A null or empty details list triggers the alert.
                return UIUtils.CheckAlert(true, "请填写明细信息!");
            }
            else
            {
                int i = 0;
                string msg = "单据明细第{0}行没有填写{1}!";
                // Each row must have both bank accounts, plus a transfer amount and a
                // standard-currency transfer amount that are filled and greater than zero. The
                // message uses the one-based row i + 1 and the focus uses the zero-based i: a
                // missing amount on the third row shows row 3 and focuses index 2.
                foreach (IHashObject row in details)
                {
                    if (UIUtils.CheckAlert(string.IsNullOrEmpty(
                              row.GetValue<string>("bankaccountout", "")), string.Format(msg,
                              i + 1, "调出账户")))
                    {
                        return CursorControl.FocusColumn(Form.Grid,
                        "bankaccountout", i);
                    }
                    if (UIUtils.CheckAlert(string.IsNullOrEmpty(
                              row.GetValue<string>("bankaccountin", "")), string.Format(msg,
                              i + 1, "调入账户")))
                    {
                        return CursorControl.FocusColumn(Form.Grid,
                        "bankaccountin", i);
                    }
                    if (UIUtils.CheckAlert(string.IsNullOrEmpty(
                              row.GetValue<string>("transferprice", "")), string.Format(msg,
                              i + 1, "调拨金额")))
                    {
                        return CursorControl.FocusColumn(Form.Grid,
                        "transferprice", i);
                    }
                    if (UIUtils.CheckAlert((row.GetValue<decimal>("transferprice", 0) <= 0), string.Format(msg,
                              i + 1, "调拨金额")))
                    {
                        return CursorControl.FocusColumn(Form.Grid,
                        "transferprice", i);
                    }

                    if (UIUtils.CheckAlert(string.IsNullOrEmpty(
                              row.GetValue<string>("ntransferprice", "")), string.Format(msg,
                              i + 1, "调拨本位币金额")))
                    {
                        return CursorControl.FocusColumn(Form.Grid,
                        "ntransferprice", i);
                    }
                    if (UIUtils.CheckAlert((row.GetValue<decimal>("ntransferprice", 0) <= 0), string.Format(msg,
                              i + 1, "调拨本位币金额")))
                    {
                        return CursorControl.FocusColumn(Form.Grid,
                        "ntransferprice", i);
                    }
                    // The counter advances only after a row passes, keeping it aligned with the
                    // grid row index.
                    i++;
                }
                return true;
            }
        }
        /// <summary>
        /// Grid单元格内容变化事件(扣取金额，根据扣取本位币金额计算)
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e"></param>
        public void doCaculateNPrice(object sender, ColumnChangeEventArgs e)
        {
            // Fires when a foreign-currency amount column changes. The target column is "n" plus
            // the lower-cased field, so "transferprice" writes "ntransferprice".
            string carColumnKey = "n" + e.Column.DataField.ToString().ToLower();
            // An emptied source cell clears the matching standard-currency cell instead of
            // computing one.
            if (e.Value == null || string.IsNullOrEmpty(e.Value.ToString()))
            {
                this.ClearGridPrice(carColumnKey, e.RowIndex);
                return;
            }
            // Without an exchange rate nothing is computed and the target cell keeps its old
            // value.
            if(Form.ExchangeRate.Value == null || string.IsNullOrEmpty(Form.ExchangeRate.Value.ToString()))
            { return; }

            this.CaculateNPrice(carColumnKey,
            Convert.ToDecimal(e.Value), e.RowIndex);
        }
        /// <summary>
        /// Grid单元格内容变化事件(本位币金额，根据外币价金额计算)
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e"></param>
        public void doCaculatePrice(object sender, ColumnChangeEventArgs e)
        {
            // The reverse mapping drops the first character of the lower-cased field, so
            // "ntransferprice" writes "transferprice". Lower-casing keeps the length, so the
            // Substring length stays valid.
            string carColumnKey = ((e.Column.DataField).ToString().ToLower()).Substring(1, (e.Column.DataField).ToString().Length - 1);
            if (e.Value == null || string.IsNullOrEmpty(e.Value.ToString()))
            {
                this.ClearGridPrice(carColumnKey, e.RowIndex);
                return;
            }
            if (Form.ExchangeRate.Value == null || string.IsNullOrEmpty(Form.ExchangeRate.Value.ToString()))
            { return; }

            this.CaculatePrice(carColumnKey,
               Convert.ToDecimal(e.Value), e.RowIndex);

        }

        /// <summary>
        /// 根据本币金额计算外币金额
        /// </summary>
        /// <param name="key">Grid中存储本币金额的列</param>
        /// <param name="nprice">本币金额</param>
        private void CaculatePrice(string key, decimal nprice, int rowIndex)
        {
            int basistype = 1;

            //获取币种
            IHashObject current_cid = this.Form.Currency.SelectedItem as IHashObject;

            // The currency's basistype replaces the default 1 and is passed to CurrencyRateUse
            // with the stored rate (ExchangeRate, not the input field).
            basistype = (int)current_cid["basistype"];
            //取得原始汇率
            decimal src_rate = Convert.ToDecimal(Form.ExchangeRate.Value);

            #region 外部货币金额=本位币金额/原始汇率
            decimal rmprice = 0;
            CurrencyRateUse carr = new CurrencyRateUse(
                nprice, src_rate, basistype);
            // A null result from the conversion is treated as 0 before rounding to two decimals.
            rmprice = carr.GetOriginalMoney() ?? 0;
            #endregion 外部货币金额=本位币金额/原始汇率

            rmprice = Math.roundTo(rmprice, 2);
            IHashObject rowh = this.Form.Grid.GetRowData(rowIndex);
            rowh[key] = rmprice;
            // The whole row is read, the one key is changed, and the row is written back.
            this.Form.Grid.ModifyRowData(rowIndex, rowh, true);
        }
        /// <summary>
        /// 根据外币价金额计算本币金额
        /// </summary>
        /// <param name="key">Grid中存储外币价金额的列</param>
        /// <param name="price">外币价金额</param>
        private void CaculateNPrice(string key, decimal price, int rowIndex)
        {
            int basistype = 1;

            //获取币种
            IHashObject current_cid = this.Form.Currency.SelectedItem as IHashObject;

            // Same inputs as CaculatePrice, converting the other way through GetStandardMoney.
            basistype = (int)current_cid["basistype"];
            //取得原始汇率
            decimal src_rate = Convert.ToDecimal(Form.ExchangeRate.Value);

            #region 本位币金额=外部货币金额*原始汇率
            decimal nmprice = 0;
            CurrencyRateUse carr = new CurrencyRateUse(
                price, src_rate, basistype);
            // A null standard amount becomes 0; it is then rounded to two decimals and written to
            // the given key of that row.
            nmprice = carr.GetStandardMoney() ?? 0;
            #endregion 本位币金额=外部货币金额*原始汇率

            nmprice = Math.roundTo(nmprice, 2);
            IHashObject rowh = this.Form.Grid.GetRowData(rowIndex);
            rowh[key] = nmprice;
            this.Form.Grid.ModifyRowData(rowIndex, rowh, true);
        }

        /// <summary>
        /// 清除行的部分信息
        /// </summary>
        /// <param name="priceKey">列</param>
        /// <param name="rowindex">行索引</param>
        private void ClearGridPrice(string priceKey, int rowindex)
        {
            IHashObject hc = this.Form.Grid.GetRowData(rowindex);
            // The cell is set to an empty string, not null or zero, and the row is written back.
            hc[priceKey] = "";
            this.Form.Grid.ModifyRowData(rowindex, hc, true);
        }

        /// <summary>
        /// 业务类型变更事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e"></param>
        public void doTransferTypeChange(object sender, System.EventArgs e)
        {
            DropDownEdit control = sender as DropDownEdit;
            // A null value is ignored without clearing the grid.
            if (control.Value == null)
                return;
            string transferType = control.Value.ToString();
            this.TransferTypeChange(transferType);
            // Rows are cleared after the columns switch, because rows entered for one type use
            // account columns the other type hides.
            this.Form.Grid.Clear();
        }

        private void TransferTypeChange(string transferType)
        {
            XWSelectorColumn accountingSelector =
             this.Form.Grid.FindColumn(
               "typeid") as XWSelectorColumn;
            XWSelectorColumn accountingSelector2 =
            this.Form.Grid.FindColumn(
                "typeid2") as XWSelectorColumn;
            XWSelectorColumn bankaccountOutSelector =
            this.Form.Grid.FindColumn(
              "bankaccountout") as XWSelectorColumn;
            XWSelectorColumn bankaccountInSelector =
            this.Form.Grid.FindColumn(
                "bankaccountin") as XWSelectorColumn;


            // "1" shows the accounting columns (typeid, typeid2) and hides the bank account
            // columns; any other value, "2" included, does the reverse.
            if (transferType.ToString().Equals("1"))
            {
                accountingSelector.IsVisible = true;
                accountingSelector2.IsVisible = true;

                bankaccountOutSelector.IsVisible = false;
                bankaccountInSelector.IsVisible = false;
            }
            else
            {
                accountingSelector.IsVisible = false;
                accountingSelector2.IsVisible = false;

                bankaccountOutSelector.IsVisible = true;
                bankaccountInSelector.IsVisible = true;
            }
        }
        /// <summary>
        /// 汇率Change事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e"></param>
        public void doExchangeRateChange(object sender, System.EventArgs e)
        {
            // Zero is rejected along with negative rates; the input is cleared and refocused and
            // no amounts are recomputed.
            if (this.Form.ExchangeRateInput.Value != null && Convert.ToDecimal(this.Form.ExchangeRateInput.Value.ToString()) <= 0)
            {
                UIUtils.CheckAlert(true, "汇率不能小于0,请重新输入!");
                this.Form.ExchangeRateInput.Value = null;
                this.Form.ExchangeRateInput.Focus();
                return;
            }

            // The accepted input becomes the stored rate that the conversion methods read.
            this.Form.ExchangeRate.Value = this.Form.ExchangeRateInput.Value;
            IList rst = this.Form.Grid.SaveData();
            if (rst != null && rst.Count > 0)
            {
                // The list position i is used as the grid row index when writing. Each row's
                // transferprice and deductprice (missing reads as 0) are converted into their "n"
                // columns.
                for (int i = 0; i < rst.Count; i++)
                {
                    HashObject rowdata = rst[i] as HashObject;
                    this.CaculateNPrice("ntransferprice",
                        rowdata.GetValue<decimal>("transferprice", 0), i);
                    this.CaculateNPrice("ndeductprice",
                        rowdata.GetValue<decimal>("deductprice", 0), i);
                }
            }
        }

        public void DoUpFile(object sender, System.EventArgs e)
        {
            // The upload dialog opens only when the upload button is visible and enabled and the
            // bill assistant is visible.
            if (!(this.Form.btnUpFile.IsVisible && this.Form.btnUpFile.IsEnabled) || !this.Form.BillAssistant.IsVisible)
                return;

            HashObject param = new HashObject();
            // The dialog gets the read-only flag, bill type, bill id and guid, with billindextype
            // 0.
            param["readonly"] = this.Form.hdnGridReadOnly.Value.ToString();
            param["billtype"] = this.Form.BillType.Value;
            //上传文档类型为0
            param["billindextype"] = 0;
            param["billnumberid"] = this.Form.BillNumberId.Value;
            //上传的guid
            param["guid"] = this.Form.BillGuid.Value;

            QP_BillUpFileAction upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));

            param.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            // After Ok the attachment popup is rebuilt. When at least one file was uploaded, an
            // editable form is marked as changed and the popup is drawn again; with zero files it
            // stays removed.
            upAction.Form.Ok += (s1, e1) =>
            {//修改之后，重新生成浮动框
                FloatingControlImplement.ClearInCludeFilePopup(this.Form);
                IHashObject data = upAction.GetUpData;
                if (data.GetValue<int>("count", 0) > 0)
                {
                    if (!this.Form.hdnGridReadOnly.Value.ToString().Equals("1"))
                        base.doFormChange(this.Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.DRAFT);
                }

            };
        }

        protected override XWSelectorColumn[] GetXWSelector(DataGrid grid)
        {
            // Returns the two bank account columns looked up by key in the form's grid; the grid
            // argument is not used.
            XWSelectorColumn bankaccountOutSelector =
            this.Form.Grid.Columns["bankaccountout"] as XWSelectorColumn;
            XWSelectorColumn bankaccountInSelector =
            this.Form.Grid.Columns["bankaccountin"] as XWSelectorColumn;
            return new XWSelectorColumn[] { bankaccountOutSelector, bankaccountInSelector };
        }
        protected override void InitlizeDataGrid(DataGrid[] dataGrids)
        {
            // Only this form's grid is initialized, whatever array the caller passes.
            base.InitlizeDataGrid(new DataGrid[] { this.Form.Grid });

            XWSelectorColumn[] cols = GetXWSelector(Form.Grid);
            if (cols == null)
            {
                return;
            }

            // Each bank account selector gets this action's Pack. A null column array ends the
            // setup, and columns whose selector is not a BankAccountSelector are skipped.
            foreach (var col in cols)
            {
                BankAccountSelector selector = col.Selector as BankAccountSelector;
                if (selector == null)
                {
                    continue;
                }

                selector.Pack = this.Pack;
            }
        }
    }
}
