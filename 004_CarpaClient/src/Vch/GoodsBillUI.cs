using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using CarpaClient.Utils;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 单据界面：一张业务单据窗体上各控件与单据状态的统一入口。
    /// Each control property finds the form's control of that name (null when the bill's view has
    /// none); the state below it is what the bill's actions and runners share while the form is open.
    /// </summary>
    public partial class GoodsBillUI
    {
        private readonly Form form;
        private readonly IGoodsService service;
        private readonly Action triggerCurrency;
        private string billGuid;

        public GoodsBillUI(Form form)
            : this(form, null, null)
        {
        }

        public GoodsBillUI(Form form, IGoodsService service)
            : this(form, service, null)
        {
        }

        /// <param name="triggerCurrency">run when the bill's currency is to be applied again</param>
        public GoodsBillUI(Form form, IGoodsService service, Action triggerCurrency)
        {
            this.form = form;
            this.service = service ?? form.Action as IGoodsService;
            this.triggerCurrency = triggerCurrency;
            AuditValue = 2;
        }

        /// <summary>单据窗体</summary>
        public Form Form { get { return form; } }

        /// <summary>单据的业务服务（单据的Action）</summary>
        public IGoodsService Service { get { return service; } }

        /// <summary>当前单据类型：窗体隐藏字段BillType的值</summary>
        public BillType BillType
        {
            get
            {
                HiddenField edit = BillTypeEdit;
                return (BillType)(edit == null || edit.Value == null || edit.Value.ToString() == string.Empty ? 0 : Convert.ToInt32(edit.Value));
            }
        }

        /// <summary>单据唯一标识（附件等按它关联），换新单时由RefreshFormGuid重新生成</summary>
        public string BillGuid
        {
            get { return billGuid ?? (billGuid = Guid.NewGuid().ToString()); }
        }

        public void RefreshFormGuid()
        {
            billGuid = Guid.NewGuid().ToString();
        }

        /// <summary>已复核单据</summary>
        public bool _auditFlag { get; set; }

        /// <summary>审核标志：2未审，6已审；已复核单据为1，否则0</summary>
        public int AuditValue { get; set; }

        /// <summary>单据是否使用多仓库</summary>
        public bool _IfUseMulKtype { get; set; }

        /// <summary>由程序改变表头控件值时为true（不再询问用户）</summary>
        public bool IsTriggerControlChange { get; set; }

        /// <summary>由程序改变值时为true，联动的其它功能不再执行</summary>
        public bool IsTriggerOtherFunction { get; set; }

        /// <summary>往来单位启用价格跟踪(GoodsBillServiceProxy.GetBtypePriceTrackEnabled 的值)</summary>
        public int BtypePriceTrackEnabled { get; set; }

        /// <summary>结算单位启用价格跟踪(GoodsBillServiceProxy.GetBtypePriceTrackEnabled 的值)</summary>
        public int DenominatedPriceTrackEnabled { get; set; }

        /// <summary>用户配置中单据读取的几项(窗体隐藏字段UserConfig的值，键为小写配置名)</summary>
        public BillUserConfig UserConfigObj
        {
            get { return new BillUserConfig(UserConfigHash); }
        }

        /// <summary>单据的用户配置</summary>
        public class BillUserConfig
        {
            private readonly IHashObject data;

            public BillUserConfig(IHashObject data)
            {
                this.data = data;
            }

            private int Number(string name)
            {
                return data == null ? 0 : data.GetValue<int>(name, 0);
            }

            /// <summary>按单打印控制</summary>
            public int printorder { get { return Number("printorder"); } }

            /// <summary>草稿打印控制</summary>
            public int printdraft { get { return Number("printdraft"); } }

            /// <summary>价格跟踪方式：1按结算单位，2按往来单位</summary>
            public int pricetracktype { get { return Number("pricetracktype"); } }
        }

        /// <summary>
        /// 单据币种的汇率：一行{rate 汇率, basistype 币种的折算方式}，由表头汇率与所选币种得出；
        /// 没有币种或没有选择币种时为null
        /// </summary>
        public BillRate Rate
        {
            get
            {
                DropDownEdit currency = Currency;
                IHashObject item = currency == null ? null : currency.SelectedItem as IHashObject;
                if (item == null) return null;
                IHashObject row = new HashObject();
                EditBase rate = ExchangeRate;
                row["rate"] = rate == null || rate.Value == null || rate.Value.ToString() == string.Empty ? 1m : Convert.ToDecimal(rate.Value);
                row["basistype"] = item.GetValue<int>("basistype", 0);
                return new BillRate(new System.Collections.Generic.List<IHashObject> { row });
            }
        }

        /// <summary>单据汇率</summary>
        public class BillRate
        {
            public BillRate(System.Collections.Generic.List<IHashObject> listData)
            {
                ListData = listData;
            }

            public System.Collections.Generic.List<IHashObject> ListData { get; private set; }
        }

        /// <summary>录入优惠券时保存的单据信息(凭证单据录入前的单据数据)</summary>
        public FormInputArgs formInputArgsA { get; set; }

        /// <summary>
        /// 表格完成金额改变：按单据汇率把原币完成金额(ncompletetotal)换算为完成金额，
        /// 折算方式0乘汇率、1除汇率，写回该行。
        /// </summary>
        public void GridCompleteTotalChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject data = e.RowData as IHashObject;
            BillRate rate = Rate;
            if (data == null || rate == null) return;
            foreach (IHashObject rowdata in rate.ListData)
            {
                decimal convertrate = rowdata.GetValue<decimal>("rate");
                int basistype = rowdata.GetValue<int>("basistype");
                if (basistype == 0)
                    data["completetotal"] = (data.GetValue<decimal>("ncompletetotal") * convertrate).ToTotal();
                else if (basistype == 1)
                    data["completetotal"] = (data.GetValue<decimal>("ncompletetotal") / convertrate).ToTotal();
            }
            e.Column.OwningGrid.ModifyRowData(e.RowIndex, data);
        }

        /// <summary>数量的小数位数(数字格式设置)</summary>
        public int GetQtyPrecision()
        {
            return DigitConfig.GetRountDigit(DigitType.Qty);
        }

        /// <summary>当前操作的表格</summary>
        public DataGrid CurrentGrid { get; set; }

        /// <summary>含税合计</summary>
        public decimal nTaxTotal { get; set; }

        /// <summary>保存后不再刷新单据编号</summary>
        public bool NoReFreshBillCode { get; set; }

        /// <summary>修改已审核单据（PageParams的ModifyAuditBill）</summary>
        public int ModifyAuditBill { get; set; }

        /// <summary>用户配置：窗体隐藏字段UserConfig的值</summary>
        public IHashObject UserConfigHash
        {
            get
            {
                HiddenField edit = UserConfig;
                return edit == null ? null : edit.Value as IHashObject;
            }
        }

        /// <summary>重新应用单据的币种</summary>
        public void TriggerCurrency()
        {
            if (triggerCurrency != null) triggerCurrency();
        }

        /// <summary>使用了组合方式（勾选了组合方式）</summary>
        public bool UsedCombinationStyle()
        {
            return chkCombinationStyle != null && chkCombinationStyle.IsChecked == true;
        }

        /// <summary>POS生成的单据</summary>
        public bool IsPosBill()
        {
            IHashObject context = form.ServerContext;
            return context != null && context.ContainsKey("posbill") && Convert.ToBoolean(context["posbill"]);
        }

        /// <summary>修改POS生成的已存单据</summary>
        public bool IsModifyPosBill()
        {
            HiddenField id = BillNumberId;
            return IsPosBill() && id != null && id.Value != null && id.Value.ToString() != string.Empty && Convert.ToInt32(id.Value) > 0;
        }

        /// <summary>单据已录入优惠券</summary>
        public bool IsHasCouponInfo()
        {
            HiddenField edit = hdnCouponInfo;
            if (edit == null || edit.Value == null) return false;
            IList list = edit.Value as IList;
            return list != null ? list.Count > 0 : edit.Value.ToString() != string.Empty;
        }

        /// <summary>单据使用了兑换券</summary>
        public bool IsUseExchangeCoupon()
        {
            HiddenField edit = Find<HiddenField>("UseExchangeCoupon");
            return edit != null && edit.Value != null && edit.Value.ToString() != string.Empty && Convert.ToInt32(edit.Value) != 0;
        }

        /// <summary>单据按品牌结算</summary>
        public bool BillUseLanvatoType()
        {
            HiddenField edit = lanvatoStr;
            return edit != null && edit.Value != null && edit.Value.ToString() != string.Empty;
        }

        /// <summary>表格不录入批号（没有可用的批号列）</summary>
        public bool noGoodsNumeberSelect(DataGrid grid)
        {
            if (grid == null) return true;
            Column column = grid.FindColumn("goodsnumber");
            return column == null || !column.IsVisible;
        }

        /// <summary>没有出库仓库的单据，把表头仓库写入数据的仓库字段</summary>
        public void SetSpecial_Ktype(IHashObject data, string idField, string nameField)
        {
            XWSelectorEdit edit = stockEdit ?? stockInEdit;
            if (edit == null) return;
            data[idField] = edit.Value;
            data[nameField] = edit.Text;
        }

        /// <summary>
        /// 表格当前的仓库：{名称, 编号}。入库表格取入库仓库，出库表格取出库仓库，其它取表头仓库（没有时取出库、
        /// 入库仓库）；没有仓库控件或还没选仓库时为null。
        /// </summary>
        public static string[] _GetCurentKInfo(DataGrid grid, GoodsBillUI pack)
        {
            XWSelectorEdit edit;
            if (grid != null && grid == pack.GridIn)
                edit = pack.stockInEdit;
            else if (grid != null && grid == pack.GridOut)
                edit = pack.stockOutEdit;
            else
                edit = pack.stockEdit ?? pack.stockOutEdit ?? pack.stockInEdit;
            if (edit == null || edit.Value == null || edit.Value.ToString() == string.Empty)
                return null;
            return new string[] { edit.Text, edit.Value.ToString() };
        }

        /// <summary>单据设置中该项的值（用户配置）</summary>
        public string GetBillSetValue(string name)
        {
            IHashObject config = UserConfigHash;
            return config == null ? string.Empty : config.GetValue<string>(name, string.Empty);
        }

        /// <summary>选择器选中的编号和名称写入单据上的选择框</summary>
        public void SetSelectorEdit(XWSelectorEdit edit, string typeid, string fullname)
        {
            edit.Text = fullname ?? string.Empty;
            edit.Value = typeid;
        }

        /// <summary>
        /// 把选中的单据数据填到本单据：表头取 values(单据的简单值，UIUtils.GetDependValues)，明细等列表只取
        /// lists 中列名的(如 details)，其余保留本单据正在录入的。
        /// </summary>
        public void UpdateUI(IHashObject data, IHashObject values, System.Collections.Generic.List<string> lists)
        {
            IHashObject bill = form.SaveData(true) ?? new HashObject();
            if (values != null)
            {
                foreach (System.Collections.Generic.KeyValuePair<string, object> pair in values)
                    bill[pair.Key] = pair.Value;
            }
            if (data != null && lists != null)
            {
                foreach (string name in lists)
                {
                    if (data.ContainsKey(name))
                        bill[name] = data[name];
                }
            }
            form.DataSource = bill;
        }

        private T Find<T>(string name) where T : class
        {
            return form.FindControl<T>(name);
        }

        public ReportAction acReport { get { return Find<ReportAction>("acReport"); } }
        public NumberEdit AfterPreference { get { return Find<NumberEdit>("AfterPreference"); } }
        public DateLimitEdit AlertDay { get { return Find<DateLimitEdit>("AlertDay"); } }
        public Control AllDiscount { get { return Find<Control>("AllDiscount"); } }
        public EditBase araptotal { get { return Find<EditBase>("araptotal"); } }
        public XWSelectorEdit AssetBusinessTypeSelect { get { return Find<XWSelectorEdit>("AssetBusinessTypeSelect"); } }
        public XWSelectorEdit Atype { get { return Find<XWSelectorEdit>("Atype"); } }
        public XWSelectorEdit Atypeid1CanSelect { get { return Find<XWSelectorEdit>("Atypeid1CanSelect"); } }
        public XWSelectorEdit Atypeid2CanSelect { get { return Find<XWSelectorEdit>("Atypeid2CanSelect"); } }
        public Button AuditBill { get { return Find<Button>("AuditBill"); } }
        public Button AuditBillProcess { get { return Find<Button>("AuditBillProcess"); } }
        public TextEdit BaoXiuCode { get { return Find<TextEdit>("BaoXiuCode"); } }
        public XWMenuButton BillAssistant { get { return Find<XWMenuButton>("BillAssistant"); } }
        public EditBase BillCode { get { return Find<EditBase>("BillCode"); } }
        public DateEdit BillDate { get { return Find<DateEdit>("BillDate"); } }
        public HiddenField BillNumberId { get { return Find<HiddenField>("BillNumberId"); } }
        public DropDownEdit BillProperty { get { return Find<DropDownEdit>("BillProperty"); } }
        public HiddenField BillTypeEdit { get { return Find<HiddenField>("BillType"); } }
        public Button btnAmortize { get { return Find<Button>("btnAmortize"); } }
        public Button btnBalance { get { return Find<Button>("btnBalance"); } }
        public Button btnCashGathering { get { return Find<Button>("btnCashGathering"); } }
        public Button btnClose { get { return Find<Button>("btnClose"); } }
        public Button btnPrint { get { return Find<Button>("btnPrint"); } }
        public Button btnRefresh { get { return Find<Button>("btnRefresh"); } }
        public Button btnSave { get { return Find<Button>("btnSave"); } }
        public IControl btnSendMessage { get { return Find<IControl>("btnSendMessage"); } }
        public IControl btnSendMessage1 { get { return Find<IControl>("btnSendMessage1"); } }
        public Button btnSelectBuybill { get { return Find<Button>("btnSelectBuybill"); } }
        public Button btnSelectExpense { get { return Find<Button>("btnSelectExpense"); } }
        public XWSelectorEdit Btype { get { return Find<XWSelectorEdit>("Btype"); } }
        public DateEdit BuyDate { get { return Find<DateEdit>("BuyDate"); } }
        public NumberEdit ChargeOffTotal { get { return Find<NumberEdit>("ChargeOffTotal"); } }
        public EditBase ChargeOffType { get { return Find<EditBase>("ChargeOffType"); } }
        public EditBase Checke { get { return Find<EditBase>("Checke"); } }
        public EditBase Checker { get { return Find<EditBase>("Checker"); } }
        public CheckBox ChkAllStock { get { return Find<CheckBox>("ChkAllStock"); } }
        public CheckBox chkBorrowToBuy { get { return Find<CheckBox>("chkBorrowToBuy"); } }
        public CheckBox chkCombinationStyle { get { return Find<CheckBox>("chkCombinationStyle"); } }
        public CheckBox chkLendToSale { get { return Find<CheckBox>("chkLendToSale"); } }
        public EditBase Comment { get { return Find<EditBase>("Comment"); } }
        public NumberEdit CompleteTotal { get { return Find<NumberEdit>("CompleteTotal"); } }
        public TextEdit Contrast { get { return Find<TextEdit>("Contrast"); } }
        public CheckBox costSaleCheck { get { return Find<CheckBox>("costSaleCheck"); } }
        public Button CouponInput { get { return Find<Button>("CouponInput"); } }
        public ExpandablePageControl CouponPanel { get { return Find<ExpandablePageControl>("CouponPanel"); } }
        public Run CouponPanelRun { get { return Find<Run>("CouponPanelRun"); } }
        public DropDownEdit Currency { get { return Find<DropDownEdit>("Currency"); } }
        public EditBase CusID { get { return Find<EditBase>("CusID"); } }
        public XWSelectorEdit Denominated { get { return Find<XWSelectorEdit>("Denominated"); } }
        public XWSelectorEdit Department { get { return Find<XWSelectorEdit>("Department"); } }
        public NumberEdit Discount { get { return Find<NumberEdit>("Discount"); } }
        public CheckBox DoStockCheckBillMergeQty { get { return Find<CheckBox>("DoStockCheckBillMergeQty"); } }
        public EditBase Draft { get { return Find<EditBase>("Draft"); } }
        public XWSelectorEdit DynamicBtype1 { get { return Find<XWSelectorEdit>("DynamicBtype1"); } }
        public XWSelectorEdit DynamicBtype2 { get { return Find<XWSelectorEdit>("DynamicBtype2"); } }
        public XWSelectorEdit edRAType { get { return Find<XWSelectorEdit>("edRAType"); } }
        public XWSelectorEdit Employee { get { return Find<XWSelectorEdit>("Employee"); } }
        public TextEdit ErrDes { get { return Find<TextEdit>("ErrDes"); } }
        public EditBase ExchangeRate { get { return Find<EditBase>("ExchangeRate"); } }
        public SelectorEdit Explain { get { return Find<SelectorEdit>("Explain"); } }
        public TextEdit FaPiaoCode { get { return Find<TextEdit>("FaPiaoCode"); } }
        public TextEdit FreightAddr { get { return Find<TextEdit>("FreightAddr"); } }
        public TextEdit FreightPerson { get { return Find<TextEdit>("FreightPerson"); } }
        public TextEdit FreightTel { get { return Find<TextEdit>("FreightTel"); } }
        public TextEdit GoodsNumber { get { return Find<TextEdit>("GoodsNumber"); } }
        public XWGrid Grid { get { return Find<XWGrid>("Grid"); } }
        public XWGrid GridCombination { get { return Find<XWGrid>("GridCombination"); } }
        public XWGrid GridFy { get { return Find<XWGrid>("GridFy"); } }
        public XWGrid GridIn { get { return Find<XWGrid>("GridIn"); } }
        public XWGrid GridOut { get { return Find<XWGrid>("GridOut"); } }
        public XWGrid GridPtype { get { return Find<XWGrid>("GridPtype"); } }
        public XWGrid GridRI { get { return Find<XWGrid>("GridRI"); } }
        public DropDownEdit GridSelect { get { return Find<DropDownEdit>("GridSelect"); } }
        public XWGrid GridServiceLimt { get { return Find<XWGrid>("GridServiceLimt"); } }
        public XWGrid GridServiceSpecial { get { return Find<XWGrid>("GridServiceSpecial"); } }
        public HiddenField hdnCouponInfo { get { return Find<HiddenField>("hdnCouponInfo"); } }
        public HiddenField hdnGridReadOnly { get { return Find<HiddenField>("hdnGridReadOnly"); } }
        public HiddenField hdnIfSaleBackSerialIn { get { return Find<HiddenField>("hdnIfSaleBackSerialIn"); } }
        public HiddenField hdnMultAccount { get { return Find<HiddenField>("hdnMultAccount"); } }
        public HiddenField hdnPreference { get { return Find<HiddenField>("hdnPreference"); } }
        public HiddenField IfMultiCode { get { return Find<HiddenField>("IfMultiCode"); } }
        public CheckBox IfWx { get { return Find<CheckBox>("IfWx"); } }
        public XWSelectorEdit InCarGoEdit { get { return Find<XWSelectorEdit>("InCarGo"); } }
        public Control initImport { get { return Find<Control>("initImport"); } }
        public NumberEdit InvoiceMoney { get { return Find<NumberEdit>("InvoiceMoney"); } }
        public CheckBox IsFreightMoney { get { return Find<CheckBox>("IsFreightMoney"); } }
        public HiddenField isini { get { return Find<HiddenField>("isini"); } }
        public CheckBox IsNeedTransport { get { return Find<CheckBox>("IsNeedTransport"); } }
        public TextEdit JieJianCode { get { return Find<TextEdit>("JieJianCode"); } }
        public HiddenField lanvatoStr { get { return Find<HiddenField>("lanvatoStr"); } }
        public Label lblTitle { get { return Find<Label>("lblTitle"); } }
        public TextEdit LinkAddr { get { return Find<TextEdit>("LinkAddr"); } }
        public EditBase LinkMan { get { return Find<EditBase>("LinkMan"); } }
        public EditBase LinkTel { get { return Find<EditBase>("LinkTel"); } }
        public Button LoadAuditBill { get { return Find<Button>("LoadAuditBill"); } }
        public Button LoadDraft { get { return Find<Button>("LoadDraft"); } }
        public Button LoadOrder { get { return Find<Button>("LoadOrder"); } }
        public HiddenField MultAtype { get { return Find<HiddenField>("MultAtype"); } }
        public Button MultAtypeSelect { get { return Find<Button>("MultAtypeSelect"); } }
        public HiddenField MultBrand { get { return Find<HiddenField>("MultBrand"); } }
        public NumberEdit NChargeOffTotal { get { return Find<NumberEdit>("NChargeOffTotal"); } }
        public NumberEdit NCompleteTotal { get { return Find<NumberEdit>("NCompleteTotal"); } }
        public NumberEdit NInvoiceMoney { get { return Find<NumberEdit>("NInvoiceMoney"); } }
        public XWSelectorEdit OutCarGoEdit { get { return Find<XWSelectorEdit>("OutCarGo"); } }
        public TextEdit PackWay { get { return Find<TextEdit>("PackWay"); } }
        public NumberEdit Preference { get { return Find<NumberEdit>("Preference"); } }
        public NumberEdit PreTotal { get { return Find<NumberEdit>("PreTotal"); } }
        public MenuItem PriceAdjust { get { return Find<MenuItem>("PriceAdjust"); } }
        public DropDownEdit PriceType { get { return Find<DropDownEdit>("PriceType"); } }
        public XWSelectorEdit Ptype { get { return Find<XWSelectorEdit>("Ptype"); } }
        public Button QueryPtype { get { return Find<Button>("QueryPtype"); } }
        public DateEdit ReachDate { get { return Find<DateEdit>("ReachDate"); } }
        public DateEdit RequestDate { get { return Find<DateEdit>("RequestDate"); } }
        public EditBase Retail { get { return Find<EditBase>("Retail"); } }
        public TextEdit Serial { get { return Find<TextEdit>("Serial"); } }
        public ExpandablePageControl SerialPanel { get { return Find<ExpandablePageControl>("SerialPanel"); } }
        public Run SerialPanelRun { get { return Find<Run>("SerialPanelRun"); } }
        public DropDownEdit SerialPrintNum { get { return Find<DropDownEdit>("SerialPrintNum"); } }
        public CheckBox SetVisible { get { return Find<CheckBox>("SetVisible"); } }
        public TextEdit ShowAllDiscount { get { return Find<TextEdit>("ShowAllDiscount"); } }
        public XWSelectorEdit Stock3 { get { return Find<XWSelectorEdit>("Stock3"); } }
        public HiddenField stockCheckWay { get { return Find<HiddenField>("stockCheckWay"); } }
        public XWSelectorEdit stockEdit { get { return Find<XWSelectorEdit>("Stock"); } }
        public DateLimitEdit StockInDeadline { get { return Find<DateLimitEdit>("StockInDeadline"); } }
        public XWSelectorEdit stockInEdit { get { return Find<XWSelectorEdit>("StockIn"); } }
        public XWSelectorEdit stockOutEdit { get { return Find<XWSelectorEdit>("StockOut"); } }
        public DateEdit StockQtyEndDate { get { return Find<DateEdit>("StockQtyEndDate"); } }
        public XWSelectorEdit Subsite { get { return Find<XWSelectorEdit>("Subsite"); } }
        public XWSelectorEdit SubsiteIn { get { return Find<XWSelectorEdit>("SubsiteIn"); } }
        public EditBase SupID { get { return Find<EditBase>("SupID"); } }
        public Label Tallyer { get { return Find<Label>("Tallyer"); } }
        public NumberEdit Tax { get { return Find<NumberEdit>("Tax"); } }
        public EditBase Tel { get { return Find<EditBase>("Tel"); } }
        public NumberEdit TotalExMoney { get { return Find<NumberEdit>("TotalExMoney"); } }
        public NumberEdit totalfreight { get { return Find<NumberEdit>("totalfreight"); } }
        public NumberEdit TotalInmoney { get { return Find<NumberEdit>("TotalInmoney"); } }
        public EditBase TotalMoney { get { return Find<EditBase>("TotalMoney"); } }
        public XWSelectorEdit TransCompany { get { return Find<XWSelectorEdit>("TransCompany"); } }
        public XWSelectorEdit Transport { get { return Find<XWSelectorEdit>("Transport"); } }
        public Label UpdateE { get { return Find<Label>("UpdateE"); } }
        public HiddenField UserConfig { get { return Find<HiddenField>("UserConfig"); } }
        public Button VaildataDraft { get { return Find<Button>("VaildataDraft"); } }
        public Button VaildataSave { get { return Find<Button>("VaildataSave"); } }
        public HiddenField VipCardKl { get { return Find<HiddenField>("VipCardKl"); } }
        public EditBase VipCardNo { get { return Find<EditBase>("VipCardNo"); } }
        public Label VipCardNote { get { return Find<Label>("VipCardNote"); } }
        public Button VipInput { get { return Find<Button>("VipInput"); } }
        public EditBase WareHouseOutDay { get { return Find<EditBase>("WareHouseOutDay"); } }
        public TextEdit WayBillcode { get { return Find<TextEdit>("WayBillcode"); } }
        public XWSelectorEdit WxMan { get { return Find<XWSelectorEdit>("WxMan"); } }
        public Label yftotal { get { return Find<Label>("yftotal"); } }
        public Label ystotal { get { return Find<Label>("ystotal"); } }
        public Label ysyftotal { get { return Find<Label>("ysyftotal"); } }
        public Label yuftotal { get { return Find<Label>("yuftotal"); } }
        public Label yustotal { get { return Find<Label>("yustotal"); } }
    }
}
