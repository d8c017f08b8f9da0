/*
 * Drives the accounting voucher entry page. Initialize shows, hides, enables or disables header
 * controls, buttons and the detail grid according to page parameters, permission flags in Limit
 * and data in ServerContext. It wires the grid's account selectors back to this page and
 * recalculates totals after each data bind. The grid's begin-edit handler combines several row
 * rules to decide, column by column, whether a cell may be edited. The summary handler keeps the
 * rounded debit and credit totals, their difference, and the uppercase amount that is shown only
 * when they balance. The goods-service members throw NotSupportedException, while the account
 * members forward to Service.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Vch;
using CarpaClient.Vch.Extensions;
using CarpaServer.AC.Proxy;
using Carpa.Collections;
using CommonAttribute;
using Galbenia.Windows;
using Carpa.Silverlight;
using CarpaServer.Common.Proxy;

namespace CarpaClient.AC
{
    [ExtendMap]
    public partial class VoucherBillAction : PageAction<VoucherBillForm,VoucherBillServiceProxy>,IGoodsService,IVoucherService
    {
        /// <summary>
        /// 借方合计
        /// </summary>
        private decimal _lendTotal;

        /// <summary>
        /// 贷方合计
        /// </summary>
        private decimal _loanTotal;

        /// <summary>
        /// 保存数据
        /// </summary>
        public event EventHandler DoSave;

        /// <summary>
        /// 加载参数
        /// </summary>
        protected IHashObject GetConfig
        {
            // The `as` cast yields null when "config" is missing or is not an IHashObject.
            get {
                return ServerContext["config"] as IHashObject;
            }
        }

        /// <summary>
        /// 借方合计
        /// </summary>
        protected decimal LendTotal
        {
            get {
                // The value goes through GetDecimalDigits with 2 digits both when it is stored and
                // when it is read, so totals compared elsewhere always use two-digit values.
                return GetDecimalDigits(_lendTotal, 2);
            }
            set {
                _lendTotal = GetDecimalDigits(value,2);
            }
        }
        /// <summary>
        /// 贷方合计
        /// </summary>
        protected decimal LoanTotal
        {
            get {
                // Rounded the same way as LendTotal, so the two totals can be compared directly
                // for balance.
                return GetDecimalDigits(_loanTotal, 2);
            }
            set {
                _loanTotal = GetDecimalDigits(value, 2);
            }
        }

        /// <summary>
        /// 当前行数据项
        /// </summary>
        private Dictionary<int, string> CurrMoneyField { get; set; }


        /// <summary>
        /// 货位根据商品类型进行获取
        /// </summary>
        /// <param name="typeid"></param>
        public IHashObject GetStockName(string typeid)
        {
            // Always returns null, so the voucher page supplies no stock location.
            return null;
        }
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            // Initialize's order matters: _refreshUI sets the base enabled state,
            // initButtonVisible and the queryauditatype check hide more buttons, and
            // SetAssistItemLimit runs last so its disabling overrides them.
            base.Initialize();
            //设置科目选择器的参数
            accountLimitFlag = false;
            Form.Subsite.IsVisible = SysData.IfSType;
            ControlAdustmentWidth();
            // The form is editable only when showsourcebill is 0 or absent; buttons are shown
            // unless isquerymodify is -1. For example, showsourcebill=1 opens a read-only voucher.
            _refreshUI(PageParams.GetValue<int>("showsourcebill",0) == 0, !(PageParams.GetValue<int>("isquerymodify",0) == -1));
            SetTitle();
            // Totals start at zero until the grid summary event reports real sums.
            LendTotal = 0;
            LoanTotal = 0;
            // Keeps the bill's original subsite id and name from ServerContext; a missing "bill"
            // entry would throw here.
            Form.OldStypeid.Value = (ServerContext["bill"] as IHashObject).GetValue<string>("stypeid", "");
            Form.OldSfullname.Value = (ServerContext["bill"] as IHashObject).GetValue<string>("sfullname", "");
            Form.Source.IsVisible = PageParams.GetValue<int>("showsourcebill", 0) == 1;
            // For a red-word reversal, the passed comment replaces the form comment.
            if (PageParams.ContainsKey("doredword") && PageParams.GetValue<int>("doredword") == 1)
            {
                Form.FComment.Value = PageParams.GetValue<string>("comment");
            }
            InitGrid();
            btnEnable();
            Form.last.Value = ServerContext["last"];
            Form.next.Value = ServerContext["next"];
            
            // Subsite's selector gets BT1210 as its bill type, while the form's own BillType value
            // is set to 210.
            InitSelectors(new XWSelectorEdit[] { Form.Subsite }, BillType.BT1210);

            Form.BillType.Value = 210;

            //单据打印控制
            BillPrintLimitUtils.SetBillPrintLimit(new GoodsBillUI(Form));

            //计算打印数量并创建文本控件
            this.Form.Loaded += delegate {

                // Convert.ToInt32 of a null value gives 0, so no print-count control is created
                // when PrintCount is empty.
                int printcount = Convert.ToInt32(this.Form.PrintCount.Value);
                if (printcount > 0)
                    ClientBillUtils.CreatePrintCountControl(this.Form, printcount);

                //创建浮动框
                this.CreateVoucherFloatingControl();

                //数据绑定完成事件
                ((DataGrid)Form.Grid).AfterDataBind += delegate(object sender1, EventArgs e1)
                {
                    // BeginInvoke defers the selector handling and the totals until the data-bind
                    // pass has finished on the UI thread.
                    Form.Dispatcher.BeginInvoke(() =>
                    {
                        //处理科目选择器
                        SetGridValue(sender1);
                        SetSumOfGrid();

                    });
                };
            };
            initButtonVisible();

            //如果是从现金用款单据生成过来，就需要设置明细账不能编辑
            if (PageParams.ContainsKey("queryauditatype") && PageParams.GetValue<string>("queryauditatype", "0").Equals("1"))
            {
                // Vouchers generated from a cash-use request cannot page to neighbouring vouchers.
                Form.Left.IsVisible = false;
                Form.Right.IsVisible = false;
            }
            // A BillNumberId of "-1" means the form has no saved id yet, so the billid page
            // parameter (default "-1") is checked instead.
            assistitemLimitFlag = Service.CheckAssistItemLimit(Form.BillNumberId.Value.ToString() == "-1" ? 
                PageParams.GetValue<string>("billid","-1"): Form.BillNumberId.Value.ToString());

            SetAssistItemLimit();
        }
        /// <summary>
        /// 根据不同类型设置备品信息
        /// </summary>
        /// <param name="typeid"></param>
        /// <returns></returns>
        public IHashObject GetDefaultCargo(string typeid)
        {
            // Always returns null; the voucher page has no default cargo.
            return null;
        }
        /// <summary>
        /// 如果为权限控制,则效仿工管账界面一样，表头及明细账不可编辑
        /// </summary>
        private void SetAssistItemLimit() {
            // Only when the assist-item limit applies are the header fields disabled and the grid
            // locked. BatchEnabled also forces BillDate read-only when the date permission is
            // missing.
            if(assistitemLimitFlag){
                BatchEnabled(new IControl[] { this.Form.BillDate, this.Form.VGId,
                        this.Form.FlowNo, this.Form.Subsite, this.Form.AttachfileCount,
                        this.Form.FComment}, false);
                //明细账
                this.Form.Grid.IsReadOnly = true;
                
                // The delete column follows the grid's read-only state, so locked rows cannot be
                // removed.
                this.Form.Grid.FindColumn("deletecolumn").IsVisible = !this.Form.Grid.IsReadOnly;
                this.Form.Grid.FindColumn("deletecolumn").DesignVisible = !this.Form.Grid.IsReadOnly;
            }
        }
        /// <summary>
        /// 设置按钮状态
        /// </summary>
        private void initButtonVisible()
        {
            // The "1" flag marks opening as a temporary voucher selector; most actions are hidden
            // and only CashMoney is shown.
            if (PageParams.ContainsKey("istevoucherselector") && PageParams.GetValue<string>("istevoucherselector").Equals("1"))
            {
                //计入临时凭证列表需要的属性
                Form.btnDelete.IsVisible = false;
                Form.btnPrint.IsVisible = false;
                Form.BillAssistant.IsVisible = false;
                Form.Modify.IsVisible = false;
                Form.RefrenceTemp.IsVisible = false;
                Form.InvokerTemp.IsVisible = false;
                Form.Find.IsVisible = false;
                Form.Left.IsVisible = false;
                Form.Right.IsVisible = false;
                Form.BillAdd.IsVisible = false;
                Form.VaildataSave.IsVisible = false;
                Form.SaveToAdd.IsVisible = false;
                Form.CashMoney.IsVisible = true;
            }
        }

        /// <summary>
        /// 为控制　单据右上角按钮的显示与否
        /// </summary>
        private void btnEnable()
        {
            // Each action button is enabled by its own permission flag, independent of the
            // visibility set in _refreshUI.
            Form.btnDelete.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_DELETE;
            Form.btnAudited.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_CHECK;
            Form.btnReAduited.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_ANTICHECK;
            Form.btnCheck.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_RECHECK;
            Form.btnReCheck.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_ANTIRECHECK;
            Form.btnWriteOff.IsEnabled = Limit.LIIMIT_VOUCH_SEARCH_WRITEOFF;
            Form.btnPostAccount.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_AUDIT;
            Form.btnRePostAccount.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_ANTIAUDIT;
            Form.btnCanceled.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_INVALID;
            Form.btnReCanceled.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_ANTIINVALID;
            Form.btnMarkError.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_MARKERROR;
            Form.Source.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_SOURCEBILL;

        }

        /// <summary>
        /// 明细账的科目选择
        /// </summary>
        private void InitGrid()
        {
            // Both columns must be XWSelectorColumn with an AcAccountSelector. Otherwise the `as`
            // gives null and Caption throws, or the cast throws.
            var codeFromselector = this.Form.Grid.FindColumn("usercode") as XWSelectorColumn;
            codeFromselector.Caption = "科目编号";
            var nameFromselector = this.Form.Grid.FindColumn("fullname") as XWSelectorColumn;
            nameFromselector.Caption = "科目名称";

            var selectors =  new XWSelectorColumn[] { codeFromselector, nameFromselector };
            foreach (var selectorColumn in selectors)
            {
                // Each account selector gets the grid, TakeRowData as its row callback and this
                // page as its service, so its lookups reach GetAccountIdentity and QueryBaseInfo
                // below.
                var selector = (AcAccountSelector)selectorColumn.Selector;
                selector.Grid = Form.Grid;
                selector.RowDataSelectorEvent = TakeRowData;
                selector.Service = this;
            }
        }

        protected void InitSelectors(XWSelectorEdit[] selectors,BillType billtype)
        {
            foreach (var item in selectors)
            {
                // Null entries are skipped; every other selector must be a BaseTypeSelector or the
                // cast throws.
                if (item != null)
                {
                    ((BaseTypeSelector)item.Selector).BillType = Convert.ToInt32(billtype);
                    if (item.Selector is STypeSelector)
                    {
                        ((STypeSelector)item.Selector).Pack = new GoodsBillUI(Form, this);
                    }
                }
            }
        }
        /// <summary>
        /// 获取摘要
        /// </summary>
        /// <param name="items"></param>
        public void TakeRowData(IHashObject items)
        {
            // Copies the selected row's explain into the items being filled in, so a newly chosen
            // account keeps the row's summary text. An empty row leaves items unchanged.
            int row = ((DataGrid)Form.Grid).SelectedRowIndex;
            IHashObject dt = ((DataGrid)Form.Grid).FindRowData(row) ?? new HashObject();
            if (dt.Count > 0)
            {
                items["explain"] = dt.GetValue<string>("explain", "");
            }
        }

        /// <summary>
        /// 调整表单控件长度
        /// </summary>
        private void ControlAdustmentWidth()
        {
            System.Windows.Controls.Control[] controls = new System.Windows.Controls.Control[] { Form.Subsite, Form.BillDate, Form.VGId, Form.FlowNo, Form.AttachfileCount };
            // Gives the five header inputs a common width of 148.
            this.SetControlWidth(controls, 148);
        }
        /// <summary>
        /// 设置表单状态
        /// </summary>
        /// <param name="enabled"></param>
        private void _refreshUI(bool enabled,bool isshow)
        {
            VoucherBillForm f = this.Form;
            IControl[] ctrs = new IControl[] {
                f.BillDate,f.VGId,f.FlowNo,f.Subsite,
                f.AttachfileCount,f.FComment,f.VaildataSave,
                f.SaveToAdd,f.MakePriceLevel
            };
            // Header inputs and the save buttons share one enabled flag; the grid is made
            // read-only when that flag is false.
            BatchEnabled(ctrs, enabled);

            f.Grid.IsReadOnly = !enabled;

            f.BillAdd.IsVisible = isshow;
            f.VaildataSave.IsVisible = isshow;
            f.SaveToAdd.IsVisible = isshow;
            f.Find.IsVisible = isshow;
            // A red-word reversal hides Find even when the other buttons are shown.
            if (PageParams.ContainsKey("doredword"))
                f.Find.IsVisible = false;
            f.Modify.IsVisible = isshow;
            f.Grid.FindColumn("deletecolumn").IsVisible = !f.Grid.IsReadOnly;
            f.Grid.FindColumn("deletecolumn").DesignVisible = !f.Grid.IsReadOnly;
            //为查看的时候重新设置工作内容为凭证
            if (!isshow)
            {
                // In view-only mode the title reads as a plain accounting voucher and template
                // invocation is hidden.
                f.Title = "会计凭证";
                f.HeadTitle.Text = "会计凭证";
                f.InvokerTemp.IsVisible = false;
            }
            //权限无法修改进入查看界面无修改按钮
            if (!PageParams.ContainsKey("isquerymodify"))
            {
                // Modify was shown just above when isshow is true; without an isquerymodify
                // parameter it is hidden again.
                f.Modify.IsVisible = false;
            }

            //如果从查询界面进入，还是新增,传入的billid为空
            //如果权限无法新增单据转当前票据
            if (PageParams.ContainsKey("edit") || PageParams.ContainsKey("doredword") || !Limit.LIMIT_VOURCH_BILL)
            {
                // Adding is hidden when editing, when reversing, or when the user lacks the bill
                // permission.
                f.BillAdd.IsVisible = false;
                f.SaveToAdd.IsVisible = false;
            }
            if (PageParams.ContainsKey("doredword"))
            {
                f.Subsite.IsEnabled = false;
            }
            if (PageParams.ContainsKey("vouchertype") && PageParams.GetValue<string>("vouchertype", "").Equals("capital"))
            {
                // Capital vouchers get a wider form of 1005.
                this.Form.Width = 1005;
            }
            showMenuItem(); 
            IsLastOrFirstVoucher(false);
            IsLastOrFirstVoucher(true);
            // When CheckStypeIsStop returns false for the current subsite, the cash-money and
            // template buttons are hidden.
            if (!this.Service.CheckStypeIsStop(this.Form.Subsite.Value.ToString()))
            {
                this.Form.CashMoney.IsVisible = false;
                this.Form.InvokerTemp.IsVisible = false;
                this.Form.RefrenceTemp.IsVisible = false;
            }
        }

        /// <summary>
        /// 批量启用或者禁用控件
        /// </summary>
        /// <param name="controls"></param>
        /// <param name="enabled"></param>
        protected void BatchEnabled(IControl[] controls, bool enabled)
        {
            // NumberEdit controls are toggled with IsEnabled, and other text editors with
            // IsReadOnly. Controls that are not text editors use IsEnabled.
            foreach (var control in controls)
            {
                if (control is ITextEditControl)
                {
                    if (control is NumberEdit)
                        control.IsEnabled = enabled;
                    else
                        (control as ITextEditControl).IsReadOnly = !enabled;
                }
                else
                    control.IsEnabled = enabled;
            }
            //如果取消修改单据日期权限，则该字段设置为只读
            if (!Limit.LIMIT_UPDATE_BILLDATE)
            {
                // Runs after the loop, so without the date permission BillDate stays read-only
                // even when enabled is true.
                this.Form.BillDate.IsReadOnly = true;
            }
        }

        #region 合同节选

        public void doComEnterPress(object sender, EnterPressEventArgs e)
        {
            SelectorEdit editbase = (SelectorEdit)sender;
            string text = editbase.Text;

            // The lookup is skipped when the text is empty or when non-empty text has not been
            // changed since it was set.
            if ((editbase.Text != "" && !editbase.IsTextChanged) || text == "")
            {
                e.Cancel = true;
                return;
            }

            object re = Service.SearchExpOrCom(text, "EXP");
            // Service returns a list whose first element is checked. If it is 0, nothing is filled
            // in. If it is 1, element 1 becomes Value, and element 2 becomes Text and is written
            // into the data field. Other values leave the event uncancelled.
            if (Convert.ToInt32(((IList)re)[0]) == 0)
            {
                e.Cancel = true;
                return;
            }
            if (Convert.ToInt32(((IList)re)[0]) == 1)
            {
                editbase.Value = ((IList)re)[1].ToString();
                editbase.Text = ((IList)re)[2].ToString();

                Form.DataController.SetValue(editbase.DataField, ((IList)re)[2]);
                e.Cancel = true;
                return;
            }
        }

        #endregion

        /// <summary>
        /// set title
        /// </summary>
        private void SetTitle()
        {
            // The report takes the form title, so its name matches any title set in _refreshUI.
            Form.acReport.ReportName = Form.Title;
        }

        /// <summary>
        /// 表单状态明确化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFormChange(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 表单关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFormClose(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing is blocked only when data has changed; the confirm callback then closes with
            // Form.Close(true). An unchanged form closes normally.
            if (_modified)
            {
                e.Cancel = true;
                string msg = string.Format("是否关闭【{0}】？", Form.Title);
                MessageBox.Confirm(msg, close =>
                {
                    if (close)
                    {
                        Form.Close(true);
                    }
                });
            }
        }

        /// <summary>
        ///  表单数据
        /// </summary>
        private IHashObject FormDataSource
        {
            get
            {
                // Null when the form's DataSource is not an IHashObject.
                return Form.DataSource as IHashObject;
            }
        }

        /// <summary>
        /// 单据数据发送变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoBillDataChange(object sender, EventArgs e)
        {
            // Each header change marks the form modified and sends the current date, vgid and
            // stypeid. The async reply updates FlowNo only when it contains "flowno".
            _modified = true;
            IHashObject data = Form.SaveData();
            Service.ChangeBillData(Convert.ToDateTime(data["billdate"]), data.GetValue<int>("vgid"),
                data.GetValue<string>("stypeid"),
                re =>
                {
                    //业务类型变更需要刷新流水号，状态为预处理，目前只能将业务类型     
                    if (re.ContainsKey("flowno"))
                        Form.FlowNo.Value = re["flowno"];
                });
        }

        /// <summary>
        /// 科目代码变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doUserCodeChange(object sender, EventArgs e)
        {
            //用户选择科目等于银行的时候，结算信息才可以修改，否则记录存储的时候会出问题，不能更新到后台
            IHashObject model = Form.Grid.SelectedRowData;
            if (model != null && model.Count > 0)
            {
                // A row counts as a bank row only when isbank exists and is non-zero. Otherwise
                // balance type, number and time are blanked and written back to the grid row. For
                // example, isbank=0 or null clears them.
                if (!(model.ContainsKey("isbank") && (model.GetValue<int?>("isbank", 0) ?? 0) != 0))
                {
                    model["balancetype"] = "";
                    model["balancenum"] = "";
                    model["balancetime"] = "";
                    Form.Grid.ModifySelectedRowData(model);
                }
            }
        }

        /// <summary>
        /// 表格内单元格进入编辑状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // Cancels editing when any of the rules in isErrorRow holds. Otherwise it inherits
            // values into the row and calls doChanges.
            string dataField = e.Column.DataField;
            DataGrid grid = (DataGrid)sender;
            IHashObject data = (HashObject)e.RowData ?? new HashObject();
            int rowIndex = e.RowIndex;
            bool isUnSave = !AssistIsEdit(sender, e);
            bool isBlackRow = data.GetValue<int>("mcid", 0) == 0;
            // Blocks editing in these cases: debit or credit edits that LendChangeLoan rejects;
            // listed columns on a row without typeid; the assist column when IsAssist blocks it;
            // balance fields on non-bank rows or without a balance type; moneytype on a row with
            // non-zero mcid; a system balanceprice; and qty when adjustaccounts is false.
            bool isErrorRow = LendChangeLoan(sender, e) || ( OtherColumns(dataField) && ContainsValue(data) ) ||
                AssistIsEdit(sender, e) || IsBalanceType(sender, e) || IsBalanceNum(sender, e) ||
                ( e.Column.DataField == "moneytype" && data.GetValue<int>("mcid", 0) != 0 ) || BalancepriceIsEdit(dataField, data) || (e.Column.DataField == "qty" && !Service.adjustaccounts(data));
            
            if (isErrorRow)
            {
                e.Cancel = true;
                return;
            }
            InheritRowValue(sender, e);
            doChanges();

        }

        private bool BalancepriceIsEdit(string dataField, IHashObject data)
        {
            // Returns true, which blocks editing, only for the balanceprice column when sysrow is
            // 1 or absent (default 1). For example, sysrow=0 leaves it editable.
            if(dataField !="balanceprice")return false;
            if(data.GetValue<int>("sysrow",1) != 1)return false;
            return true;
        }

        /// <summary>
        /// 行是否是银行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool IsBalanceType(object sender, DataGridCellBeginEditEventArgs e)
        {
            // Applies only to the three balance columns; other columns are never blocked here.
            if (e.Column.DataField != "balancetype" && e.Column.DataField != "balancetime" &&
                e.Column.DataField != "balancenum")
                return false;
            // Reads the grid's selected row, not e.RowIndex, so it assumes the edited cell is in
            // the selected row.
            int rowIndex = ((DataGrid)Form.Grid).SelectedRowIndex;
            IHashObject data = GetRowData(rowIndex);
            // Checked before data is used: an empty or null row returns true first, so the isbank
            // lookup never reaches a null row.
            if (!RowCountIsOne())
                return true;
            //如果选择是银行科目，则可编辑
            if (!data.ContainsKey("isbank"))
                return true;
            if ((data.GetValue<int?>("isbank", 0) ?? 0) == 0)
                return true;
            return false;
        }

        private bool RowCountIsOne()
        {
            // True when the selected row has at least one field; a missing row is treated as
            // empty.
            int rowIndex = ((DataGrid)Form.Grid).SelectedRowIndex;
            IHashObject data = GetRowData(rowIndex)??new HashObject();
            return data.Count > 0;
        }

        /// <summary>
        /// 行是否为银行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool IsBalanceNum(object sender, DataGridCellBeginEditEventArgs e)
        {
            // balancetime is also checked in IsBalanceType, so it needs both a bank row and a
            // balance type other than "0".
            if (e.Column.DataField != "balancenum" && e.Column.DataField != "balancetime")
                return false;
            int rowIndex = ((DataGrid)Form.Grid).SelectedRowIndex;
            IHashObject data = GetRowData(rowIndex);
            if (!RowCountIsOne())
                return true;
            //结算类型为“空”则可编辑
            if (!data.ContainsKey("balancetype"))
                return true;
            // A null balancetype is treated as "0", so it blocks the same as an explicit "0".
            if ((data.GetValue<string>("balancetype") ?? "0") == "0")
                return true;
            return false;
        }

        /// <summary>
        /// 行是否有辅助项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool AssistIsEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // Returns true, which blocks editing, only for the assist column when IsAssist says
            // the row has no usable assist items.
            if (e.Column.DataField != "assist")
                return false;
            return IsAssist();
        }

        private bool IsAssist()
        {
            int rowIndex = ((DataGrid)Form.Grid).SelectedRowIndex;
            IHashObject data = GetRowData(rowIndex);
            if (!RowCountIsOne())
                return true;
            bool hasAssist = false;
            // Assist items count only when facnt is non-zero. For example, facnt=2 with a one-item
            // asslist gives hasAssist=true and editing is allowed.
            if (data.GetValue<int>("facnt",0) != 0)
            {
                IList asslist = data.GetValue<IList>("asslist")??new ArrayList();
                hasAssist = asslist.Count > 0;
            }
            // Without assist items, editing is blocked unless adjustaccounts allows it for this
            // row.
            if (!hasAssist && !Service.adjustaccounts(data))
                return true;
            // Checks asslist again without regard to facnt: an empty list is blocked under the
            // same adjustaccounts condition.
            IList asslist2 = data.GetValue<IList>("asslist") ?? new ArrayList();
            if (asslist2.Count <= 0 && !Service.adjustaccounts(data))
                return true;
            return false;
        }

        /// <summary>
        /// 其他控制
        /// </summary>
        /// <param name="datafield"></param>
        /// <returns></returns>
        private bool OtherColumns(string datafield)
        {
            string[] columns = new string[] { "comment", "loanprice", "lendprice", "balanceprice", "assist", "balancetype", "balancenum","moneytype" };
            // These columns are blocked by DoCellBeginEdit when the row has no typeid.
            return Array.IndexOf<string>(columns, datafield) < 0 ? false : true;
        }

        /// <summary>
        /// 明细账行为新增行的时候，科目控制不允许修改
        /// </summary>
        /// <returns></returns>
        private bool canSelectAccount()
        {
            int rowIndex = ((DataGrid)Form.Grid).SelectedRowIndex;
            // Looks at row 0 first: if its explain is empty the result is true regardless of the
            // selected row.
            IHashObject currentData = GetRowData(0)??new HashObject();
            if (currentData.GetValue<string>("explain", "") == "")
                return true;
            // With a non-empty first explain, the result is false when SysData.Acsummary is off.
            // Otherwise it is true only if the selected row's explain is empty.
            if (!SysData.Acsummary)
                return false;
            IHashObject data = GetRowData(rowIndex) ?? new HashObject();
            if (data.GetValue<string>("explain", "") == "")
                return true;
            return false;
        }

        private bool LendChangeLoan(object sender, DataGridCellBeginEditEventArgs e)
        {
            IHashObject data = e.RowData as IHashObject;
            if (e.Column.DataField != "lendprice" && e.Column.DataField != "loanprice")
                return false;
            //新增行借方贷方均不可编辑
            if (ContainsValue(data))
                return true;
            // Only one side of a line may carry an amount. For example, lendprice=100 blocks
            // editing loanprice until lendprice is cleared to 0.
            decimal lendprice = data.GetValue<decimal>("lendprice", 0),
                loanprice = data.GetValue<decimal>("loanprice", 0);
            //两边的金额只允许输入一个
            if ((!lendprice.Equals(0) && e.Column.DataField.Equals("loanprice")) ||
                (!loanprice.Equals(0) && e.Column.DataField.Equals("lendprice")))
                return true;
            return false;
        }

        /// <summary>
        /// 明细账行
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool ContainsValue(IHashObject data)
        {
            // True when the row is null or has no typeid, meaning no account has been chosen for
            // it yet.
            return data == null || !data.ContainsKey("typeid");
        }

        /// <summary>
        /// 计算合计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoGridSummaryChanged(object sender, EventArgs e)
        {
            // A null column summary counts as 0. The setters round both totals to two digits
            // before they are shown and compared.
            LendTotal = ((DataGrid)sender).FindColumn("lendprice").SummaryValue ?? 0;
            LoanTotal = ((DataGrid)sender).FindColumn("loanprice").SummaryValue ?? 0;
            Form.FindControl<TextLabel>("lendtotal").Text = LendTotal.ToString("0.00");
            Form.FindControl<TextLabel>("loantotal").Text = LoanTotal.ToString("0.00");
            //显示大写金额，凭证表在借贷平衡时进行显示
            Form.FindControl<TextLabel>("totalUpper").Text = LendTotal.Equals(LoanTotal) ? MoneyConvertToUpper.ConvertUppercase(System.Math.Abs(LendTotal)) : "";
            //差额，显示折绝对值
            Form.FindControl<TextLabel>("total").Text = string.Format("{0:0.00}", Math.Abs(LendTotal - LoanTotal));
        }

        #region 实现账户接口
        /// <summary>
        /// The account selectors of the voucher grid ask the page for an account's accounting items.
        /// </summary>
        public IHashObject GetAccountIdentity(IHashObject data)
        {
            // Forwards to Service so account selectors fetch the account's accounting items
            // through this page.
            return Service.GetAccountIdentity(data);
        }

        public IHashObject QueryBaseInfo(HashObject param)
        {
            // Forwards to Service so selector base-info lookups share the page's proxy.
            return Service.QueryBaseInfo(param);
        }

        /// <summary>
        /// Service must be a WebServiceProxy here, or the cast throws.
        /// </summary>
        public void ShowWaiting(System.Windows.UIElement waitingParentElement, string waitingText)
        {
            ((WebServiceProxy)this.Service).ShowWaiting(waitingParentElement, waitingText);
        }
        #endregion

        #region 商品接口（不支持）
        /// <summary>
        /// Goods operations are not used on the voucher page and throw if called.
        /// </summary>
        void IGoodsService.Save(IHashObject bill, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // Every IGoodsService goods member below throws NotSupportedException, so a selector
            // that calls one fails immediately rather than doing nothing.
            throw new NotSupportedException();
        }

        void IGoodsService.BillAuditing(bool ifConfirm, int billIndexType, int billNumberId, WebServiceSucceedEventHandler onSuccess)
        {
            throw new NotSupportedException();
        }

        void IGoodsService.GetNewBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            throw new NotSupportedException();
        }

        IHashObject IGoodsService.BillQueryBaseInfo(string dbtype, string queryCode)
        {
            throw new NotSupportedException();
        }

        IHashObject IGoodsService.GetBtypePrintInfo(string btypeId, string stypeId)
        {
            throw new NotSupportedException();
        }

        IHashObject IGoodsService.GridQueryInfo(HashObject param)
        {
            throw new NotSupportedException();
        }

        IHashObject IGoodsService.QueryPtypeEntryCode(HashObject param)
        {
            throw new NotSupportedException();
        }

        void IGoodsService.QueryPtypeEntryCodeAndPtypeExt(HashObject info, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            throw new NotSupportedException();
        }

        void IGoodsService.QueryPtypeBaseInfoByAllData(HashObject info, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            throw new NotSupportedException();
        }

        IList IGoodsService.GetCustomerCode(string btypeid, IList details)
        {
            throw new NotSupportedException();
        }

        IHashObject IGoodsService.GetStockPrintInfo(IHashObject stockIn)
        {
            throw new NotSupportedException();
        }

        void IGoodsService.ChangeBillDateGetNewBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            throw new NotSupportedException();
        }

        void IGoodsService.ChangeEtypeKtypeGetNewBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            throw new NotSupportedException();
        }

        void IGoodsService.QueryPtypeVipDiscountPrice(IList bill, string vipCountType, decimal CardTypeDiscount, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            throw new NotSupportedException();
        }

        void IGoodsService.QueryRITypeVipDiscountPrice(IList bill, IHashObject VipInfo, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            throw new NotSupportedException();
        }

        void IGoodsService.LoadOldBill(string billnumberId, int billtype, string ktypeid, string idStr, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
