using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using SelneFen.Vch;
using CarpaClient.Plug;

namespace CarpaClient.Vch
{
    /// <summary>
    /// The goods-bill members that its parts call and no file holds: the start (Initialize) that
    /// runs the parts' Init steps, the runners the bill hands its work to, the save that goes
    /// through SaveRunner, and the small steps the parts name. Each does what its name, its
    /// callers and the twin the comments name (CouponBillAction, the stock bills) say.
    /// </summary>
    public abstract partial class GoodsBillAction<TForm, TService> : BillBaseAction<TForm, TService>, IGoodsService
        where TForm : Form
        where TService : GoodsBillServiceProxy
    {
        #region 初始化

        /// <summary>
        /// 单据初始化：字段、事件、页面数据、控件属性依次初始化，单据类型绑定后再处理明细与自定义数据。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitFieldProperty();
            InitEventHandlers();
            InitPageData();
            InitControlsProperty();
            GetModifyBillAllState();
            if (Pack.BillTypeEdit != null)
                Pack.BillTypeEdit.Change += OnBillTypeChanged;
            OnBillTypeChanged(Pack.BillTypeEdit, EventArgs.Empty);
        }

        /// <summary>
        /// 建立单据的各处理器(表格计算、按钮、打印、串号、快捷键、赠品、条码、序列号面板)，都作用于同一个单据界面。
        /// </summary>
        private void RunnerFactory()
        {
            GridCalcRunner = new GridCalcRunnerNew(Pack);
            CombinationCalcRunner = new CombinationPtypePriceCalRunner(Pack, GridCalcRunner);
            ButtonClickRunner = new ButtonClickRunner(this, Pack);
            PrintRunner = new PrintRunner(Pack);
            SerialRunner = new SerialRunner(Pack);
            HotKeyRunner = new HotKeyRunner(Pack);
            GiveBillRuuner = new GiveBillRunner(Pack);
            EntryCodeRunner = new BaseEntryCodeRunner(Pack);
            SerialPanelRunner = new SerialPanelRunner(Pack);
        }

        /// <summary>
        /// 连续打印时，表格数据绑定完成后把当前单据交给连续打印。
        /// </summary>
        private void RefreshAfterDataBind()
        {
            ContinuousPrintChange();
        }

        /// <summary>
        /// 窗体配置保存后，按新的配置重建单据的自定义字段。
        /// </summary>
        private void Form_SaveFormConfigSuccessed(object sender, EventArgs e)
        {
            CustomControls();
        }

        /// <summary>
        /// 单据打印时可加载的报表样式；单据各自给出，缺省没有另加的样式。
        /// </summary>
        protected virtual string[] ReportStyles
        {
            get { return new string[] { }; }
        }

        /// <summary>
        /// 报表样式初始化：加载单据的报表样式(同库存单据的 DoInitReportStyle)。
        /// </summary>
        public virtual void DoInitReportStyle(object sender, ReportInitStyleEventArgs e)
        {
            foreach (string style in ReportStyles)
            {
                if (e.GetStyleIndex(style) > 0) continue;
                if (e.AppendStyle(style) == -1) continue;
                e.SetStyleIndex(style);
            }
        }

        /// <summary>
        /// 单据日期改变：按新日期重新取单据编号。
        /// </summary>
        protected virtual void DoBillDateChanged()
        {
            if (Pack.BillDate != null)
                FixBillDate(Pack.BillDate, EventArgs.Empty);
        }

        /// <summary>
        /// 表头、表体、表尾之外的控件：单据的自定义字段与按新增/修改的打印控制。
        /// </summary>
        protected virtual void InitExternalControlProperty()
        {
            CustomControls();
            int billnumberid = PageParams.GetValue<int>("billnumberid", -1);
            BillPrintLimitUtils.SetBillPrintLimit(Pack, GetPrintConfig(billnumberid));
        }

        /// <summary>
        /// 表头按钮按服务端给出的显示设置(btnCloseVisible 等)显示。
        /// </summary>
        protected virtual void IsBillHeadVisible()
        {
            string[] names = new string[] { "btnClose", "btnQueryAtype", "SerialPrint", "SerialPrintNum", "btnPerformance" };
            foreach (string name in names)
            {
                string key = name + "Visible";
                IControl control = Form.FindControl<IControl>(name);
                if (control != null && ServerContext.VariableExists(key))
                    control.IsVisible = Convert.ToBoolean(ServerContext[key]);
            }
        }

