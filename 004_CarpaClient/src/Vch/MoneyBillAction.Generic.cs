using System;
using System.Collections;
using System.Linq;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.AC;
using CarpaClient.Plug;
using CarpaClient.Vch.Extensions;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using SelneFen.Utils;
using SelneFen.Vch;
using Button = Galbenia.Windows.Controls.Button;

namespace CarpaClient.Vch
{
    /// <summary>
    /// The base of the money bills (gather, pay, expense, capital transfer, fixed-asset bills, ...)
    /// that menus open (LIMIT_SALE_VCHTYPE, LIMIT_PAY_VCHTYPE, LIMIT_EXPENSE, ...): the twin of
    /// GoodsBillAction over a money bill's form and service (MoneyBillExtension's
    /// MoneyBillAction&lt;TForm, TService&gt;), with the steps its bill kinds override. The rows hold
    /// an amount in the bill's currency (ntotal, 原币) and in the base currency (total, 本位币); the
    /// handlers the forms wire do what the goods bill's handler of the same name does, over these
    /// rows and the money bill's service (MoneyBillServiceProxy).
    /// </summary>
    public abstract partial class MoneyBillAction<TForm, TService> : BillBaseAction<TForm, TService>
        where TForm : Form
        where TService : MoneyBillServiceProxy
    {
        private GoodsBillUI pack;

        protected MoneyBillAction()
        {
        }

        protected MoneyBillAction(TForm form)
            : base(form)
        {
        }

        /// <summary>
        /// The bill's controls, built once as GoodsBillAction builds its own: the audit flag comes
        /// from the page's "billstate".
        /// </summary>
        public override GoodsBillUI Pack
        {
            get
            {
                if (pack != null)
                {
                    return pack;
                }
                pack = new GoodsBillUI(Form)
                {
                    _auditFlag = ServerContext["billstate"] != null && (BillState)ServerContext["billstate"] == BillState.已复核
                };
                pack.AuditValue = pack._auditFlag ? 1 : 0;
                return pack;
            }
        }

        /// <summary>
        /// Set when a row of the grid was loaded from an order (MoneyBillExtension,
        /// SetControlAvailabilityWhenLoadedOrderBill): the header that identifies the order is locked.
        /// </summary>
        public bool FromOrderBill { get; set; }

        #region 表体列

        /// <summary>A column of the money bill's grid, named by the field its rows hold.</summary>
        public sealed class BillColumn
        {
            public readonly string name;

            public BillColumn(string name)
            {
                this.name = name;
            }
        }

        /// <summary>本位币金额</summary>
        protected static readonly BillColumn TotalClumn = new BillColumn("total");
        /// <summary>原币金额</summary>
        protected static readonly BillColumn NtotalColumn = new BillColumn("ntotal");
        /// <summary>税率</summary>
        protected static readonly BillColumn TaxColumn = new BillColumn("tax");
        /// <summary>本位币税额</summary>
        protected static readonly BillColumn TaxmoneyColumn = new BillColumn("taxmoney");
        /// <summary>原币税额</summary>
        protected static readonly BillColumn NtaxmoneyColumn = new BillColumn("ntaxmoney");
        /// <summary>本位币价税合计</summary>
        protected static readonly BillColumn TaxtotalColumn = new BillColumn("taxtotal");
        /// <summary>原币价税合计</summary>
        protected static readonly BillColumn NtaxtotalColumn = new BillColumn("ntaxtotal");

        #endregion

        #region 初始化

        /// <summary>表格计算：原币、本位币金额按表头币种的汇率互算</summary>
        public GridCalcRunnerNew GridCalcRunner { get; set; }

        protected ButtonClickRunner ButtonClickRunner { get; set; }

        protected PrintRunner PrintRunner { get; set; }

        protected HotKeyRunner HotKeyRunner { get; set; }

        /// <summary>
        /// 单据初始化(同 GoodsBillAction 的各步)：处理器、自定义字段、表格、打印控制，期初单据的界面，币种，
        /// 单据的账户，再按单据状态刷新界面。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            GridCalcRunner = new GridCalcRunnerNew(Pack);
            ButtonClickRunner = new ButtonClickRunner(Pack);
            PrintRunner = new PrintRunner(Pack);
            HotKeyRunner = new HotKeyRunner(Pack);

            CustomControls();
            InitlizeDataGrid(Pack.Grid);
            BillPrintLimitUtils.SetBillPrintLimit(Pack, GetPrintConfig(PageParams.GetValue<int>("billnumberid", -1)));
            if (Pack.Atypeid1CanSelect != null)
                Pack.Atypeid1CanSelect.IsVisible = SysData.isuseacsystem;
            if (PageParams.GetValue<string>("isini") == "1")
                InitlizeIniBill();
            SetCurrencyIsEnable();
            GetMultAtype(PageParams.GetValue<string>("billnumberid"));
            _refreshUI();
            _doRefresh();
        }

