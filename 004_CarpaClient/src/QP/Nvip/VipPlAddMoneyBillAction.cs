/*
 * Runs the stored-value recharge bill form for member cards. It loads the form layout and sets
 * which header, grid and footer controls are visible or read-only from permissions, bill state and
 * the audit flag. It keeps grid rows and footer totals in step in both directions: a row edit
 * recomputes that row and the footer sums, and a footer edit is written into every row and then
 * summed back. Card codes entered by Enter, by typing or through the selector button are looked up
 * with the service and fill the selected row, or are appended as rows picked in a card selector,
 * and cards already on the grid are refused. CheckMain and CheckDetail gate drafting and
 * validating. The shared isEnter flag keeps a selector-init event that follows an Enter press from
 * opening the selector a second time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.Vch;
using CarpaServer.Common.Proxy;
using SelneFen.Vch;

namespace CarpaClient.QP.Nvip
{
    /// <summary>
    /// 充值单
    /// </summary>
	public class VipPlAddMoneyBillAction : MoneyBillAction<VipPlAddMoneyBillForm, CarpaServer.QP.Nvip.Proxy.VipPlAddMoneyBillServiceProxy>
    {
        /// <summary>
        /// Passes an already built form to the base action.
        /// </summary>
        public VipPlAddMoneyBillAction(VipPlAddMoneyBillForm form)
            : base(form)
        { }

        public VipPlAddMoneyBillAction()
        { }

		/// <summary>
		/// Loads the form layout from its gaml path, and the controls this class reads through Form
		/// come from that layout.
		/// </summary>
		protected override VipPlAddMoneyBillForm CreateForm()
		{
			return GamlReader.LoadForm<VipPlAddMoneyBillForm>("QP/Nvip/VipPlAddMoneyBill.gaml");
		}

        #region 初始化
        /// <summary>
        /// 初始化方法
        /// </summary>
		public override void Initialize()
        {
            // Base initialization runs before anything here touches the form's controls.
            base.Initialize();
            // Initial focus goes to the bill date control, which is named by its control name
            // string.
            Form.ActiveControl = "BillDate";

            //进来
            LimitOperator();
            ReportPrintLimit();
            //判断会员卡输入限制
            VipCardInputOperator();
            // The payable-account selector is null-checked before use and is shown only when the
            // accounting-system switch is on; BillatypeProcess fills it under the same switch.
            if (Form.Atypeid1CanSelect != null)
            {
                Form.Atypeid1CanSelect.IsVisible = SysData.isuseacsystem;
            }

            // Fills the account selector once the form has loaded, with isinit true, so a missing
            // account clears the selector without showing any message.
            Form.Loaded += (sender, e) =>
                {
                    BillatypeProcess(true);
                };
            //初始化设置传递结算客户ID
            GetDealBtypeId();
            // Removes leftover popups before creating the bill-state popup and the
            // completion-total popup. Both states are read from ServerContext and cast to
            // BillState, so those keys must hold that type.
            FloatingControlImplement.ClearAllPopup(Form);
            FloatingControlImplement.CreatePopup(Form, (BillState)ServerContext["billstate"]);
            FloatingControlImplement.CreatePopupCompleteTotal(Form, (BillState)ServerContext["billcompletetotal"], 370, -5);
        }

        #region 跳转显示
        /// <summary>
        /// Refreshes the form after a jump into it. hdnGridReadOnly "1" marks the bill read-only,
        /// which disables the draft button and the custom fields; any other value, including null,
        /// which Convert.ToString turns into "", allows edits.
        /// </summary>
        public override void _refreshUI()
        {
            base._refreshUI();
            string curState = Convert.ToString(Form.hdnGridReadOnly.Value);
            bool allowEdit = curState != "1";

            //已审核进来的，设置表体只可见,不能编辑
            Form.VaildataDraft.IsEnabled = allowEdit;
            // Snaps the currency back to the system row before RefreshUI, and at the end the
            // currency combo is disabled whatever the edit state is.
            SetCurrencyIsSelect();

            RefreshUI();

            // A modal form gets a visible close button.
            if (Form.IsModal)
            {
                Form.btnClose.IsVisible = true;
            }

            SetCustomEnable(allowEdit);
            Form.Currency.IsEnabled = false;
        }
        #endregion
        /// <summary>
        /// 币种选项时不能选择
        /// </summary>
        /// <returns></returns>
        public override void SetCurrencyIsEnable()
        {
            // Overrides the base so the currency combo stays disabled; the currency is set only by
            // SetCurrencyIsSelect.
            Form.Currency.IsEnabled = false;
        }
        /// <summary>
        /// 刷新用户界面
        /// </summary>
        public void RefreshUI()
        {
            // 新增单据状态下处理
            if (IsNewBill())
            {
                //币种处理
                SetCurrencyIsSelect();
                //往来科目处理
                BillatypeProcess(true);
                //初始化，当从跳转进来时，清空数据
                Form.TotalMoney.Value = "";
                Form.TotalInMoney.Value = "";
                Form.PreperenceMoney.Value = "";
                // On a new bill, the maker field shows the current user's name.
                Form.makebill.Text = UserInfo.UserName;
            }

            // Only the exact string "1" makes the header and grid read-only here.
            // CheckBillOperator below can still force read-only from the audit flag.
            bool isReadOnly = Form.hdnGridReadOnly.Value.ToString().Equals("1");
            CtrlIsReadOnly(isReadOnly);
            // A non-empty multi-account value, which doMultAtypeSelector fills, locks the single
            // account field.
            if (Form.MultAtype.Value != null && !string.IsNullOrEmpty(Form.MultAtype.Value.ToString()))
            {
                Form.Atype.IsReadOnly = true;
            }
            CheckBillOperator();

            // Runs after CtrlIsReadOnly, so a user without the bill-date permission gets a locked
            // date even when the call above unlocked it.
            if (!Limit.LIMIT_UPDATE_BILLDATE)
            {
                Form.BillDate.IsReadOnly = true;
            }
        }
        #endregion

        #region 是否修改暂存单
        /// <summary>
        /// Hides the draft button when the user lacks the modify permission and the bill already
        /// exists, meaning BillNumberId is anything other than "-1"; new bills keep the button.
        /// </summary>
        private void LimitOperator()
        {
            if (!Limit.LIMIT_MEMBERSHIP_BATCHSTOREDBILL_MODIFY
                && !Form.BillNumberId.Value.ToString().Equals("-1"))
            {
                Form.VaildataDraft.IsVisible = false;
            }
        }
        /// <summary>
        /// 审核与暂存处理
        /// </summary>
        private void CheckBillOperator()
        {
            // A null audit value is read as "2", which, like any value other than "0" or "1",
            // skips the forced read-only step below.
            string flag = Form.AuditValue.Value == null ? "2" : Form.AuditValue.Value.ToString().Trim();
            // The load-audited and load-draft buttons follow the view and access permissions only
            // on a non-modal form whose ischeck page param is absent or "0". In other cases their
            // visibility is left as it was.
            if (!Form.IsModal && PageParams.GetValue<string>("ischeck", "0").Equals("0"))
            {
                Form.LoadAuditBill.IsVisible = Limit.LIMIT_MEMBERSHIP_BATCHSTOREDBILL_ACCESS;
                Form.LoadDraft.IsVisible = Limit.LIMIT_MEMBERSHIP_BATCHSTOREDBILL_VIEW;
            }
            // Audit flags "0" and "1" lock the header and grid even when hdnGridReadOnly allowed
            // editing.
            if (flag.Equals("0") || flag.Equals("1"))
            {
                CtrlIsReadOnly(true);

            }
        }

        #endregion

        #region 控件只读方法
        /// <summary>
        /// Applies one read-only state to the account, grid, branch, date, footer amounts,
        /// department and notes. Two controls are handled apart. On an existing bill the employee
        /// is always locked. The bill code is only ever locked here, never unlocked, so passing
        /// false leaves its state as it was.
        /// </summary>
        private void CtrlIsReadOnly(bool isreadonly)
        {
            Form.Atype.IsReadOnly = isreadonly;
            Form.Grid.IsReadOnly = isreadonly;
            Form.Subsite.IsReadOnly = isreadonly;
            if (Form.BillNumberId.Value.ToString() == "-1")
            {
                // On a new bill the employee is locked only when one is already chosen,
                // BillEditEmployee is true and the user is not a super administrator. For example,
                // a preset employee for an ordinary user with that setting on gives read-only.
                Form.Employee.IsReadOnly = Form.Employee.Value != "" && UserConfig.BillEditEmployee && !UserInfo.IsSuperAdmin;
            }
            else
            {
                Form.Employee.IsReadOnly = true;
            }

            if (isreadonly)
            {
                Form.BillCode.IsReadOnly = isreadonly;
            }

            Form.BillDate.IsReadOnly = isreadonly;
            Form.TotalMoney.IsReadOnly = isreadonly;
            Form.TotalInMoney.IsReadOnly = isreadonly;
            Form.PreperenceMoney.IsReadOnly = isreadonly;
            Form.Department.IsReadOnly = isreadonly;
            Form.Explain.IsReadOnly = isreadonly;
            Form.Comment.IsReadOnly = isreadonly;
            Form.Denominated.IsReadOnly = isreadonly;
            Form.AlertDay.IsReadOnly = isreadonly;
        }
        #endregion

        #region 会员卡录入
        //会员卡录入限制
        private void VipCardInputOperator()
        {
            // Finds the selector column bound to "vid" and the text column bound to "vipcardcode".
            // With fuzzy card search on, only the selector is shown; otherwise only the text
            // column is shown, for exact entry. Both columns must be in the grid layout.
            XWSelectorColumn vipSelector = null;
            TextColumn preciseInput = null;

            foreach (var column in Form.Grid.Columns)
            {
                if (column is XWSelectorColumn && column.DataField == "vid")
                {
                    vipSelector = column as XWSelectorColumn;
                }
                else if (column is TextColumn && column.DataField == "vipcardcode")
                {
                    preciseInput = column as TextColumn;
                }
            }
            if (UserConfig.VipCardBlurSearch)
            {
                vipSelector.IsVisible = true;
                preciseInput.IsVisible = false;
            }
            else
            {
                vipSelector.IsVisible = false;
                preciseInput.IsVisible = true;
            }
        }
        #endregion

        #region 事件代码
        #region 会员卡储值充值单明细事件
        /// <summary>
        /// 当充值金额、优惠金额被人工修改的时候,计算表尾充值金额、优惠金额
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doGridSummaryChanged(object sender, EventArgs e)
        {
            // Only re-reads the column summaries into the footer totals; no row is recomputed.
            GetGridMoneySum();
        }
        /// <summary>
        /// 会员卡储值充值单明细会员卡帮助--By回车
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doVipCardCodeSelectorEnterPress(object sender, SelectorEnterPressEventArgs e)
        {
            // Set first so the selector-init handler, which checks isEnter, skips its own popup
            // for this key press and then clears the flag.
            isEnter = true;
            // CheckMain(false) runs every header check but skips the footer total comparisons. A
            // failure discards the typed code.
            if (!CheckMain(false))
            {
                e.Edit.Text = "";
                return;
            }

            // Looks the card up in fuzzy mode. The lookup fills the row, opens the card selector,
            // or fails, and a failure cancels the key press.
            if (!GetVipPreciseData(e.Edit.Text, true))
            {
                e.Cancel = true;
                return;
            }
            //会员卡信息代入以后聚焦充值金额
            Form.Grid.FindColumn("chargemoney").Focus();
        }
        /// <summary>
        /// 会员卡储值充值单明细会员卡帮助--ByBtn
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doVipCardCodeSelectorInit(object sender, System.EventArgs e)
        {
            // This is the button path. Only when no Enter press came first does it run the header
            // checks and open the card selector with an empty filter.
            if (!isEnter)
            {
                if (!CheckMain(false))
                {
                    return;
                }
                VipCardCodeSelectedData(string.Empty);
            }
            // The flag is reset on every pass, so the next button press opens the selector again.
            isEnter = false;
        }
        /// <summary>
        /// Shared by the Enter and selector-init handlers. It is true from an Enter press until the
        /// next selector-init event resets it.
        /// </summary>
        private bool isEnter = false;
        /// <summary>
        /// 会员精准录入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doTxtVipCardCodeChange(object sender, ColumnChangeEventArgs e)
        {
            // Cancels the cell change when the header checks fail.
            if (!CheckMain(false))
            {
                e.Cancel = true;
                return;
            }
            // A null value is treated as an empty code.
            string filterStr = e.Value == null ? string.Empty : e.Value.ToString();
            // Clearing the card code replaces the selected row with an empty object. This wipes
            // every field of that row, amounts included, and not only the code.
            if (string.IsNullOrEmpty(filterStr))
            {
                var selectRowData = Form.Grid.SelectedRowData;
                if (selectRowData != null)
                {
                    selectRowData = new HashObject();
                    Form.Grid.ModifySelectedRowData(selectRowData);
                }
                return;
            }
            // Exact-mode lookup, passing false for fuzzy; a failure cancels the change.
            if (!GetVipPreciseData(filterStr, false))
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// 当行中的充值金额改变的时候
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doGridChargeMoneyChange(object sender, EventArgs e)
        {
            // Charge and discount changes both run the same recomputation of the selected row and
            // the footer.
            GridMoneyChangeReCaculateTotalIn();
        }
        /// <summary>
        /// 当行中的优惠金额改变的时候
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doGridPreferenceMoneyChange(object sender, EventArgs e)
        {
            GridMoneyChangeReCaculateTotalIn();
        }
        /// <summary>
        /// 会员卡储值充值单明细总充值金额改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doGridTotalMoneyChange(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 有效期改变时清空会员价格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doVipEndDateChange(object sender, EventArgs e)
        {
            var selectRowData = Form.Grid.SelectedRowData;
            if (selectRowData != null)
            {
                // Copies the row's enddate into vipenddate, and keeps the existing vipenddate when
                // enddate is null. CheckDetail compares vipenddate with SysData.curdate to collect
                // expired cards.
                selectRowData["vipenddate"] = selectRowData.GetValue<Nullable<DateTime>>("enddate", selectRowData.GetValue<Nullable<DateTime>>("vipenddate"));
                Form.Grid.ModifySelectedRowData(selectRowData);
            }
        }
        /// <summary>
        /// 会员卡储值充值单明细会员卡联动处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doVipCardDataChange(object sender, EventArgs e)
        {
            var selectRowData = Form.Grid.SelectedRowData;
            if (selectRowData == null)
            {
                return;
            }
            // A row whose card code became empty is reset to an empty object, the same way
            // doTxtVipCardCodeChange clears a row.
            var vipcardcode = selectRowData.GetValue<string>("vipcardcode", "");
            if (string.IsNullOrEmpty(vipcardcode))
            {
                selectRowData = new HashObject();
                Form.Grid.ModifySelectedRowData(selectRowData);
            }
        }
        /// <summary>
        /// 会员卡储值充值单明细开始编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doGridCellEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // The as cast gives null when the row data is not an IHashObject, and that blocks
            // editing below.
            var rowData = e.RowData as IHashObject;
            //会员信息有帮助和输入两种方式，此处根据录入方式进行判断
            string[] notNotesFields = new string[] { "vipcardcode", "vid", "bname"
                ,"cardstate","beforechargemoney","afterchargemoney"};
            // Card-identity and derived columns return without setting e.Cancel, so the grid's own
            // decision stands for them.
            foreach (string field in notNotesFields)
            {
                if (field == e.Column.DataField)
                {
                    return;
                }
            }
            // Every other column can be edited only once the row has a vipcardid. For example,
            // charge money on a row with no card is refused until a card is entered.
            if (rowData != null && !string.IsNullOrEmpty(rowData.GetValue<string>("vipcardid", "")))
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region 表尾处理事件
        /// <summary>
        /// 当表尾充值金额改变的时候
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doTotalMoneyChange(object sender, EventArgs e)
        {
            // Writing the footer charge amount into every row also recomputes each row's received
            // and after-charge amounts.
            ModifyGridPriceData(EVipMoneyType.Total);
        }
        /// <summary>
        /// 当表尾实收合计改变的时候
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doTotalInMoneyChange(object sender, EventArgs e)
        {
            // The footer received total is copied into each row as it is. Charge and discount are
            // not recomputed, so a row's received amount can then differ from charge minus
            // discount.
            ModifyGridPriceData(EVipMoneyType.TotalIn);
        }
        /// <summary>
        /// 当表尾优惠合计改变时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doPreperenceMoneyChange(object sender, EventArgs e)
        {
            // The footer discount goes into every row, and then each row's received amount is
            // recomputed as charge minus the new discount.
            ModifyGridPriceData(EVipMoneyType.Preperence);
        }
        #endregion

        #region 主界面事件
        /// <summary>
        ///经手人改变时发生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doEmployeeChange(object sender, EventArgs e)
        {
            // Does nothing when the employee is cleared.
            string empid = Form.Employee.Value.ToString();
            if (string.IsNullOrEmpty(empid))
            {
                return;
            }
            // Fills the department from the service: the display name is written through the data
            // controller and the id into the control value.
            IHashObject dep = Service.GetDepartment(empid);
            Form.DataController.SetValue(Form.Department.DisplayField, dep.GetValue<string>("dfullname", ""));
            Form.Department.Value = dep.GetValue<string>("dtypeid", "");

            // The department must be set first, because GetBillCode sends the department text
            // along with the employee's.
            GetBillCode();

            // Resolves the account again with isinit false, so a missing account now shows a
            // message.
            BillatypeProcess(false);
        }
        /// <summary>
        /// 分支机构选择发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doStypeChange(object sender, EventArgs e)
        {
            // The base handles the branch change, and then the payable account is looked up again.
            base.doStypeChange(sender, e);
            BillatypeProcess(false);
        }
        /// <summary>
        /// 币种下拉框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCurrencyChange(object sender, EventArgs e)
        {
            // SetCurrencyIsSelect first moves the selection back to the system currency row, so
            // when such a row exists the rate below comes from it.
            SetCurrencyIsSelect();
            if (Form.Currency.SelectedItem != null)
            {
                HashObject item = Form.Currency.SelectedItem as HashObject;
                Form.ExchangeRate.Value = item.GetValue<Nullable<decimal>>("rate");
            }
        }

        /// <summary>
        /// 部门回车触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDepartmentEnterPress(object sender, EnterPressEventArgs e)
        {
            //录入匹配
            SelectorEdit editControl = (SelectorEdit)sender;
            // Text that was not edited since the last pick is kept, and the Enter press is marked
            // handled.
            if (editControl.Text != "" && editControl.IsTextChanged == false)
            {
                e.Cancel = true;
                return;
            }
            //取出输入的内容
            string filter = editControl.Text;
            // Searches with dbtype "9", the branch and the bill type, and uses only the first
            // match. When nothing matches, e.Cancel is left unchanged.
            if (filter != "")
            {
                HashObject atypeQuery = new HashObject();
                atypeQuery["dbtype"] = "9";
                atypeQuery["filter"] = filter;
                atypeQuery["stypeid"] = Form.Subsite.Value;
                atypeQuery["billtype"] = Form.BillType.Value;
                IHashObject firstAtype = Service.SearchAtype(atypeQuery);
                if (firstAtype != null && firstAtype["typeid"].ToString() != "")
                {
                    //把查询出来的第一行设置到表单中
                    editControl.Value = firstAtype["typeid"].ToString();
                    editControl.Text = firstAtype["fullname"].ToString();
                    // The id is also written through the data controller, so the bound data
                    // matches the control.
                    Form.DataController.SetValue(editControl.DataField, firstAtype["typeid"]);
                    //设置回车键已处理
                    e.Cancel = true;
                }
            }
        }
        #endregion

        #region 隔户科目

        /// <summary>
        /// 隔户科目触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doMultAtypeSelector(object sender, EventArgs e)
        {
            // A null or empty hdnGridReadOnly counts as "0". The value is later passed to
            // Convert.ToInt32, so it must be numeric.
            string readOnly = "0";
            if (Form.hdnGridReadOnly.Value == null ||
                Form.hdnGridReadOnly.Value.ToString() == "")
                readOnly = "0";
            else
                readOnly = Form.hdnGridReadOnly.Value.ToString();
            // A currency is required because its id and the exchange rate are parsed into the
            // multi-account request.
            if (Form.Currency.Value == null
                || string.IsNullOrEmpty(Form.Currency.Value.ToString()))
            {
                UIUtils.CheckAlert(true, "请选择币种！");
                return;
            }
            // Opens the multi-account selector for bill type "312", which writes back into
            // MultAtype, Atype and TotalInMoneySum. When the branch control is hidden, the fixed
            // branch "00001" is sent. ExchangeRate must parse as a decimal and Currency as an int,
            // or the parse throws.
            MulAtypeUtils.SelectMulAtype(
                   new MulAtypeResult(new GoodsBillUI(Form), 0,
                Form.MultAtype, Form.Atype, Form.TotalInMoneySum, "",
                Form.BillDate.Value.ToString(), "312",
                Convert.ToInt32(readOnly),
                Form.Subsite.IsVisible ? Form.Subsite.Value.ToString() : "00001",
                decimal.Parse(Form.ExchangeRate.Value.ToString()),
                int.Parse(Form.Currency.Value.ToString()))
                {
                    // Passes the ModifyAuditBill page param, which defaults to 0.
                    ModifyAuditBill = PageParams.GetValue<int>("ModifyAuditBill", 0)
                },
                new GoodsBillUI(Form)
                    );
        }
        #endregion
        #region 往来科目改变
        public void doAtypeChanged(object sender, EventArgs e)
        {
            var atypeId = Form.Atype.Value.ToString();
            if (string.IsNullOrEmpty(atypeId))
            {
                // Clearing the account restores the footer received total from the grid's column
                // summary. GetGridMoneySum skips that write while the account value is "-99999".
                Form.TotalInMoneySum.Value = Form.Grid.FindColumn("totalinmoney").SummaryValue;
            }
        }
        #endregion
        #region 结算客户改变

        public void doBtypeChanged(object sender, EventArgs e)
        {
            GetDealBtypeId();
        }

        private void GetDealBtypeId()
        {
            // Copies the settlement unit into dealbtypeid only when one is set. Clearing the
            // settlement unit leaves the previous dealbtypeid in place.
            if (Form.Denominated.Value != null && !string.IsNullOrEmpty(Form.Denominated.Value.ToString()))
            {
                Form.dealbtypeid.Value = Form.Denominated.Value;
            }
        }
        #endregion
        #endregion

        #region 审核

        /// <summary>
        /// 暂存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doValidataDraft(object sender, EventArgs e)
        {
            // Runs the full header, footer and detail checks before the base validation. The draft
            // and validate handlers follow the same steps.
            if (!this.CheckData())
            {
                return;
            }

            base.doVaildata(sender, e);
        }

        /// <summary>
        /// 验证并保存时发生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doVaildata(object sender, EventArgs e)
        {
            if (!this.CheckData())
            {
                return;
            }

            base.doVaildata(sender, e);
        }

        /// <summary>
        /// Validates, saves through the form, and stores flag in the object that the save returns.
        /// </summary>
        private void doSave(int flag)
        {
            if (!this.CheckData())
            {
                return;
            }
            var r = Form.SaveData(true, true);
            r["flag"] = flag;
        }
        #endregion

        #region 调出单据
        /// <summary>
        /// 加载暂存单
        /// </summary>
        protected override void LoadDraft()
        {
            // Opens the draft picker with the base's load-bill params. When its Ok fires, the
            // chosen row is loaded through LoadDraftSelectedData.
            var action = ObjectFactory.Create<SelectVipAddMoneyBillDraftAction>(typeof(SelectVipAddMoneyBillDraftAction));
            action.PageParams = GetSelectLoadBillParams();
            action.ExecuteModal();
            action.Form.Ok += (sender_, e_) =>
                {
                    LoadDraftSelectedData(((SelectVipAddMoneyBillDraftAction)action).ReturnRowData);
                };
        }
        #endregion

        #region 报表打印是否按钮
        /// <summary>
        /// 是否有导出权限
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            // The export and print buttons follow the stored-value batch bill permissions.
            return Limit.LIMIT_MEMBERSHIP_BATCHSTOREDBILL_EXPORT;
        }
        /// <summary>
        /// 是否有打印权限
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_MEMBERSHIP_BATCHSTOREDBILL_PRINT;
        }

        /// <summary>
        /// Returns the same bill type code that BillatypeProcess and doMultAtypeSelector send.
        /// </summary>
        private int GetBillType()
        {
            return 312;
        }
        #endregion

        #region 币种设置
        public void SetCurrencyIsSelect()
        {
            int index = Form.Currency.SelectedIndex;
            var items = Form.Currency.Items;
            // Selects the first currency item whose sysrow is "1" and copies its rate into
            // ExchangeRate. With no such item, both stay unchanged. Each item's Data must be an
            // IHashObject.
            for (int i = 0; i < items.Count; i++)
            {
                if ((items[i].Data as IHashObject).GetValue<string>("sysrow") == "1")
                {
                    Form.Currency.SelectedIndex = i;
                    Form.ExchangeRate.Value = (items[i].Data as IHashObject).GetValue<Decimal>("rate");
                    break;
                }
            }
        }
        #endregion

        #region 主单据及明细的验证操作
        public bool CheckData()
        {
            // Short-circuits, so detail rows are checked only after the header and footer pass.
            return CheckMain() && CheckDetail();
        }

        /// <summary>
        /// The card-entry handlers pass checkFooter false. That skips the footer comparisons at the
        /// end but keeps every header check, including the service calls.
        /// </summary>
        public bool CheckMain(bool checkFooter = true)
        {

            // AlertDay must be within 0 to 9998 when filled; a value that is not a whole number
            // also shows this message.
            int alertDay;
            if (UIUtils.CheckAlert(!string.IsNullOrEmpty(Form.AlertDay.Text)
                && (!int.TryParse(Form.AlertDay.Value.ToString(), out alertDay) || alertDay >= 9999
                || alertDay < 0), "收付款期限不能大于等于9999,且不能小于0！"))
            {
                return false;
            }
            // Each failing check shows a message, focuses the control at fault and stops at the
            // first problem.
            if (string.IsNullOrEmpty(Form.BillDate.Text))
            {
                UIUtils.CheckAlert(true, "请选择录单日期！");
                Form.BillDate.Focus();
                return false;
            }
            if (string.IsNullOrEmpty(Form.BillCode.Text))
            {
                UIUtils.CheckAlert(true, "请输入单据编号！");
                Form.BillCode.Focus();
                return false;
            }
            if (string.IsNullOrEmpty(Form.Employee.Value.ToString()))
            {
                UIUtils.CheckAlert(true, "请选择经手人！");
                Form.Employee.Focus();
                return false;
            }

            if (string.IsNullOrEmpty(Form.Subsite.Value.ToString()))
            {
                UIUtils.CheckAlert(true, "请选择分支机构！");
                Form.Subsite.Focus();
                return false;
            }
            //是否包含预收
            bool ifPayment = Form.Atype.Value.ToString() == "39";
            //是否含预收款存款科目
            var selectedAtypes = (IList)Form.MultAtype.Value;
            // Any account in the multi-account list with nid "39" also sets ifPayment, so the rule
            // below covers both a single account and a multi-account choice.
            if (selectedAtypes != null && selectedAtypes.Count > 0)
            {
                foreach (var selectedAtype in selectedAtypes)
                {
                    var item = (IHashObject)selectedAtype;
                    if (item.GetValue<string>("nid", string.Empty) == "39")
                    {
                        ifPayment = true;
                        break;
                    }
                }
            }
            //验证未录入结算单位的时候   存款账号中不出现预付账户
            if (string.IsNullOrEmpty(Form.Denominated.Value.ToString()) && ifPayment)
            {
                UIUtils.CheckAlert(true, "未录入结算单位收款账户不能含有预收资金！");
                Form.Denominated.Focus();
                return false;
            }
            // Asks the service about the settlement unit on every check, even when none is chosen.
            // A false result stops the check with the disabled-unit message.
            if (!Service.Ifdelete(Form.Denominated.Value.ToString()))
            {
                UIUtils.CheckAlert(true, "该结算单位已经停用，不能充值");
                Form.Denominated.Focus();
                return false;
            }

            //判断存款账户是否有往来科目
            bool ifAlone = true;
            // The account-required rule applies only when the service returns _value 0. A null
            // result or any other value skips it.
            var result = Service.CheckAloneUsebSys();
            if (result != null && result.GetValue<int>("_value", 0).Equals(0))
            {
                ifAlone = false;
            }
            if (!ifAlone)
            {
                if (Form.Atypeid1CanSelect.IsVisible && string.IsNullOrEmpty(Form.Atypeid1CanSelect.Value.ToString()))
                {
                    UIUtils.CheckAlert(true, "该单据没有选择往来科目！");
                    Form.Atypeid1CanSelect.Focus();
                    return false;
                }
            }
            // Null footer totals count as 0 in the comparisons below.
            var totalMoneySum = Form.TotalMoneySum.Value == null ? 0 : Convert.ToDecimal(Form.TotalMoneySum.Value);
            var totalPrefernceSum = Form.PreperenceMoneySum.Value == null ? 0 : Convert.ToDecimal(Form.PreperenceMoneySum.Value);
            var totalInMoneySum = Form.TotalInMoneySum.Value == null ? 0 : Convert.ToDecimal(Form.TotalInMoneySum.Value);
            //验证实收合计和表体中合计金额的问题
            if (checkFooter)
            {
                // The footer received total must equal the grid column's summary exactly, compared
                // as decimals.
                if (totalInMoneySum != Convert.ToDecimal(Form.Grid.FindColumn("totalinmoney").SummaryValue))
                {
                    UIUtils.CheckAlert(true, "表体实收金额与表尾实收合计不相等，请重试！");
                    CursorControl.FocusColumn(Form.Grid, "totalinmoney", Form.Grid.SelectedRowIndex);
                    return false;
                }
                //如果实收合计为空，则判断金额是否相等 相等通过
                if (totalInMoneySum == 0 && totalMoneySum - totalPrefernceSum == totalInMoneySum)
                {

                }
                //如果实收合计为空，则判断金额是否相等 不相等拦截，没有结算单位
                if (totalInMoneySum == 0 && totalMoneySum - totalPrefernceSum != totalInMoneySum)
                {
                    // Worked cases, with C for charge, P for discount and R for received. C=0,
                    // P=0, R=0 passes. C=100, P=0, R=0 gives 100≠0, so a settlement unit is
                    // required. C=100, P=10, R=90 matches and needs a receiving account. C=100,
                    // P=0, R=80 differs and needs both a settlement unit and an account.
                    if (Form.Denominated.Value == null || string.IsNullOrEmpty(Form.Denominated.Value.ToString()))
                    {
                        UIUtils.CheckAlert(true, "没有结算单位，只能收取等额全款！");
                        Form.Denominated.Focus();
                        return false;
                    }
                }
                //如果合计金额不为零  相等情况，判断往来科目是否为空
                if (totalInMoneySum != 0 && totalMoneySum - totalPrefernceSum == totalInMoneySum)
                {
                    if (checkFooter && (string.IsNullOrEmpty(Form.Atype.Value.ToString()) || Form.Atype.Value.ToString().Equals("0")))
                    {
                        UIUtils.CheckAlert(true, "请选择收款账户！");
                        Form.Atype.Focus();
                        return false;
                    }
                }
                //如果合计金额不为零  不相等情况
                if (totalInMoneySum != 0 && totalMoneySum - totalPrefernceSum != totalInMoneySum)
                {
                    //判断结算单位是否为空
                    if (Form.Denominated.Value == null || string.IsNullOrEmpty(Form.Denominated.Value.ToString()))
                    {
                        UIUtils.CheckAlert(true, "没有结算单位，只能收取等额全款！");
                        Form.Denominated.Focus();
                        return false;
                    }
                    //金额不相等判断往来科目是否为空
                    if (string.IsNullOrEmpty(Form.Atype.Value.ToString()) || Form.Atype.Value.ToString() == "0")
                    {
                        UIUtils.CheckAlert(true, "请选择收款账户！");
                        Form.Atype.Focus();
                        return false;
                    }
                }
            }
            return true;

        }

        /// <summary>
        /// Walks every grid row and stops at the first row that has missing or zero charge money,
        /// no end date, an end date before the card's creation date, or a card state other than
        /// "启用". In exact-entry mode each card is also checked again with the service. Expired
        /// cards are not stopped one at a time; they are gathered and reported together after the
        /// loop.
        /// </summary>
        public bool CheckDetail()
        {
            //验证表体录入数据
            var datalist = Form.Grid.SaveData();
            // An empty grid fails with a message but focuses nothing.
            if (datalist == null || datalist.Count <= 0)
            {
                UIUtils.CheckAlert(true, "请录入会员卡储值充值明细！");
                return false;
            }
            string errorCard = string.Empty;
            for (int i = 0; i < datalist.Count; i++)
            {
                var item = datalist[i] as IHashObject;
                // Zero charge money is refused just like missing charge money.
                if (item.GetValue<decimal?>("chargemoney") == null
                    || item.GetValue<decimal?>("chargemoney", 0) == 0)
                {
                    UIUtils.CheckAlert(true, "请录入充值金额！");
                    CursorControl.FocusColumn(Form.Grid, "chargemoney", i);
                    return false;
                }
                DateTime? endDate = item.GetValue<DateTime?>("enddate");
                if (!endDate.HasValue)
                {
                    UIUtils.CheckAlert(true, "请选择有效期！");
                    CursorControl.FocusColumn(Form.Grid, "enddate", i);
                    return false;
                }
                endDate = item.GetValue<DateTime?>("enddate");
                DateTime? createDate = item.GetValue<DateTime?>("createdate");
                // An end date one day before the creation date fails, and equal dates pass. A row
                // with no creation date skips this check.
                if (endDate.HasValue && createDate.HasValue && endDate < createDate)
                {
                    UIUtils.CheckAlert(true, "有效期不能小于会员签发日期，请重试！");
                    CursorControl.FocusColumn(Form.Grid, "enddate", i);
                    return false;
                }
                // Only the exact state text passes. The message shows the card code and its
                // current state.
                if (!item.GetValue<string>("cardstate", "").Equals("启用"))
                {
                    UIUtils.CheckAlert(true, string.Format("会员卡【{0}】已经{1}，请重试！", item.GetValue<string>("vipcardcode", ""), item.GetValue<string>("cardstate", "")));
                    CursorControl.FocusColumn(Form.Grid, "vipcardcode", i);
                    return false;
                }
                // In exact mode the service is asked again for each row, without fuzzy matching,
                // and any non-empty msg stops the check.
                if (!UserConfig.VipCardBlurSearch)
                {
                    var vipData = Service.GetPreciseVipCardCode(item.GetValue<string>("vipcardcode", ""), Convert.ToString(Form.Subsite.Value), false);
                    if (vipData != null && !string.IsNullOrEmpty(vipData.GetValue<string>("msg", string.Empty)))
                    {
                        UIUtils.CheckAlert(true, vipData.GetValue<string>("msg", string.Empty));
                        CursorControl.FocusColumn(Form.Grid, "vipcardcode", i);
                        return false;
                    }
                }
                // Cards whose vipenddate is before SysData.curdate are appended as "code,". For
                // example, two expired cards A1 and B2 give "A1,B2," and the message trims this to
                // "A1,B2". Rows without vipenddate, or an empty curdate, are skipped.
                var vipEndDate = item.GetValue<DateTime?>("vipenddate");
                if (vipEndDate.HasValue && !string.IsNullOrEmpty(SysData.curdate)
                    && vipEndDate.Value < Convert.ToDateTime(SysData.curdate))
                {
                    errorCard += item.GetValue<string>("vipcardcode", "") + ",";
                }

            }
            if (!string.IsNullOrEmpty(errorCard))
            {
                UIUtils.CheckAlert(true, "以下会员卡已经过期：\r\n" + errorCard.TrimEnd(',') + "\r\n请重试！");
                return false;
            }
            return true;
        }
        #endregion

        #region 表体处理
        /// <summary>
        /// 修改表体中的金额
        /// </summary>
        private void ModifyGridPriceData(EVipMoneyType moneyType)
        {
            // An empty grid leaves everything unchanged, the footer sums included.
            var gridData = Form.Grid.SaveData();
            if (gridData == null || gridData.Count <= 0)
            {
                return;
            }
            // Each row from SaveData is changed and then written back with ModifyRowData at its
            // __rowIndex value.
            for (int i = 0; i < gridData.Count; i++)
            {
                var rowData = gridData[i] as HashObject;
                if (moneyType == EVipMoneyType.Total)
                {
                    rowData["chargemoney"] = Form.TotalMoney.Value;
                    CaculateGridMoneyInData(rowData);

                }
                else if (moneyType == EVipMoneyType.TotalIn)
                {
                    rowData["totalinmoney"] = Form.TotalInMoney.Value;
                }
                else if (moneyType == EVipMoneyType.Preperence)
                {
                    rowData["preferencemoney"] = Form.PreperenceMoney.Value;
                    CaculateGridMoneyInData(rowData);
                }
                Form.Grid.ModifyRowData(rowData.GetValue<int>("__rowIndex"), rowData);
            }
            // The footer sums are recomputed once, after all rows are written.
            GetGridMoneySum();

        }

        /// <summary>
        /// 当表体中金额改变,重新计算应实收金额和表尾合计
        /// </summary>
        private void GridMoneyChangeReCaculateTotalIn()
        {
            // Recomputes the selected row, writes it back to the grid, and then refreshes the
            // footer sums from the column summaries.
            var rowdata = Form.Grid.SelectedRowData;
            CaculateGridMoneyInData(rowdata);
            Form.Grid.ModifySelectedRowData(rowdata);
            GetGridMoneySum();
        }
        /// <summary>
        /// 重新计算应实收金额
        /// </summary>
        /// <param name="rowdata"></param>
        private void CaculateGridMoneyInData(IHashObject rowdata)
        {
            // Null or empty rows are left untouched, and missing amounts count as 0. For example,
            // charge 100, discount 15 and prior balance 40 give received 85 and after-charge 140,
            // because the discount does not lower the after-charge balance.
            if (rowdata != null && rowdata.Count > 0)
            {
                rowdata["totalinmoney"] = rowdata.GetValue<decimal>("chargemoney", 0) - rowdata.GetValue<decimal>("preferencemoney", 0);
                rowdata["afterchargemoney"] = rowdata.GetValue<decimal>("chargemoney", 0) + rowdata.GetValue<decimal>("beforechargemoney", 0);
            }
        }
        /// <summary>
        /// 重新计算表尾合计
        /// </summary>
        private void GetGridMoneySum()
        {
            // The footer totals come from the grid's column summaries, and the received total is
            // not overwritten while the account value is "-99999". Atype.Value must be non-null
            // here because ToString is called on it.
            Form.TotalMoneySum.Value = Form.Grid.FindColumn("chargemoney").SummaryValue;
            if (!Form.Atype.Value.ToString().Equals("-99999"))
            {
                Form.TotalInMoneySum.Value = Form.Grid.FindColumn("totalinmoney").SummaryValue;
            }
            Form.PreperenceMoneySum.Value = Form.Grid.FindColumn("preferencemoney").SummaryValue;
        }
        #endregion

        #region 表体会员卡处理
        /// <summary>
        /// 根据录入的值精确/模糊查询会员卡基础信息
        /// </summary>
        /// <param name="filterStr"></param>
        /// <returns></returns>
        private bool GetVipPreciseData(string filterStr, bool isBlur)
        {
            // When no row is selected, a fresh object is used; it is filled below and written as
            // the selected row.
            var selectRowData = Form.Grid.SelectedRowData;
            if (selectRowData == null)
            {
                selectRowData = new HashObject();
            }
            var tmpRowData = selectRowData;
            if (!string.IsNullOrEmpty(filterStr))
            {
                // The service's datacount picks the path. "*" opens the selector with the typed
                // text and reports success. "0" rejects the code. A non-empty msg rejects with
                // that message. "1" fills the row. Any other count fails in exact mode and opens
                // the selector in fuzzy mode.
                var vipData = Service.GetPreciseVipCardCode(filterStr, Convert.ToString(Form.Subsite.Value), isBlur);
                if (vipData.ContainsKey("datacount") && vipData.GetValue<string>("datacount", "").Equals("*"))
                {
                    VipCardCodeSelectedData(filterStr);  //带回车弹帮助
                    return true;
                }
                if (vipData.ContainsKey("datacount") && vipData.GetValue<string>("datacount", "").Equals("0"))
                {
                    UIUtils.CheckAlert(true, "无效会员卡卡号，请重试！");
                    return false;
                }
                if (vipData.ContainsKey("msg") && !string.IsNullOrEmpty(vipData.GetValue<string>("msg", string.Empty)))
                {
                    UIUtils.CheckAlert(true, vipData.GetValue<string>("msg", string.Empty));
                    return false;
                }
                if (vipData != null && vipData.GetValue<string>("datacount").Equals("1"))
                {
                    // A single match must be a stored-value card, meaning iscz is non-zero, and
                    // must not be deleted. The message for a deleted card includes its state text.
                    if (vipData.GetValue<int>("iscz", 0).Equals(0))
                    {
                        UIUtils.CheckAlert(true, "该会员卡非会员储值卡，请重试！");
                        return false;
                    }
                    if (vipData.GetValue<int>("deleted", 0) != 0)
                    {
                        UIUtils.CheckAlert(true, "该会员卡已" + vipData.GetValue<string>("state", "") + "，请重试！");
                        return false;
                    }
                    // A card already present in any grid row, the selected row included, makes the
                    // lookup fail with no message.
                    if (!HasVipCardCode(vipData))
                    {
                        tmpRowData["vipcardcode"] = vipData.GetValue<string>("vipcardcode", "");
                        tmpRowData["vipcardid"] = vipData.GetValue<string>("vipcardid", "");
                        tmpRowData["vid"] = vipData.GetValue<string>("vipcardid", "");
                        tmpRowData["bname"] = vipData.GetValue<string>("bname", "");
                        tmpRowData["cardstate"] = vipData.GetValue<string>("state", "");
                        tmpRowData["enddate"] = vipData.GetValue<string>("enddate", "");
                        tmpRowData["vipenddate"] = vipData.GetValue<string>("enddate", "");
                        tmpRowData["beforechargemoney"] = vipData.GetValue<string>("vipczmoney", "");
                        tmpRowData["createdate"] = vipData.GetValue<string>("createdate", "");
                        Form.Grid.ModifySelectedRowData(tmpRowData);
                        // Recomputes the received and after-charge amounts using the card balance
                        // just written as beforechargemoney.
                        GridMoneyChangeReCaculateTotalIn();  //重新计算可充值金额
                        return true;
                    }
                    return false;
                }
                if (!isBlur)
                {
                    UIUtils.CheckAlert(true, "该会员卡不存在，请重试！");
                    return false;
                }
            }
            // An empty filter also ends here, and the selector opens unfiltered.
            VipCardCodeSelectedData(filterStr);  //不带回车弹帮助
            return true;
        }
        private void VipCardCodeSelectedData(string filterStr)
        {
            // Opens a modeless multi-select card selector filtered by the typed code and limited
            // to stored-value cards by its iscz param. The other params are fixed filter values.
            var action = ObjectFactory.Create<VipCardSelectorAction>(typeof(VipCardSelectorAction));
            action.PageParams["vipcardcode"] = filterStr;
            action.PageParams["bname"] = "";
            action.PageParams["enddate"] = "1753-01-01";
            action.PageParams["btel"] = "";
            action.PageParams["bidcard"] = "";
            action.PageParams["iscz"] = 1;
            action.PageParams["iscs"] = 0;
            action.PageParams["ifmult"] = true;
            action.Form.ShowModaless();
            // On Ok, each non-empty picked card that is not yet in the grid is appended as a new
            // row, and the grid is checked for room before each append. Duplicate cards are
            // skipped without a message.
            action.Form.Ok += (s1, e1) =>
            {
                IList selectedList = action.ReturnRowDataList;
                for (int i = 0; i < selectedList.Count; i++)
                {
                    IHashObject newRowData = new HashObject();
                    var vipData = selectedList[i] as HashObject;
                    if (vipData != null && vipData.Count > 0)
                    {
                        if (!HasVipCardCode(vipData))
                        {
                            newRowData["vipcardcode"] = vipData.GetValue<string>("vipcardcode", "");
                            newRowData["vipcardid"] = vipData.GetValue<string>("vipcardid", "");
                            newRowData["vid"] = vipData.GetValue<string>("vipcardid", "");
                            newRowData["bname"] = vipData.GetValue<string>("bname", "");
                            newRowData["cardstate"] = vipData.GetValue<string>("state", "");
                            newRowData["enddate"] = vipData.GetValue<string>("enddate", "");
                            newRowData["vipenddate"] = vipData.GetValue<string>("enddate", "");
                            newRowData["beforechargemoney"] = vipData.GetValue<string>("vipczhmoney", "");
                            newRowData["createdate"] = vipData.GetValue<string>("createdate", "");
                            Form.Grid.CheckCanAppend();
                            Form.Grid.AppendRowData(newRowData);
                            Form.Grid.FindColumn("chargemoney").Focus();
                        }
                    }
                }
            };
        }
        /// <summary>
        /// 判断是否含有重复会员卡
        /// </summary>
        /// <param name="vipData"></param>
        /// <returns></returns>
        private bool HasVipCardCode(IHashObject vipData)
        {
            // Matches on vipcardid only, so a card with an empty id matches any row whose id is
            // also empty.
            var gData = Form.Grid.SaveData();
            if (gData == null || gData.Count <= 0)
            {
                return false;
            }
            if (!(gData.Count > 0))
            {
                return false;
            }
            for (int i = 0; i < gData.Count; i++)
            {
                var item = gData[i] as HashObject;
                if (vipData.GetValue<string>("vipcardid", "").Equals(item.GetValue<string>("vipcardid", "")))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        //获取储值充值单单据编号
        private void GetBillCode()
        {
            // Builds the code request from the bill type, employee and department names, bill date
            // and branch. Without branch support the branch is fixed to "00001".
            var bill = new HashObject();
            bill["billtype"] = Form.BillType.Value;
            bill["efullname"] = Form.Employee.Text;
            bill["dfullname"] = Form.Department.Text;
            bill["billdate"] = Form.BillDate.Text;
            bill["stypeid"] = Form.Subsite.Value;
            if (!SysData.IfSType)
                bill["stypeid"] = "00001";
            // With the alert setting off, a new code is always fetched. Otherwise one is fetched
            // only when the form has no code yet. The service answers through a callback, and only
            // a non-empty billcode replaces the form's code.
            if (!UserConfig.alertbillcodechange)
            {
                Service.GetNewBillCode(bill, result =>
                {
                    if (!string.IsNullOrEmpty(result.GetValue<string>("billcode")))
                    {
                        bill["billcode"] = result["billcode"];
                        Form.BillCode.Value = result["billcode"];
                    }
                });
            }
            else if (UserConfig.alertbillcodechange && Form.BillCode.Value == null || Form.BillCode.Value == "")
            {
                Service.GetNewBillCode(bill, result =>
                {
                    if (!string.IsNullOrEmpty(result.GetValue<string>("billcode")))
                    {
                        bill["billcode"] = result["billcode"];
                        Form.BillCode.Value = result["billcode"];
                    }
                });
            }
        }
        private bool IsNewBill()
        {
            // A null id or "-1" marks the bill as new; a null id is checked first, so ToString is
            // never called on it.
            return Form.BillNumberId.Value == null || Form.BillNumberId.Value.ToString().Equals("-1");
        }

        #region 发送消息
        public void doSendMessage(object sender, EventArgs e)
        {
            // Hands the form's current data and its title to the send-bill page, which is shown
            // modally.
            var billctrl = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Test.SendBillAction), Form.SaveData(true, true), Form.Title);
            billctrl.ExecuteModal();
        }
        #endregion
        #region 往来科目定义
        /// <summary>
        /// 根据点击字段向服务端查询帮助语句并进行帮助的查询条件组合
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        protected override XWSelectorColumn[] GetXWSelector(Galbenia.Windows.Controls.DataGrid grid)
        {
            // Returns an empty array for any grid passed in.
            return new XWSelectorColumn[]{

            };
        }
        /// <summary>
        /// Looks up the default payable account for bill type 312 and shows it in
        /// Atypeid1CanSelect. This happens only when the accounting-system switch is on and
        /// BillNumberId is not positive. The branch sent is the form's branch only when the product
        /// name is "A8"; otherwise it is the fixed "00001".
        /// </summary>
        public void BillatypeProcess(bool isinit)
        {
            if (SysData.isuseacsystem)

            {
                IHashObject arg = new HashObject();
                if (AppUtilsClient.produceName == "A8")
                    arg["stypeid"] = Form.Subsite.Value;
                else
                    arg["stypeid"] = "00001";


                // An empty branch clears the selector and stops before the service call.
                if (string.IsNullOrEmpty(arg.GetValue<string>("stypeid")))
                {
                    Form.Atypeid1CanSelect.Value = "";
                    Form.Atypeid1CanSelect.Text = "";
                    return;
                }
                // An empty id counts as -1, and any positive id means a saved bill whose account
                // is left as it is.
                var ismod = Convert.ToInt32(string.IsNullOrEmpty(Form.BillNumberId.Value.ToString()) ? "-1" : Form.BillNumberId.Value.ToString());
                if (ismod > 0) { return; };
                arg["billtypeid"] = 312;   //单据类型编码

                var result = Service.GetAtypeId1(arg);
                // When nothing is found, the selector is cleared first, and the message steps that
                // follow are skipped when aloneusebsys is set.
                if (result == null || result["atypeid1"].ToString() == "")
                {
                    Form.Atypeid1CanSelect.Text = "";
                    Form.Atypeid1CanSelect.Value = null;
                    if (SysData.aloneusebsys)
                        return;
                    // With isinit false, the V3 check comes first, then returnvalue 0 and 1 pick
                    // their own messages, and any other code gets the last message. With isinit
                    // true, no message is shown.
                    if (arg["stypeid"].ToString() == "")
                    {
                        Form.Atypeid1CanSelect.Value = "";
                        Form.Atypeid1CanSelect.Text = "";
                    }
                    else if (ServerContext["isv3atype"].ToString() == "V3" && !isinit)
                    {
                        Galbenia.Windows.Common.MessageBox.Show("该单据没有选择往来科目！");
                    }
                    else if (!isinit && result != null && (int)result["returnvalue"] == 0)
                        Galbenia.Windows.Common.MessageBox.Show("该职员所在分支机构没有选择往来科目！");
                    else if (!isinit && result != null && (int)result["returnvalue"] == 1)
                        Galbenia.Windows.Common.MessageBox.Show("该职员所在分支机构的记账单位没有选择往来科目！");
                    else if (!isinit)
                        Galbenia.Windows.Common.MessageBox.Show("该职员所在分支机构没有选择记账单位！");
                }
                else if (!isinit || IsNewBill())
                {
                    // A found account is written on any later call, but on the initial call only
                    // for a new bill.
                    Form.Atypeid1CanSelect.Value = result["atypeid1"];
                    Form.Atypeid1CanSelect.Text = result["atypeid1name"].ToString();
                }
            }
        }
        #endregion
    }

}