        /// <summary>
        /// 表头序列号不能录入的字符(同序列号修改单)。
        /// </summary>
        protected virtual void FilterChars()
        {
            if (Pack.Serial != null)
                Pack.Serial.FilterChars = AppUtils.GetSerialFilterChars();
        }

        /// <summary>
        /// 无权查看金额时各单据替换金额显示；单据各自重写。
        /// </summary>
        protected virtual void doSetRelaceText(IHashObject loadBill)
        {
        }

        /// <summary>
        /// 批次单位数量(可用库存)列：服务端不显示(已审核的单据)时隐藏。
        /// </summary>
        protected virtual void SetUnitAccountQtyVisible()
        {
            if (!ServerContext.VariableExists("isAccountQtyVisible") || Convert.ToBoolean(ServerContext["isAccountQtyVisible"]))
                return;
            foreach (DataGrid grid in new DataGrid[] { Pack.Grid, Pack.GridIn, Pack.GridOut })
            {
                if (grid == null) continue;
                Column column = grid.FindColumn("accountqty");
                if (column != null)
                    column.IsVisible = false;
            }
        }

        /// <summary>
        /// 无成本权限时金额显示为****(单据各自再按行的 nocostlimit 等遮盖)。
        /// </summary>
        public virtual void doNoCostDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            if (!Limit.LIMIT_CHECKCOSTPRICE && e.RowData != null)
            {
                e.Text = "****";
            }
        }

        #endregion

        #region 保存

        /// <summary>
        /// 保存单据：存草稿(VaildataDraft、btnSave)或审核过账(VaildataSave)。
        /// </summary>
        public virtual void doVaildata(object sender, EventArgs e)
        {
            SaveData(sender, e, null);
        }

        /// <summary>
        /// 检查并保存单据，保存结果交给 AfterSaveRunner_Ok。
        /// </summary>
        /// <param name="confirmedMessages">调用者已确认过的提示(如扫码收款后保存)；服务端不读，不随单据送出</param>
        protected void SaveData(object sender, EventArgs e, string confirmedMessages)
        {
            if (Pack.Grid != null) Pack.Grid.DataSource = Pack.Grid.SaveData();
            IHashObject data_ = GetFormData();
            data_["flag"] = sender == Pack.VaildataSave ? 1 : 0;
            if (Pack.isini != null)
                data_["isini"] = Pack.isini.Value == null ? "0" : Pack.isini.Value;

            Pack.Form.IsEnabled = false;
            Bill bill = new AppBillUtils(Pack).GetBill<Bill>(data_);
            bool passed = PageParams.GetValue<string>("isini") == "1"
                ? doIniSaveCheck(data_)
                : doSaveCheck(bill) && doSaveCheck<Bill>(bill) && DoSaveCheckKinfo(bill) && doSaveCheckGridSerial(bill);
            if (!passed)
            {
                Pack.Form.IsEnabled = true;
                return;
            }
            lastSaved = data_;
            new SaveRunner(this, Pack).Run(data_, AfterSaveRunner_Ok);
        }

        /// <summary>最近一次保存的单据数据(保存后打印确认时重新加载用)</summary>
        private IHashObject lastSaved;

        /// <summary>
        /// 保存后是否提示打印：单据类型需要打印提示(BillTypeExt.IsPrintTipRequired)且有打印或报表权限。
        /// </summary>
        protected bool IsPrintTipRequired(Bill data)
        {
            if (!Pack.BillType.IsPrintTipRequired()) return false;
            return BillPrintLimitUtils.GetPrintLimit(Pack.BillType) || BillPrintLimitUtils.GetReportLimit(Pack.BillType);
        }

        /// <summary>
        /// 保存后"是否打印该张单据"的回答：打印时先打印再重新加载，否则直接重新加载(同 CouponBillAction)。
        /// </summary>
        protected void AfterSaveRunner_Confirm(bool isConfirm)
        {
            IHashObject data_ = lastSaved;
            if (!isConfirm)
            {
                Reload(data_);
                return;
            }
            Button btnReload = Pack.btnPrint.Form.FindControl<Button>("btnReload");
            if (btnReload != null)
                Pack.btnPrint.Form.RemoveControl(btnReload);
            btnReload = Pack.btnPrint.Form.CreateControl<Button>();
            btnReload.Name = "btnReload";
            btnReload.Click += new EventHandler(doReload);
            btnReload.Tag = data_;
            btnReload.Text = "1";
            btnReload.Visibility = System.Windows.Visibility.Collapsed;
            ReportAction report = Pack.btnPrint.Action as ReportAction;
            if (report != null)
            {
                report.AllowPrint = BillPrintLimitUtils.GetPrintLimit(Pack.BillType);
                report.AllowExport = BillPrintLimitUtils.GetReportLimit(Pack.BillType);
            }
            Pack.btnPrint.DoClick();
            Pack.btnPrint.IsEnabled = true;
        }

        /// <summary>
        /// 打印后重新加载：按钮的 Tag 为保存的单据数据。
        /// </summary>
        public void doReload(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            Reload(btn.Tag as IHashObject);
        }

        /// <summary>
        /// 增加打印次数成功：单据又可打印。
        /// </summary>
        private void OnAddPrintCountSucceed()
        {
            Pack.btnPrint.IsEnabled = true;
        }

        /// <summary>
        /// 重新加载单据时按控件值补充往来账等数据；单据各自重写。
        /// </summary>
        public virtual void ReLoadTakeWithResult(IHashObject data, IHashObject result)
        {
        }

        #endregion

        #region 明细

        /// <summary>
        /// 刷新一行的可用库存数并写回表格的选中行。
        /// </summary>
        /// <param name="kind">引起刷新的改变("stock" 为仓库改变)；各种改变的查询相同</param>
        internal void GetColumnAccount(DataGrid grid, IHashObject row, string kind = "")
        {
            if (grid == null || row == null) return;
            ClientBillUtils.doGetAccount(Pack, grid, row);
            if (grid.SelectedRowIndex >= 0)
                grid.ModifySelectedRowData(row);
        }

        /// <summary>
        /// 计算一行(尚未加入表格，如促销赠品行)的可用库存数和虚拟库存数(accountqty、virtualstockqty)：
        /// 与 GetColumnAccount 同一查询，只写在行上，不改表格的选中行。
        /// </summary>
        public void GetColumnVirtualQty(DataGrid grid, IHashObject row)
        {
            if (grid == null || row == null) return;
            ClientBillUtils.doGetAccount(Pack, grid, row);
        }

        /// <summary>
        /// 按商品在单据分支机构下的默认仓库填写行的仓库(ktypeid、kfullname)；商品没有默认仓库时行不变，
        /// 调用者(促销赠品)再用表头仓库。
        /// </summary>
        public void InitDefaultStock(IHashObject rowData, IHashObject selectedData)
        {
            if (rowData == null || selectedData == null) return;
            string stypeid = Pack.Subsite != null && Pack.Subsite.Value != null ? Pack.Subsite.Value.ToString() : string.Empty;
            IHashObject stock = Service.GetDefaultStock(stypeid, selectedData.GetValue<string>("typeid", string.Empty));
            if (stock == null || string.IsNullOrEmpty(stock.GetValue<string>("ktypeid", string.Empty))) return;
            rowData["ktypeid"] = stock.GetValue<string>("ktypeid");
            rowData["kfullname"] = stock.GetValue<string>("kfullname", string.Empty);
        }

        /// <summary>
        /// 按选择的商品填写行的货位。
        /// </summary>
        public virtual void _InitFillCargoKid(IHashObject rowData, IHashObject selectedData)
        {
            BillCargoInfo._InitFillCargoKid(Pack, currentGrid, rowData, selectedData);
        }

        /// <summary>
        /// 仓库改变后按商品的唯一货位重新填写行的货位。
        /// </summary>
        public virtual void _InitFillCargoKidByChange(IHashObject rowData, IHashObject selectedData)
        {
            AppBillUtils.GetGoodsOnlyCargoByChange(Pack, currentGrid, rowData, selectedData);
        }

        /// <summary>
        /// 仓库改变：未委外的行改为新仓库的默认货位(同组装退货单)。
        /// </summary>
        public void doChangeCargoSpace(object sender)
        {
            SelectorEdit edit = sender as SelectorEdit;
            if (edit == null || edit.Value == null) return;
            IHashObject cargo = Service.GetRowInCargoSpace(edit.Value.ToString());
            int cargoid = cargo.GetValue<int>("cargoid", 0);
            string fullname = cargo.GetValue<string>("fullname", "");
            foreach (DataGrid grid in new DataGrid[] { Pack.Grid, Pack.GridCombination })
            {
                if (grid == null) continue;
                IList rows = grid.SaveData();
                foreach (IHashObject row in rows)
                {
                    if (row == null || row.GetValue<string>("wxproperty", "0") != "0") continue;
                    row["cargoid"] = cargoid;
                    row["cargofullname"] = fullname;
                }
                grid.DataSource = rows;
            }
        }

        /// <summary>
        /// 仓库改变后刷新该仓库所对应表格各行的可用库存(出库仓库对应出库表格，入库仓库对应入库表格)。
        /// </summary>
        public void doChangeAccountQty(object sender)
        {
            DataGrid grid;
            if (sender != null && sender == Pack.stockOutEdit)
                grid = Pack.GridOut ?? Pack.Grid;
            else if (sender != null && sender == Pack.stockInEdit)
                grid = Pack.GridIn ?? Pack.Grid;
            else
                grid = Pack.Grid ?? Pack.GridOut ?? Pack.GridIn;
            if (grid != null)
                RefreshAccount(grid);
        }

        /// <summary>
        /// 一行(尚未放入表格的)数据取可用库存。
        /// </summary>
        protected void GetAccountQty(IHashObject row)
        {
            DataGrid grid = Pack.Grid ?? Pack.GridOut ?? Pack.GridIn;
            if (grid != null)
                ClientBillUtils.doGetAccount(Pack, grid, row);
        }

        /// <summary>
        /// 再次调入订单前，去掉表格中以前从订单调入的行(sourcedata 为 order)。
        /// </summary>
        protected void doClearLoadOrderData(DataGrid grid)
        {
            if (grid == null) return;
            IList rows = grid.SaveData();
            if (rows == null) return;
            IList kept = new List<IHashObject>();
            foreach (IHashObject row in rows)
            {
                if (row != null && row.GetValue<string>("sourcedata", string.Empty) == "order") continue;
                kept.Add(row);
            }
            if (kept.Count != rows.Count)
                grid.DataSource = kept;
        }

        /// <summary>
        /// 按价格规则为一行商品取价。
        /// </summary>
        protected void ComputePtypePrice(IHashObject rowData, IHashObject selectedData)
        {
            if (PriceHandler != null)
                PriceHandler.Handle(rowData, selectedData);
        }

        /// <summary>
        /// 库存查询参数取选中数据的自由项与批号。
        /// </summary>
        protected void GetItemIDAndGoodsNumber(IHashObject para, IHashObject selectedData)
        {
            string itemid = selectedData.GetValue<string>("itemid", string.Empty);
            para["ItemID"] = string.IsNullOrEmpty(itemid) ? (object)0 : itemid;
            para["GoodsNumber"] = selectedData.GetValue<string>("goodsnumber", string.Empty);
        }

        /// <summary>
        /// 由商品信息生成一行明细并计算金额。
        /// </summary>
        protected HashObject GetGridRowData(IHashObject item)
        {
            HashObject row = new HashObject();
            item.CopyTo(row);
            row["billtype"] = (int)Pack.BillType;
            GridCalcRunner.QtyChange(row);
            return row;
        }

        #endregion

        #region 币种

        /// <summary>
        /// 币种改变：取所选币种的汇率，有单价的行按新汇率重算(同库存单据的 CurrencyChange)。
        /// </summary>
        public virtual void CurrencyChange(object sender, EventArgs e)
        {
            SetCurrencyIsSelect();
            if (Pack.Currency == null || Pack.ExchangeRate == null) return;
            string exrate = Convert.ToString(Pack.ExchangeRate.Value);
            IHashObject currency = Pack.Currency.SelectedItem as IHashObject;
            if (currency != null)
                Pack.ExchangeRate.Value = currency.GetValue<decimal>("rate");
            DataGrid grid = Pack.Grid;
            if (grid == null) return;
            IList rows = grid.SaveData();
            for (int i = 0; i < rows.Count; i++)
            {
                IHashObject row = rows[i] as IHashObject;
                if (row == null) continue;
                if (!string.IsNullOrEmpty(row.GetValue<string>("msaleprice")) && !string.IsNullOrEmpty(exrate))
                {
                    GridCalcRunner.CurmSalePriceChange(row);
                    grid.ModifyRowData(i, row, true);
                }
            }
        }

        /// <summary>
        /// 判断是否允许出现外币交易：调入的单据（订单、报价单、源单据的表头）带币种时，本单的币种与汇率取
        /// 它的（cid、rate），调入的外币金额才与本单一致；同从订单调入的收付款单（MoneyBillExtension）。
        /// 多张源单据时同说明一样最后一张为准。
        /// </summary>
        protected void AllowCurrenyTrac(IHashObject sourceBill)
        {
            if (sourceBill == null || Pack.Currency == null) return;
            string cid = sourceBill.GetValue<string>("cid", string.Empty);
            if (string.IsNullOrEmpty(cid)) return;
            Pack.Currency.Value = cid;
            // The rate after the currency, so the source bill's own rate stands.
            if (Pack.ExchangeRate != null && sourceBill.ContainsKey("rate"))
                Pack.ExchangeRate.Value = sourceBill.GetValue<decimal?>("rate");
        }

        /// <summary>
        /// 币种未选择时选中本位币(sysrow 为1的币种)及其汇率。
        /// </summary>
        protected void SetCurrencyIsSelect()
        {
            DropDownEdit currency = Pack.Currency;
            if (currency == null || currency.SelectedIndex != -1) return;
            var items = currency.Items;
            for (int i = 0; i < items.Count; i++)
            {
                IHashObject item = items[i].Data as IHashObject;
                if (item != null && item.GetValue<string>("sysrow") == "1")
                {
                    currency.SelectedIndex = i;
                    if (Pack.ExchangeRate != null)
                        Pack.ExchangeRate.Value = item.GetValue<decimal>("rate");
                    break;
                }
            }
        }

        /// <summary>
        /// 账户改变后币种的可编辑状态：有账户时币种随账户，不可再改。
        /// </summary>
        protected void SetCurrencyIsEnbale(object sender)
        {
            XWSelectorEdit atype = sender as XWSelectorEdit;
            if (Pack.Currency == null || atype == null) return;
            bool hasAtype = atype.Value != null && atype.Value.ToString() != string.Empty;
            Pack.Currency.IsEnabled = SysData.IsForeignCurrency && !hasAtype;
        }

        /// <summary>
        /// 核销合计按币种汇率换算。
        /// </summary>
        private void ChargeOffTotalCurrencyLoaded(IHashObject result)
        {
            if (result != null)
                GetJpropRetailPrice(result);
        }

        /// <summary>
        /// 动作的上下文：FormContext 为单据界面。
        /// </summary>
        protected ActionContext Context
        {
            get { return new ActionContext(Pack); }
        }

        /// <summary>单据动作的上下文</summary>
        public class ActionContext
        {
            public ActionContext(object formContext)
            {
                FormContext = formContext;
            }

            public object FormContext { get; private set; }
        }

        #endregion

        #region 读取草稿

        /// <summary>
        /// 读取的草稿成为当前单据的数据：单据已修改。
        /// </summary>
        protected virtual IHashObject BillValueChanged(IHashObject result)
        {
            _modified = true;
            return result;
        }

        /// <summary>
        /// 数量列按数量的小数位数显示。
        /// </summary>
        protected void SetTradeUnitDigitFormat(GoodsBillUI ui, IHashObject bill)
        {
            foreach (DataGrid grid in new DataGrid[] { ui.Grid, ui.GridIn, ui.GridOut })
            {
                if (grid == null) continue;
                foreach (string name in new string[] { "qty", "mqty" })
                {
                    XWNumberColumn column = grid.FindColumn(name) as XWNumberColumn;
                    if (column != null)
                        column.TypeName = "qty";
                }
            }
        }

        /// <summary>单据界面与其控制器</summary>
        private FormController _formController
        {
            get { return new FormController(Pack); }
        }

        /// <summary>单据窗体的控制器：对单据界面的控件统一设置</summary>
        public class FormController
        {
            public FormController(GoodsBillUI ui)
            {
                UI = ui;
            }

            public GoodsBillUI UI { get; private set; }
        }

        /// <summary>表格行与单据界面的对应：本单据的表格都属于本单据界面</summary>
        private List<RowBillUiRelation> _rowBillUiRelation
        {
            get { return new List<RowBillUiRelation> { new RowBillUiRelation(Pack) }; }
        }

        /// <summary>表格行所属的单据界面</summary>
        public class RowBillUiRelation
        {
            public RowBillUiRelation(GoodsBillUI billUI)
            {
                BillUI = billUI;
            }

            public GoodsBillUI BillUI { get; private set; }
        }

        /// <summary>
        /// 读取的单据是否按POS单据控制(POS生成的单据)。
        /// </summary>
        protected bool OMPosBillReLoadControl(Form form, IHashObject loadBill, FormController controller)
        {
            return loadBill != null && controller.UI.IsPosBill();
        }

        /// <summary>
        /// 由正常执行中的订单生成的草稿：往来单位与结算单位随订单，不可修改。
        /// </summary>
        protected void SetSalesOrderOtherVchSttus(Form form, FormController controller)
        {
            if (controller.UI.Btype != null) controller.UI.Btype.IsReadOnly = true;
            if (controller.UI.Denominated != null) controller.UI.Denominated.IsReadOnly = true;
        }

        /// <summary>
        /// POS单据收款账户为库存现金(34)时账户不可编辑。
        /// </summary>
        protected void CashEditVisible(Form form)
        {
            XWSelectorEdit atype = Pack.Atype;
            if (atype == null) return;
            bool cash = atype.Value != null && atype.Value.ToString() == "34";
            atype.IsEnabled = !(cash && Pack.IsPosBill());
        }

        /// <summary>
        /// 按单价与税率重算表格各行的含税单价。
        /// </summary>
        protected void ResetGridTaxPrice(DataGrid grid)
        {
            if (grid == null) return;
            IList rows = grid.SaveData();
            for (int i = 0; i < rows.Count; i++)
            {
                IHashObject row = rows[i] as IHashObject;
                if (row == null || row.Count == 0) continue;
                GridCalcRunner._calcTaxPrice(row);
                grid.ModifyRowData(i, row, true);
            }
        }

        /// <summary>
        /// 读取的单据是否来自订单：来自订单时往来单位不可修改。
        /// </summary>
        protected void SetCroceFentryControlData(GoodsBillUI billUI, IHashObject loadBill, FormController formController = null)
        {
            if (billUI == null || loadBill == null || billUI.Btype == null) return;
            if (loadBill.GetValue<bool>("isfromorder", false))
                billUI.Btype.IsReadOnly = true;
        }

        /// <summary>草稿单读取并绑定完成</summary>
        public event Action<Form, IHashObject> DraftSelectedDataLoaded;

        /// <summary>
        /// 引发 DraftSelectedDataLoaded。
        /// </summary>
        protected void OnLoadDraftSelectedData(Form form, IHashObject loadBill)
        {
            Action<Form, IHashObject> handler = DraftSelectedDataLoaded;
            if (handler != null) handler(form, loadBill);
        }

        #endregion
            /// <summary>商品成本价标签是否显示：取成本价（doGetCostPrice）每次取到时切换</summary>
        protected bool ifShowed;

        #region 往来科目

        /// <summary>
        /// 分支机构改变时带出单据的往来科目（CouponBillAction.SelectAtypeByStype）：启用会计系统时只对列出的单据类型
        /// 按分支机构取，取不到时提示并清空。
        /// </summary>
        protected void SelectAtypeByStype(string stypeid, int billtypeid,int ErrorId)
        {
            // The account is filled in only for the bill types in this list, and only when the
            // accounting system is on. Type 404 also needs a second account.
            int[] billtypearr = { 11, 12, 45, 46, 160, 141, 34, 6, 161, 145, 167, 170, 172, 116, 115, 128, 129, 189, 190, 148, 168, 150, 149, 151, 4, 66, 181, 85, 84, 36, 93, 400, 401, 402, 403, 404, 405,423,424,425,426 };
            if (SysData.isuseacsystem && billtypearr.Contains(billtypeid) && Pack.Atypeid1CanSelect != null && Pack.Atypeid1CanSelect.DisplayField != null)
            {
                if (stypeid == string.Empty)
                {
                    Pack.Atypeid1CanSelect.Value = null;
                    Pack.Atypeid1CanSelect.Text = null;
                }
                else
                {
                    string message = string.Empty;
                    
                    // The product name takes precedence over ErrorId when choosing the message. An
                    // ErrorId other than 0 or 1 leaves the message empty.
                    if ("V3" == AppUtilsClient.produceName)
                    {
                        message = "该单据没有选择往来科目！";
                    }
                    else if (0==ErrorId)
                    {
                        message = "分支机构没有设置往来科目！";
                    }
                    else if (1==ErrorId)
                    {
                        message = "该职员所在分支机构的记账单位没有选择往来科目！";
                    }
                    IHashObject data = new HashObject();
                    data["stypeid"] = stypeid;
                    data["billtypeid"] = billtypeid;
                    IHashObject billInfo = Service.GetAtypeId1(data);
                    if (billInfo==null
                        || billInfo["atypeid1"] == null
                        || billInfo["atypeid1name"] == null
                        || billInfo["atypeid1"].ToString() == string.Empty
                        ||
                        (billInfo.GetValue<string>("atypeid2", string.Empty) == string.Empty && billtypeid==404)
                        )
                    {
                        if (!SysData.aloneusebsys)
                        {
                            MessageBox.Show(message);
                        }
                        Pack.Atypeid1CanSelect.Value = null;
                        Pack.Atypeid1CanSelect.Text = null;
                        if (billtypeid == 404)
                        {
                            Pack.Atypeid2CanSelect.Value = null;
                            Pack.Atypeid2CanSelect.Text = null;
                        }
                        return;
                    }
                    Pack.Atypeid1CanSelect.Value = billInfo["atypeid1"].ToString();
                    Pack.Atypeid1CanSelect.Text = billInfo["atypeid1name"].ToString();
                    if (billtypeid == 404)
                    {
                        Pack.Atypeid2CanSelect.Value = billInfo["atypeid2"].ToString();
                        Pack.Atypeid2CanSelect.Text = billInfo["atypeid2name"].ToString();
                    }
                }
            }
        }

        #endregion

        #region 往来单位的价格与折扣

        /// <summary>
        /// 往来单位不允许改价（cannotmodifyprice）时单价、金额与价格类型只读；否则税率、折扣与价格类型
        /// 按单据可编辑与权限放开（WtBackBillAction、SaleOrderBillAction 的同名方法）。
        /// </summary>
        protected void SetPriceReadOnly(IHashObject loadBill)
        {
            var readOnly = Convert.ToString(Pack.hdnGridReadOnly.Value) != "1";
            if (loadBill.GetValue<bool>("cannotmodifyprice", false))
            {
                Pack.Grid.Columns["price"].IsReadOnly = true;
                Pack.Grid.Columns["total"].IsReadOnly = true;
                Pack.PriceType.IsReadOnly = true;
            }
            else
            {
                Pack.Tax.IsEnabled = (Boolean)ServerContext["taxReadOnly"] ? false : readOnly;
                Pack.Discount.IsEnabled = (Boolean)ServerContext["discountReadOnly"] ? false : readOnly;
                Pack.PriceType.IsReadOnly = !readOnly || !Limit.LIMIT_SALEPRCECHOISE;
            }
        }

        /// <summary>
        /// 带出往来单位的折扣（salezekou），只在折扣表格（gridtype 2、4）时（WtBackBillAction、
        /// SaleOrderBillAction 的同名方法）。
        /// </summary>
        protected void SetZk(IHashObject data)
        {
            IHashObject bill = Pack.Form.DataSource as IHashObject;
            if (data.ContainsKey("salezekou") && data["salezekou"] != null &&
                (bill["gridtype"].ToString() == "2" || bill["gridtype"].ToString() == "4"))
            {
                Pack.Discount.Value = data["salezekou"];
                bill["discount"] = data["salezekou"];
            }
        }

        /// <summary>
        /// 成本开单时行的单价、税率清零、折扣为 1，再由成本重算（DeliveryBillAction 的同名方法）。
        /// </summary>
        protected void DataCalc(IHashObject data)
        {
            if (Pack.costSaleCheck.IsChecked == false)
                return;
            if (data.Count > 0)
            {
                data["price"] = 0;
                data["msaleprice"] = 0;
                data["tax"] = 0;
                data["discount"] = 1;
                GridCalcRunner.PriceChange(data);
            }
        }

        /// <summary>
        /// 根据用户权限控制导入（BuyBillAction 的同名方法）。
        /// </summary>
        protected void SetImportLimit()
        {
            string gridtype = Convert.ToString(Pack.hdnGridReadOnly.Value);
            bool Grid_IsReadOnly = (gridtype != "1");
        }

        #endregion
    }
}