        /// <summary>币种可否选择：按是否启用外币；单据各自再限制</summary>
        public virtual void SetCurrencyIsEnable()
        {
            if (Pack.Currency != null)
                Pack.Currency.IsEnabled = SysData.IsForeignCurrency;
        }

        /// <summary>表格的选取器列(账户、往来单位等)；单据各自给出</summary>
        protected virtual XWSelectorColumn[] GetXWSelector(DataGrid grid)
        {
            if (grid == null) return null;
            return grid.Columns.OfType<XWSelectorColumn>().ToArray();
        }

        /// <summary>报表导出权限；单据各自给出</summary>
        public virtual bool ExportLimit()
        {
            return true;
        }

        /// <summary>报表打印权限；单据各自给出</summary>
        public virtual bool PrintLimit()
        {
            return true;
        }

        /// <summary>按打印、导出权限限制单据的打印按钮和表格导出(同 ReportBasePager)</summary>
        protected void ReportPrintLimit()
        {
            if (ExportLimit() && PrintLimit())
                return;

            PrintAndExportLimit printlimit = new PrintAndExportLimit(Form);
            printlimit.IsExport = ExportLimit();
            printlimit.IsPrint = PrintLimit();

            printlimit.XWPrintAllow();
            printlimit.GridAllowExport();
            printlimit.VisiblePannel();
        }

        #endregion

        #region 单据状态

        /// <summary>
        /// The step after a draft is bound; the bill kinds override it and call this first.
        /// </summary>
        protected override void BindDraftBillComplete(IHashObject billInfo)
        {
        }

        /// <summary>
        /// 载入选中的草稿或已审核单据(同 GoodsBillAction)：取回单据后绑定，再由单据各自补充，刷新界面和账户。
        /// </summary>
        protected override void LoadDraftSelectedData(IHashObject selectedBillInfo)
        {
            Service.LoadDrafAuditBill(selectedBillInfo.GetValue<int>("billnumberid"), result =>
            {
                PreBindDraftBill(result);
                BindDraftBill(result);
                BindDraftBillComplete(result);
                SetCurrencyIsEnable();
                GetMultAtype(selectedBillInfo.GetValue<string>("billnumberid"));
                _refreshUI();
                _doRefresh();
                Modified = false;
            });
        }

        public virtual void _doRefresh()
        {
        }

        /// <summary>Sets the controls' state for the bill's state; each bill kind sets its own.</summary>
        public virtual void _refreshUI()
        {
        }

        /// <summary>
        /// 保存(载入)后的新单据：服务端按保存的单据取一张新单据(保留经手人、分支机构等表头)，绑定后刷新界面。
        /// </summary>
        protected virtual void Reload(IHashObject data)
        {
            Service.Refresh(data, result =>
            {
                Form.DataSource = result;
                Pack.Form.IsEnabled = true;
                if (PageParams.GetValue<string>("isini") == "1" && Pack.Atypeid1CanSelect != null)
                {
                    Pack.Atypeid1CanSelect.Value = result.GetValue<string>("atypeid1");
                    Pack.Atypeid1CanSelect.Text = result.GetValue<string>("atypeid1name");
                }
                FromOrderBill = false;
                Pack.AuditValue = 2;
                FloatingControlImplement.ClearAllPopup(Pack.Form);
                BillPrintLimitUtils.SetBillPrintLimit(Pack, GetPrintConfig(-1));
                SetCurrencyIsEnable();
                _refreshUI();
                _doRefresh();
                Modified = false;
                if (PageParams.GetValue<int>("showsourcebill") == 1)
                    Form.Close(true);
            });
        }

        /// <summary>
        /// 单据的账户(同优惠券单据)：一个账户时显示该账户，多个时记入多账户并显示【多账户】，只读单据不可改。
        /// </summary>
        protected void GetMultAtype(string billnumberid)
        {
            if (Pack.Atype == null) return;
            bool readOnly = Convert.ToString(Pack.hdnGridReadOnly == null ? null : Pack.hdnGridReadOnly.Value) == "1";
            Pack.Atype.IsReadOnly = readOnly;
            if (Pack.TotalInmoney != null)
            {
                Pack.TotalInmoney.IsEnabled = !readOnly;
                Pack.TotalInmoney.IsReadOnly = readOnly;
            }
            int id;
            if (!int.TryParse(billnumberid, out id) || id < 0) return;
            Service.GetMultAtype(billnumberid, data =>
            {
                if (data == null || data.Count == 0) return;
                if (data.Count == 1)
                {
                    IHashObject atype = data[0] as IHashObject;
                    Pack.Atype.Value = atype.GetValue<string>("nid");
                    Pack.Atype.Text = atype.GetValue<string>("afullname");
                    Pack.Atype.Form.DataController.SetValue(Pack.Atype.DisplayField, atype.GetValue<string>("afullname"));
                    Pack.Atype.Value = atype.GetValue<string>("nid");
                    return;
                }
                if (Pack.MultAtype != null)
                    Pack.MultAtype.Value = data;
                Pack.Atype.Form.DataController.SetValue(Pack.Atype.DisplayField, "【多账户】");
                Pack.Atype.Value = -99999;
                Pack.Atype.IsReadOnly = true;
                if (Pack.TotalInmoney != null)
                {
                    Pack.TotalInmoney.IsEnabled = false;
                    Pack.TotalInmoney.IsReadOnly = true;
                }
            });
        }

        /// <summary>
        /// 分支机构改变时带出往来科目(同优惠券单据的 SelectAtypeByStype)：启用会计系统时按分支机构取单据的往来科目，
        /// 取不到时提示并清空。
        /// </summary>
        public void SelectAtypeByStype(string stypeid, BillType billtype, int errorId)
        {
            if (!SysData.isuseacsystem || Pack.Atypeid1CanSelect == null || Pack.Atypeid1CanSelect.DisplayField == null)
                return;
            if (string.IsNullOrEmpty(stypeid))
            {
                Pack.Atypeid1CanSelect.Value = null;
                Pack.Atypeid1CanSelect.Text = null;
                return;
            }
            string message = string.Empty;
            if ("V3" == AppUtilsClient.produceName)
                message = "该单据没有选择往来科目！";
            else if (errorId == 0)
                message = "分支机构没有设置往来科目！";
            else if (errorId == 1)
                message = "该职员所在分支机构的记账单位没有选择往来科目！";
            IHashObject data = new HashObject();
            data["stypeid"] = stypeid;
            data["billtypeid"] = (int)billtype;
            IHashObject billInfo = Service.GetAtypeId1(data);
            if (billInfo == null || string.IsNullOrEmpty(billInfo.GetValue<string>("atypeid1")) || billInfo["atypeid1name"] == null)
            {
                if (!SysData.aloneusebsys)
                    MessageBox.Show(message);
                Pack.Atypeid1CanSelect.Value = null;
                Pack.Atypeid1CanSelect.Text = null;
                return;
            }
            Pack.Atypeid1CanSelect.Value = billInfo["atypeid1"].ToString();
            Pack.Atypeid1CanSelect.Text = billInfo["atypeid1name"].ToString();
        }

        #endregion

        #region 保存

        /// <summary>The check before a save: the header of the bill.</summary>
        protected virtual bool doSaveCheck(Bill data)
        {
            return CursorControl.CheckHead(data, this.Pack);
        }

        /// <summary>期初单据保存前的检查；单据各自给出</summary>
        protected virtual bool doIniSaveCheck(IHashObject data)
        {
            return true;
        }

        /// <summary>
        /// 保存单据：存草稿(VaildataDraft)或审核过账(VaildataSave)。检查通过后由服务端保存，结果交给 AfterSave。
        /// </summary>
        public virtual void doVaildata(object sender, EventArgs e)
        {
            if (Pack.Grid != null) Pack.Grid.DataSource = Pack.Grid.SaveData();
            IHashObject data_ = Form.SaveData(false, true).Clone(true);
            data_["flag"] = sender == Pack.VaildataSave ? (int)SAVEBILLFLAG.PASS : (int)SAVEBILLFLAG.DRAFT;
            data_["isini"] = PageParams.GetValue<string>("isini", "0");

            Pack.Form.IsEnabled = false;
            Bill bill = new AppBillUtils(Pack).GetBill<Bill>(data_);
            if (!doSaveCheck(bill) || !doIniSaveCheck(data_))
            {
                Pack.Form.IsEnabled = true;
                return;
            }
            if (Pack.Atypeid1CanSelect != null)
            {
                data_["atypeid1"] = Pack.Atypeid1CanSelect.Value;
                data_["atypeid1name"] = Pack.Atypeid1CanSelect.Text;
            }
            Service.ShowWaiting(Pack.Form, "正在保存");
            Service.Save(data_, results => AfterSave(data_, results));
        }

        /// <summary>
        /// 保存的结果(同 SaveRunner)：成功时提示并载入新单据；要求确认提交审核时按回答提交；单据编号重复时重取编号后再存；
        /// 其余提示原样给出。
        /// </summary>
        protected virtual void AfterSave(IHashObject data_, IList results)
        {
            Pack.Form.IsEnabled = true;
            foreach (IHashObject item in results)
            {
                SaveResult result = new SaveResult();
                result.FromHash(item);
                if (result.type == "ok")
                {
                    Pack.BillNumberId.Value = result.billnumberid;
                    string billcode = string.IsNullOrEmpty(data_.GetValue<string>("billcode")) ? "" : "编号为：" + data_.GetValue<string>("billcode") + "的";
                    string message = data_.GetValue<int>("flag") == 0
                        ? billcode + "单据保存成功!   \n" + result.message
                        : string.Format(billcode + "单据审核过账成功！\t\n{0}", result.message);
                    if (UserConfig.AfterSaveNoAlert)
                        Reload(data_);
                    else
                        MessageBox.Show(message, delegate { Reload(data_); });
                }
                else if (result.type == "auditingconfirm")
                {
                    bool confirmResult = UIUtils.Confirm(result.message);
                    Service.BillAuditing(confirmResult, result.billindextype, Convert.ToInt32(result.billnumberid), delegate
                    {
                        MessageBox.Show(confirmResult ? "单据已经提交审核！    \n" : string.Empty, delegate { Reload(data_); });
                    });
                }
                else if (result.type == "recode")
                {
                    Service.GetNewBillCode(data_, r =>
                    {
                        UIUtils.CheckError(string.IsNullOrEmpty(r.GetValue<string>("billcode")), "自动更新单据编号失败！请检查数据再提交！");
                        data_["billcode"] = r["billcode"];
                        Pack.BillCode.Value = r["billcode"];
                        Service.Save(data_, again => AfterSave(data_, again));
                    });
                }
                else
                {
                    UIUtils.CheckAlert(true, result.message);
                }
            }
        }

        #endregion

        #region 表头

        /// <summary>表头字段或表格数据改变：单据已修改</summary>
        public void doDataChange(object sender, EventArgs e)
        {
            doFormChange(sender, e);
        }

        /// <summary>The bill kind's own handling of a change of currency.</summary>
        protected virtual void CurrencyChangeCustom(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 币种改变：汇率取该币种的汇率，各行本位币金额按新汇率重算，再由单据各自处理。
        /// </summary>
        public void CurrencyChange(object sender, EventArgs e)
        {
            IHashObject currency = Pack.Currency == null ? null : Pack.Currency.SelectedItem as IHashObject;
            if (currency != null && Pack.ExchangeRate != null)
                Pack.ExchangeRate.Value = currency.GetValue<decimal>("rate");
            RateVisible();
            RecalcRows();
            doFormChange(sender, e);
            CurrencyChangeCustom(sender, e);
        }

        /// <summary>汇率改变：各行本位币金额按新汇率重算</summary>
        public void RateChange(object sender, EventArgs e)
        {
            if (Pack.ExchangeRate != null && string.IsNullOrWhiteSpace(Pack.ExchangeRate.Text))
                Pack.ExchangeRate.Value = 0;
            RecalcRows();
            doFormChange(sender, e);
        }

        private void RecalcRows()
        {
            if (Pack.Grid == null) return;
            IList rows = Pack.Grid.SaveData();
            for (int i = 0; i < rows.Count; i++)
            {
                IHashObject row = rows[i] as IHashObject;
                if (row == null || string.IsNullOrEmpty(row.GetValue<string>("ntotal"))) continue;
                GridCalcRunner.CalcNTotalSPChange(row);
                Pack.Grid.ModifyRowData(i, row, true);
            }
        }

        /// <summary>
        /// The exchange rate is editable only with foreign currency on and a currency other than
        /// the base one (cid "1"), as GoodsBillAction's RateVisible.
        /// </summary>
        public void RateVisible()
        {
            IHashObject ht = Pack.Currency == null ? null : (IHashObject)Pack.Currency.SelectedItem;
            if (ht != null)
            {
                Pack.ExchangeRate.IsEnabled = (SysData.IsForeignCurrency && ht["cid"].ToString().Trim() != "1");
                Pack.ExchangeRate.IsReadOnly = (!SysData.IsForeignCurrency && ht["cid"].ToString().Trim() != "1");
            }
        }

        /// <summary>分支机构改变：单据编号按新分支机构重取(编号规则含分支机构编号时)</summary>
        public virtual void doStypeChange(object sender, EventArgs e)
        {
            doFormChange(sender, e);
            Service.IfReGetBillCode((int)Pack.BillType, "分支机构编号", ReGetBillCode);
        }

        /// <summary>经手人改变：单据编号按新经手人重取(编号规则含经手人编号时)</summary>
        public virtual void doEtypeChange(object sender, EventArgs e)
        {
            doFormChange(sender, e);
            Service.IfReGetBillCode((int)Pack.BillType, "经手人编号", ReGetBillCode);
        }

        /// <summary>部门改变：单据编号按新部门重取(编号规则含部门编号时)</summary>
        public virtual void OnDtypeChange(object sender, EventArgs e)
        {
            doFormChange(sender, e);
            Service.IfReGetBillCode((int)Pack.BillType, "部门编号", ReGetBillCode);
        }

        /// <summary>往来单位改变：单据已修改</summary>
        public virtual void doBtypeChange(object sender, EventArgs e)
        {
            doFormChange(sender, e);
        }

        private void ReGetBillCode(bool reGet)
        {
            if (!reGet || Pack.NoReFreshBillCode)
            {
                Pack.NoReFreshBillCode = false;
                return;
            }
            Service.ChangeEtypeKtypeGetNewBillCode(Pack.Form.SaveData(true).Clone(), result =>
            {
                if (!string.IsNullOrEmpty(result.GetValue<string>("billcode")))
                    Pack.BillCode.Value = result["billcode"];
            });
        }

        /// <summary>摘要(说明)：录入的文字即显示值</summary>
        public void doExpDataChange(object sender, EventArgs e)
        {
            KeepEditedText(sender as SelectorEdit, "explain");
        }

        /// <summary>附加说明：录入的文字即显示值</summary>
        public void doComDataChange(object sender, EventArgs e)
        {
            KeepEditedText(sender as SelectorEdit, "comment");
        }

        private void KeepEditedText(SelectorEdit editor, string name)
        {
            doFormChange(editor, EventArgs.Empty);
            if (editor == null || editor.Name.ToLower() != name) return;
            HashObject data = Pack.Form.DataSource as HashObject;
            if (data != null)
                data[editor.DisplayField] = editor.Text;
        }

        public void doExpEnterPress(object sender, EnterPressEventArgs e)
        {
            SearchExpOrCom((SelectorEdit)sender, e, "exp");
        }

        public void doComEnterPress(object sender, EnterPressEventArgs e)
        {
            SearchExpOrCom((SelectorEdit)sender, e, "com");
        }

        /// <summary>
        /// The edited text is searched; one match is taken at once, none cancels the key, more
        /// leave it to the selector (as the goods bill).
        /// </summary>
        private void SearchExpOrCom(SelectorEdit editor, EnterPressEventArgs e, string ntype)
        {
            string para = editor.Text;
            if ((para != string.Empty && !editor.IsTextChanged) || para == string.Empty)
            {
                e.Cancel = true;
                return;
            }
            IList list = Service.SearchExpOrCom(para, ntype);
            int count = Convert.ToInt32(list[0]);
            if (count == 0)
            {
                e.Cancel = true;
            }
            else if (count == 1)
            {
                editor.Value = list[1].ToString();
                editor.Text = list[2].ToString();
                Form.DataController.SetValue(editor.DataField, list[2]);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 表头已结算原币金额改变：本位币已结算金额按汇率折算。
        /// </summary>
        public void doNCompleteTotalChange(object sender, EventArgs e)
        {
            ToStandardEdit(Pack.NCompleteTotal, Pack.CompleteTotal);
            doFormChange(sender, e);
        }

        /// <summary>
        /// 表头核销原币金额改变：本位币核销金额按汇率折算。
        /// </summary>
        public void ChangeChargeOffTotal(object sender, EventArgs e)
        {
            ToStandardEdit(Pack.NChargeOffTotal, Pack.ChargeOffTotal);
            doFormChange(sender, e);
        }

        /// <summary>币种或汇率改变后(期初单据)：表头本位币已结算、核销金额按新汇率重算</summary>
        public void SetTotalMoney()
        {
            ToStandardEdit(Pack.NCompleteTotal, Pack.CompleteTotal);
            ToStandardEdit(Pack.NChargeOffTotal, Pack.ChargeOffTotal);
        }

        private void ToStandardEdit(NumberEdit source, NumberEdit target)
        {
            if (source == null || target == null) return;
            target.Value = ToStandardMoney(source.Value == null ? (decimal?)null : Convert.ToDecimal(source.Value));
        }

        /// <summary>原币金额折成本位币(币种 basistype 为0时乘汇率，否则除)，按金额位数取舍</summary>
        private decimal? ToStandardMoney(decimal? money)
        {
            return ConvertMoney(money, true);
        }

        /// <summary>本位币金额折成原币</summary>
        private decimal? ToOriginalMoney(decimal? money)
        {
            return ConvertMoney(money, false);
        }

        private decimal? ConvertMoney(decimal? money, bool toStandard)
        {
            if (money == null) return null;
            IHashObject currency = Pack.Currency == null ? null : Pack.Currency.SelectedItem as IHashObject;
            decimal rate;
            if (currency == null || Pack.ExchangeRate == null || Pack.ExchangeRate.Value == null
                || !decimal.TryParse(Pack.ExchangeRate.Value.ToString(), out rate))
                return money;
            CurrencyRateUse use = new CurrencyRateUse(money, rate, currency.GetValue<int>("basistype", 0));
            return Math.roundTo(toStandard ? use.GetStandardMoney() : use.GetOriginalMoney(), DigitConfig.GetRountDigit(DigitType.Total));
        }

        #endregion

        #region 表格

        /// <summary>新明细行的缺省值：不关联订单(relevancebillid -1)</summary>
        protected virtual void _initDetailData(IHashObject data)
        {
            data["relevancebillid"] = -1;
        }

        /// <summary>选中的账户、往来单位等数据写入行</summary>
        public virtual void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {
            if (selectedData == null) return;
            foreach (string key in selectedData.Keys)
                rowData[key] = selectedData[key];
        }

        /// <summary>选中的一项成为一行明细：缺省值，再写入选中的数据</summary>
        public virtual HashObject ToRowData(IHashObject selectedData)
        {
            HashObject rowData = new HashObject();
            _initDetailData(rowData);
            _doPtypeSelectorFillData(rowData, selectedData);
            return rowData;
        }

        /// <summary>
        /// 选取器选中之后：第一项写入当前行(有时)，其余各成一行追加。
        /// </summary>
        protected virtual void AfterPTypeSelector(SelectorSelectedEventArgs e, DataGrid grid, IList data, bool ifMult)
        {
            if (data == null) return;
            IHashObject selData = grid.SelectedRowData;
            for (int i = 0; i < data.Count; i++)
            {
                HashObject row = ToRowData(data[i] as IHashObject);
                if (i == 0 && selData != null)
                {
                    row.CopyTo(selData);
                    grid.ModifySelectedRowData(selData);
                }
                else
                {
                    grid.CheckCanAppend();
                    grid.AppendRowData(row);
                }
            }
        }

        /// <summary>新增一行：缺省值</summary>
        public void doNewRecord(object sender, DataGridNewRecordEventArgs e)
        {
            IHashObject row = e.RowData as IHashObject;
            if (row != null)
                _initDetailData(row);
        }

        /// <summary>开始编辑单元格前；单据各自限制</summary>
        public virtual void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
        }

        /// <summary>离开一行前：没有编号或名称的行清空(同商品单据)</summary>
        public virtual void doSelectionBeforeChanged(object sender, EventArgs e)
        {
            DataGrid grid = sender as DataGrid;
            IHashObject row = grid == null ? null : grid.SelectedRowData;
            if (row == null || row.Count == 0) return;
            if (string.IsNullOrEmpty(row.GetValue<string>("usercode")) || string.IsNullOrEmpty(row.GetValue<string>("fullname")))
                grid.ClearSelectedRowData();
        }

        /// <summary>删除行前：全单修改时已结算的明细不能删除(同商品单据)</summary>
        protected void Grid_RowDeleting(object sender, DataGridRowDeletingEventArgs e)
        {
            if (PageParams.GetValue<int>("isallchange") != 1 || Pack.Grid.SelectedRowData == null) return;
            if (Pack.Grid.SelectedRowData.GetValue<int>("balancedforgoods") == 1)
            {
                e.Cancel = true;
                MessageBox.Show("不能删除按商品结算的明细！");
            }
        }

        /// <summary>自定义列的配置保存前：先保存表格中正在编辑的数据</summary>
        public void SaleBillAction_BeforeNotifyConfig(object sender, EventArgs e)
        {
            Column column = sender as Column;
            DataGrid grid = column == null ? null : column.OwningGrid;
            if (grid != null)
                grid.DataSource = grid.SaveData();
        }

        /// <summary>原币金额改变：本位币金额按汇率折算</summary>
        public void NtotalSPChange(object sender, ColumnChangeEventArgs e)
        {
            CalcEditedRow(sender, e, GridCalcRunner.CalcNTotalSPChange);
        }

        /// <summary>本位币金额改变：原币金额按汇率折回</summary>
        public void TotalSPChange(object sender, ColumnChangeEventArgs e)
        {
            CalcEditedRow(sender, e, row => row[NtotalColumn.name] = ToOriginalMoney(row.GetValue<decimal?>(TotalClumn.name, null)));
        }

        /// <summary>行的已结算原币金额改变：本位币已结算金额按汇率折算</summary>
        public void doColumnNCompleteTotalChange(object sender, ColumnChangeEventArgs e)
        {
            CalcEditedRow(sender, e, row => row["completetotal"] = ToStandardMoney(row.GetValue<decimal?>("ncompletetotal", null)));
        }

        /// <summary>币种或汇率改变后(期初单据)：各行的本位币金额、已结算金额按新汇率重算</summary>
        public void SetColumnTotalMoney()
        {
            if (Pack.Grid == null) return;
            IList rows = Pack.Grid.SaveData();
            for (int i = 0; i < rows.Count; i++)
            {
                IHashObject row = rows[i] as IHashObject;
                if (row == null) continue;
                GridCalcRunner.CalcNTotalSPChange(row);
                row["completetotal"] = ToStandardMoney(row.GetValue<decimal?>("ncompletetotal", null));
                Pack.Grid.ModifyRowData(i, row, true);
            }
        }

        /// <summary>
        /// The edited row (or the selected one) is taken from the column's grid, calculated and
        /// written back, in the order GridCalcRunner.doQtyChange uses.
        /// </summary>
        private void CalcEditedRow(object sender, ColumnChangeEventArgs e, Action<IHashObject> calc)
        {
            DataGrid grd = ((Column)sender).OwningGrid;
            int rowIndex = (e != null) ? e.RowIndex : grd.SelectedRowIndex;
            if (rowIndex < 0) return;
            IHashObject data = grd.FindRowData(rowIndex);
            if (data == null) return;
            calc(data);
            grd.ModifyRowData(rowIndex, data, true);
            doFormChange(sender, e);
        }

        #endregion

        #region 按钮

        /// <summary>多选：往来单位的单据选往来单位，其余选账户，各成一行(同收款单)</summary>
        public void doMultQueryPtype(object sender, EventArgs e)
        {
            if (Pack.BillType.IfBtypeBill())
                MultBtypeRunner.Run(Pack, sender, e, ToRowData);
            else
                MultAtypeRunner.Run(Pack, sender, e, ToRowData);
        }

        /// <summary>多账户收付款(同优惠券单据)</summary>
        public void doMultAtypeSelect(object sender, EventArgs e)
        {
            UIUtils.CheckError(string.IsNullOrEmpty(Pack.BillDate.Text), "请先输入单据日期！");
            UIUtils.CheckError(SysData.IfSType && string.IsNullOrEmpty(Pack.Subsite.Text), "请先选择分支机构！");
            UIUtils.CheckError(Pack.Currency.SelectedIndex == -1, "没有选择币种,所以不会计算本位币的价格和金额！");
            int basistype = (int)((IHashObject)Pack.Currency.SelectedItem)["basistype"];
            string fcanedit = "0";
            if (Pack.hdnGridReadOnly.Value != null && !string.IsNullOrEmpty(Pack.hdnGridReadOnly.Value.ToString()))
                fcanedit = Pack.hdnGridReadOnly.Value.ToString();
            var result = new MulAtypeResult(Pack, basistype, Pack.MultAtype, Pack.Atype, Pack.TotalInmoney, "", Pack.BillDate.Value.ToString(), ((int)Pack.BillType).ToString(), Convert.ToInt32(fcanedit), Convert.ToString(Pack.Subsite.Value), decimal.Parse(Pack.ExchangeRate.Value.ToString()), int.Parse(Pack.Currency.Value.ToString()));
            result.ModifyAuditBill = PageParams.GetValue<int>("ModifyAuditBill", 0);
            MulAtypeUtils.SelectMulAtype(result, Pack);
        }

        /// <summary>显示表头详细信息</summary>
        public void doShowHeadDetail(object sender, EventArgs e)
        {
            if (Pack.BillAssistant.IsVisible)
                ButtonClickRunner.doShowHeadDetail();
        }

        /// <summary>查看结算过程</summary>
        public void doShowBalance(object sender, EventArgs e)
        {
            ButtonClickRunner.doShowBalance();
        }

        /// <summary>按单结算</summary>
        public void doBalance(object sender, EventArgs e)
        {
            ButtonClickRunner.doBalance();
        }

        /// <summary>品牌(业态)结算：按品牌分类的结算即按单结算</summary>
        public void doLanvatoBalance(object sender, EventArgs e)
        {
            ButtonClickRunner.doBalance();
        }

        /// <summary>
        /// 查看会计凭证(同商品单据)：启用会计系统时按按钮(往来或转账科目)向服务端取凭证号。
        /// </summary>
        public void doQueryAuditAtype(object sender, EventArgs e)
        {
            string vourchbillid = string.Empty;
            if (SysData.isuseacsystem)
            {
                IHashObject data = Pack.Form.SaveData(true).Clone();
                Button temp = sender as Button;
                data["iscost"] = temp != null && temp.Name == "btnQueryTransferAtype" ? "1" : "0,2";
                IHashObject retdata = Service.GetVourchBillId(data);
                UIUtils.CheckError(retdata == null || string.IsNullOrEmpty(retdata.GetValue<string>("vourchbillid")), "该单据没有创建目标凭证！");
                vourchbillid = retdata.GetValue<string>("vourchbillid");
                UIUtils.CheckError(vourchbillid == "-1", "此单据未生成凭证，没有凭证可显示,如果单据金额字段不全为0，请检查模板后重新生成凭证！");
            }
            ButtonClickRunner.doQueryAuditAtype(vourchbillid);
        }

        /// <summary>增加打印次数(同商品单据)</summary>
        public void doAddPrintCount(object sender, EventArgs e)
        {
            string billnumberid = Convert.ToString(Pack.BillNumberId.Value);
            UIUtils.CheckError(billnumberid == "-1", "新开单状态下，无需增加打印次数！");
            UIUtils.CheckError(UserConfig.BillFullPrintCount(Pack.BillType) <= 0, "没有设置打印次数限制，无需增加打印次数！");
            Service.AddPrintCount(1, billnumberid, ((int)Pack.BillType).ToString(), () => Pack.btnPrint.IsEnabled = true);
        }

        /// <summary>单据自定义字段</summary>
        public void doBillCustom(object sender, EventArgs e)
        {
            CostomFieldUtils.ShowBillCustomDiag(Pack.Form);
        }

        public void dobtnPrintRecord(object sender, EventArgs e)
        {
            AppBillUtils.dobtnPrintRecord(Pack);
        }

        /// <summary>Ctrl+G：表格中查找</summary>
        public void doCtrlG(object sender, EventArgs e)
        {
            HotKeyRunner.doCtrlG();
        }

        /// <summary>
        /// 修改已审核的单据：打开单据修改(BillIndexAuditXgAction)，确定后重新载入单据。
        /// </summary>
        public void doModiBill(object sender, EventArgs e)
        {
            int billnumberid = Convert.ToInt32(Pack.BillNumberId.Value);
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BillIndexAuditXgAction));
            action.PageParams["billnumberid"] = billnumberid;
            action.PageParams["billdate"] = Pack.BillDate == null ? null : Pack.BillDate.Value;
            action.PageParams["billtype"] = (int)Pack.BillType;
            action.PageParams["stypeid"] = Pack.Subsite == null ? null : Pack.Subsite.Value;
            action.PageParams["havevoucher"] = Service.CheckBillIsHaveVoucher(billnumberid);
            action.ExecuteModal();
            action.Form.Ok += (s, a) => Pack.Form.Refresh();
        }

        /// <summary>
        /// 红冲单据：服务端认为可以红冲时打开单据红冲(BillIndexAuditRedWordAction)，确定后重新载入单据。
        /// </summary>
        public void doRedWord(object sender, EventArgs e)
        {
            IHashObject data = (Pack.Form.DataSource as IHashObject ?? new HashObject()).Clone();
            string redword = data.GetValue<string>("redword", string.Empty);
            UIUtils.CheckError(redword == "1" || redword == "2", "单据已经红冲，不允许再次操作！");
            data["billnumberid"] = Pack.BillNumberId.Value;
            data["billtype"] = (int)Pack.BillType;
            PageAction action = new BillIndexAuditRedWordAction() { PageParams = data };
            action.ExecuteModal();
            action.Form.Ok += (s, a) => Pack.Form.Refresh();
        }

        /// <summary>
        /// 审核单据：打开单据的审批(AuditingBillProcessAction)，审核后按结果设置审核状态并重新载入单据。
        /// </summary>
        public void DoChechBill(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Auditing.AuditingBillProcessAction));
            action.PageParams["billnumberid"] = Pack.BillNumberId.Value;
            action.PageParams["billindextype"] = AppBillUtils.BillindexType(Pack);
            action.PageParams["stypeid"] = Pack.Subsite == null ? null : Pack.Subsite.Value;
            action.PageParams["billtype"] = (int)Pack.BillType;
            action.PageParams["ifaudit"] = Pack.AuditValue;
            action.PageParams["billcode"] = Pack.BillCode.Value;
            action.ExecuteModal();
            action.Form.Ok += (s, a) =>
            {
                IHashObject data = (action as CarpaClient.Auditing.AuditingBillProcessAction).ReturnData;
                if (data == null) return;
                SetAuditingFlag(data);
                Pack.Form.Refresh();
            };
        }

        /// <summary>期初单据的数据导入(同商品单据)：账套已激活时把导入模板交给导入控件</summary>
        public void ImportIniData(string xmlConfig)
        {
            if (string.IsNullOrEmpty(xmlConfig)) return;
            UIUtils.CheckError(!SysData.IfValidateAccount, "您的账套没有被激活，不允许导入数据，请确认后重试！");
            IHashObject param = new HashObject();
            param.Add("UserID", UserInfo.UserID);
            ImportOCX.ImportUtils.SendConfigData(xmlConfig, ImportOCX.ImportUtils.Add(param));
        }

        #endregion

        #region 打印

        public void doInitReportDetailList(object sender, ReportInitDetailListEventArgs e)
        {
            PrintRunner.doInitReportDetailList(sender, e);
        }

        public void doGetReportMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            PrintRunner.doGetReportMasterData(sender, e);
        }

        #endregion
    }
}
