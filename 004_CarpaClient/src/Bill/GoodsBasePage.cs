/*
 * Ties a goods bill page, its form and the form's action together. The action reaches its page
 * through TargetPageAction, typed as IBillBasePage<GoodsBasePageAction>, so the page and the
 * action refer to each other only through these types. GoodsBasePageForm gives typed access to the
 * view's controls by name and looks each one up again on every read. The action holds the typed
 * form, a GoodsBillState that it creates on first read, the batch lists and the price mode. It
 * reads VchModel through the page's GoodsBill each time. On Initialize the action runs its base
 * set-up and then the page's own, and quitting hands the closing over to the page's
 * CustomFormClosing.
 */
using System.Collections;
using Carpa.Collections;
using CarpaServer.Bill.Proxy;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Bill
{
    /// <summary>
    /// A goods bill page (GoodsPage and its kinds), as the bill's logic (GoodsBill), its checks
    /// and the forms it opens see it; TAction is the action of its form.
    /// </summary>
    public interface IBillBasePage<TAction> where TAction : PageAction
    {
        /// <summary>The action of the page's form.</summary>
        TAction Action { get; }

        /// <summary>The page's data of the bill.</summary>
        IHashObject Data { get; }

        /// <summary>The logic of the bill the page shows.</summary>
        GoodsBill GoodsBill { get; }

        /// <summary>Sets the page up once its form has its server context (the action runs it).</summary>
        void Initialize();

        // The page's members that the runners and the page's action call through the page
        // (TargetPageAction); BillPage<S> declares them.
        void SetGridRowFocus(DataGrid grid);
        /// <summary>
        /// Takes the row's data object and returns nothing, so whatever the page works out can only
        /// reach the caller through that row object or through the page's own state.
        /// </summary>
        void GetBillCostPrice(IHashObject rowData);
        /// <summary>
        /// Takes no arguments and returns nothing, so it works entirely on the page's current form
        /// and bill.
        /// </summary>
        void DoBarCodeEntry();
        /// <summary>
        /// The only member here that returns a string. It maps the given bill name to a string that
        /// the caller then uses.
        /// </summary>
        string VchColConGetFeild(string billname);
        /// <summary>
        /// Takes the selector column itself, together with a flag, so the implementation works
        /// directly on that column object rather than on row data.
        /// </summary>
        void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice);
        /// <summary>
        /// The last two parameters are optional. A call that leaves them out passes grid as null
        /// and isImport as false, so every implementation must accept a null grid.
        /// </summary>
        void RowDataToGrid(IList list, int index, DataGrid grid = null, bool isImport = false);
        /// <summary>
        /// Parameterless and void, like DoPtypeMergerLast and CalcAfterPrefTotal below. A caller
        /// gets no result back and has to read the page or form state afterwards.
        /// </summary>
        void ReLoadProFinDetails();
        void DoPtypeMergerLast();
        /// <summary>
        /// Returns a yes/no answer for the given data and int level. The caller decides what to do
        /// from that bool alone, because no other result comes back.
        /// </summary>
        bool CheckHightAuditFlow(IHashObject hightData, int level);
        void CalcAfterPrefTotal();
        /// <summary>
        /// Read-only and typed as GoodsBasePageForm, the same type as the action's Form property,
        /// so callers reach the named controls of the page without a cast.
        /// </summary>
        GoodsBasePageForm Form { get; }
        void BindVchMode();
        /// <summary>
        /// Takes two objects: a data object and a row's data. Results can only be written into
        /// those objects or into the page.
        /// </summary>
        void GetCommissionTotal(IHashObject data, IHashObject rowData);
        void SetCellState(IHashObject data);
        /// <summary>
        /// IsDisDiscount and IsDisTax are parameterless bool queries. Each call asks the page
        /// again, and nothing is cached on this interface.
        /// </summary>
        bool IsDisDiscount();
        bool IsDisTax();
        /// <summary>
        /// This overload and the next differ only by the grid parameter. This one leaves the choice
        /// of grid to the page, while the next lets a caller name the grid the list goes into.
        /// </summary>
        void AfterPtypeSelectorToRowData(IList list);
        void AfterPtypeSelectorToRowData(DataGrid grid, IList list);
        /// <summary>
        /// Takes the object to combine and the grid it belongs to. The grid is required here,
        /// unlike in RowDataToGrid.
        /// </summary>
        void BarCodeCombine(IHashObject obj, DataGrid grid);
        void GetOneTrackPrice(IHashObject rowData);
        /// <summary>
        /// The first argument is the row being filled and the second is the selected data. Keep
        /// that order, because both have the same type and the compiler will not catch a swap.
        /// </summary>
        void DealSelectPtypeInfo(IHashObject rowData, IHashObject selectedData);
        void DealExpenseGridData();
        /// <summary>
        /// Receives the selector edit control itself, so the implementation changes that control
        /// directly.
        /// </summary>
        void SetSlTypeToEmpty(GraspXWSelectorEdit edit);
        // The page's hooks that the bill's save (PassBillClient) runs.
        IHashObject RebuildBillIndex(IHashObject billData);
        /// <summary>
        /// RebuildBillIndex, RebuildBillDetails and RebuildBillAccounts each return an IHashObject.
        /// An implementation may return the object it received or a new one, and the caller gets
        /// only what is returned.
        /// </summary>
        IHashObject RebuildBillDetails(IHashObject detail);
        /// <summary>
        /// Builds a list from the bill's data; the list's element type is not fixed by IList.
        /// </summary>
        IList BillAccounts(IHashObject billData);
        IHashObject RebuildBillAccounts(IHashObject data);
        /// <summary>
        /// Void and given only the bill data, so any change it makes lands in that data object or
        /// on the page.
        /// </summary>
        void SaveDraftVchTypeDeal(IHashObject data);
        /// <summary>
        /// A bool check that gets the bill data and the VchType, written with its full
        /// CarpaServer.Common.Proxy namespace. Returning false gives the caller a no.
        /// </summary>
        bool SaveAfterBillCheck(IHashObject data, CarpaServer.Common.Proxy.VchType vchType);
        /// <summary>
        /// Receives the bill object after the pass and returns nothing.
        /// </summary>
        void PassAfterToNewRefresh(IHashObject bill);
        /// <summary>
        /// Parameterless, so the page decides by itself how to close. GoodsBasePageAction.DoQuit
        /// calls only this when quitting.
        /// </summary>
        void CustomFormClosing();
        /// <summary>
        /// Takes the direction value lastOrNext, the open state, the current and new vchCode values
        /// and the VchType. The two int codes have the same type, so passing them in the wrong
        /// order still compiles.
        /// </summary>
        void NextAndForwardLoadBill(int lastOrNext, CarpaServer.Common.Proxy.BillOpenState billOpenState, int vchCode, int newVchCode, CarpaServer.Common.Proxy.VchType vchType);
    }

    /// <summary>
    /// The form of a goods bill page: the named controls of its view that the pages use, each
    /// found by its name in the loaded view.
    /// </summary>
    public class GoodsBasePageForm : Form
    {
        /// <summary>
        /// Every property in this class has the same shape: a getter that calls FindControl with a
        /// fixed name, and nothing is stored. Each read repeats the lookup, so a caller that reads
        /// one control many times in a loop can keep it in a local variable.
        /// </summary>
        public GraspButton Accept { get { return FindControl<GraspButton>("Accept"); } }
        public GraspButton AccountDetail { get { return FindControl<GraspButton>("AccountDetail"); } }
        public GraspNumberEdit AfterPrefTotal { get { return FindControl<GraspNumberEdit>("AfterPrefTotal"); } }
        public GraspButton AgainSettlement { get { return FindControl<GraspButton>("AgainSettlement"); } }
        public GraspNumberEdit AllowTotal { get { return FindControl<GraspNumberEdit>("AllowTotal"); } }
        public HPanel AskQuotePanel { get { return FindControl<HPanel>("AskQuotePanel"); } }
        /// <summary>
        /// AskQuotePanel, AskQuotePanel1 and AskQuotePanel2 are three separate lookups with three
        /// distinct keys. The numbered names refer to different controls and are not aliases.
        /// </summary>
        public HPanel AskQuotePanel1 { get { return FindControl<HPanel>("AskQuotePanel1"); } }
        public HPanel AskQuotePanel2 { get { return FindControl<HPanel>("AskQuotePanel2"); } }
        public GraspNumberEdit AssignTotal { get { return FindControl<GraspNumberEdit>("AssignTotal"); } }
        public GraspButton Attachment { get { return FindControl<GraspButton>("Attachment"); } }
        public GraspXWSelectorEdit Atype { get { return FindControl<GraspXWSelectorEdit>("Atype"); } }
        public HPanel AuditBlock { get { return FindControl<HPanel>("AuditBlock"); } }
        public GraspButton AutoAllot { get { return FindControl<GraspButton>("AutoAllot"); } }
        public GraspButton AutoAllotN { get { return FindControl<GraspButton>("AutoAllotN"); } }
        public GraspButton BarCodeEntry { get { return FindControl<GraspButton>("BarCodeEntry"); } }
        public GraspButton BarCodePrint { get { return FindControl<GraspButton>("BarCodePrint"); } }
        public GraspButton BarCodeSetting { get { return FindControl<GraspButton>("BarCodeSetting"); } }
        public GraspDateEdit BillDate { get { return FindControl<GraspDateEdit>("BillDate"); } }
        public GraspButton BillHelp { get { return FindControl<GraspButton>("BillHelp"); } }
        public GraspButton BillImport { get { return FindControl<GraspButton>("BillImport"); } }
        public GraspTextEdit BillInvNumber { get { return FindControl<GraspTextEdit>("BillInvNumber"); } }
        public GraspTextEdit BillNumber { get { return FindControl<GraspTextEdit>("BillNumber"); } }
        public GraspDropDownEdit BillType { get { return FindControl<GraspDropDownEdit>("BillType"); } }
        public HPanel BillTypePanel { get { return FindControl<HPanel>("BillTypePanel"); } }
        public GraspButton BtnYRYP { get { return FindControl<GraspButton>("BtnYRYP"); } }
        public GraspXWSelectorEdit Btype { get { return FindControl<GraspXWSelectorEdit>("Btype"); } }
        /// <summary>
        /// The type argument decides the property's type. BtypeDetail uses AlsaLixageButton while
        /// most buttons use GraspButton, and changing either type changes the property's type for
        /// every page that uses it.
        /// </summary>
        public AlsaLixageButton BtypeDetail { get { return FindControl<AlsaLixageButton>("BtypeDetail"); } }
        public HPanel ChangePanel1 { get { return FindControl<HPanel>("ChangePanel1"); } }
        public HPanel ChangePanel2 { get { return FindControl<HPanel>("ChangePanel2"); } }
        public HPanel ChangePanel3 { get { return FindControl<HPanel>("ChangePanel3"); } }
        /// <summary>
        /// ChangeQty1–3 and ChangeTotal1–3 are six independent lookups that follow the same
        /// numbering as ChangePanel1–3.
        /// </summary>
        public GraspNumberEdit ChangeQty1 { get { return FindControl<GraspNumberEdit>("ChangeQty1"); } }
        public GraspNumberEdit ChangeQty2 { get { return FindControl<GraspNumberEdit>("ChangeQty2"); } }
        public GraspNumberEdit ChangeQty3 { get { return FindControl<GraspNumberEdit>("ChangeQty3"); } }
        public GraspNumberEdit ChangeTotal1 { get { return FindControl<GraspNumberEdit>("ChangeTotal1"); } }
        public GraspNumberEdit ChangeTotal2 { get { return FindControl<GraspNumberEdit>("ChangeTotal2"); } }
        public GraspNumberEdit ChangeTotal3 { get { return FindControl<GraspNumberEdit>("ChangeTotal3"); } }
        public CheckBox CheckItemSalePrint { get { return FindControl<CheckBox>("CheckItemSalePrint"); } }
        public CheckBox CheckOver { get { return FindControl<CheckBox>("CheckOver"); } }
        /// <summary>
        /// The string key is what finds the control. Property names keep the exact spelling of the
        /// view's control names, including lower-case ones like chkPrintDown, so a property can be
        /// renamed but the string must stay the same as the view's name.
        /// </summary>
        public CheckBox chkPrintDown { get { return FindControl<CheckBox>("chkPrintDown"); } }
        public GraspButton ChoosePY { get { return FindControl<GraspButton>("ChoosePY"); } }
        public GraspDropDownEdit CkPrice { get { return FindControl<GraspDropDownEdit>("CkPrice"); } }
        /// <summary>
        /// HiddenField members such as CkPriceValue, Draft, VchCode and VchType are looked up just
        /// like the visible inputs; the form makes no difference between them.
        /// </summary>
        public HiddenField CkPriceValue { get { return FindControl<HiddenField>("CkPriceValue"); } }
        public GraspButton CollectionProcess { get { return FindControl<GraspButton>("CollectionProcess"); } }
        public HiddenField CustomHeaderModifyData { get { return FindControl<HiddenField>("CustomHeaderModifyData"); } }
        public HPanel CustomPanel1 { get { return FindControl<HPanel>("CustomPanel1"); } }
        public HPanel CustomPanel2 { get { return FindControl<HPanel>("CustomPanel2"); } }
        public GraspNumberEdit DefDiscount { get { return FindControl<GraspNumberEdit>("DefDiscount"); } }
        public GraspButton DeleteBtn { get { return FindControl<GraspButton>("DeleteBtn"); } }
        public GraspButton DeleteDJ { get { return FindControl<GraspButton>("DeleteDJ"); } }
        public GraspXWSelectorEdit Dhorder { get { return FindControl<GraspXWSelectorEdit>("Dhorder"); } }
        public GraspTextLabel DisArApAndGoods { get { return FindControl<GraspTextLabel>("DisArApAndGoods"); } }
        public HiddenField DiscountCard { get { return FindControl<HiddenField>("DiscountCard"); } }
        public HPanel DisplayHeaderPanel { get { return FindControl<HPanel>("DisplayHeaderPanel"); } }
        /// <summary>
        /// DistPage is the one PageControl here, while TabPage1 and TabPage2 are looked up
        /// separately by their own names.
        /// </summary>
        public PageControl DistPage { get { return FindControl<PageControl>("DistPage"); } }
        public GraspNumberEdit DivideTotal { get { return FindControl<GraspNumberEdit>("DivideTotal"); } }
        public HiddenField Draft { get { return FindControl<HiddenField>("Draft"); } }
        public GraspXWSelectorEdit Dtype { get { return FindControl<GraspXWSelectorEdit>("Dtype"); } }
        public AlsaLixageButton EmployDetail { get { return FindControl<AlsaLixageButton>("EmployDetail"); } }
        public GraspDateEdit EndDate { get { return FindControl<GraspDateEdit>("EndDate"); } }
        public GraspXWSelectorEdit Etype { get { return FindControl<GraspXWSelectorEdit>("Etype"); } }
        public GraspGrid ExpenseGrid { get { return FindControl<GraspGrid>("ExpenseGrid"); } }
        public HPanel ExpensePanel { get { return FindControl<HPanel>("ExpensePanel"); } }
        public HiddenField Extend { get { return FindControl<HiddenField>("Extend"); } }
        public GraspXWSelectorEdit FeeAccount { get { return FindControl<GraspXWSelectorEdit>("FeeAccount"); } }
        public GraspXWSelectorEdit FeeAtype { get { return FindControl<GraspXWSelectorEdit>("FeeAtype"); } }
        public GraspButton FeeAutoAllot { get { return FindControl<GraspButton>("FeeAutoAllot"); } }
        public GraspXWSelectorEdit FeeBtype { get { return FindControl<GraspXWSelectorEdit>("FeeBtype"); } }
        public HiddenField FeeMultAccount { get { return FindControl<HiddenField>("FeeMultAccount"); } }
        public GraspButton FeeMultPay { get { return FindControl<GraspButton>("FeeMultPay"); } }
        public HPanel FeePanel { get { return FindControl<HPanel>("FeePanel"); } }
        public GraspNumberEdit FeePayTotal { get { return FindControl<GraspNumberEdit>("FeePayTotal"); } }
        public GraspNumberEdit FeeTotal { get { return FindControl<GraspNumberEdit>("FeeTotal"); } }
        public GraspDropDownEdit FeeType { get { return FindControl<GraspDropDownEdit>("FeeType"); } }
        public HiddenField FMaxdlyorder { get { return FindControl<HiddenField>("FMaxdlyorder"); } }
        public AlsaLixageButton ForwardBill { get { return FindControl<AlsaLixageButton>("ForwardBill"); } }
        public GraspButton FullPromo { get { return FindControl<GraspButton>("FullPromo"); } }
        public GraspXWSelectorEdit GatherBtype { get { return FindControl<GraspXWSelectorEdit>("GatherBtype"); } }
        public GraspDateEdit GatherDate { get { return FindControl<GraspDateEdit>("GatherDate"); } }
        public GraspNumberEdit GatherTotal { get { return FindControl<GraspNumberEdit>("GatherTotal"); } }
        public GraspButton GetProfitCalcDetail { get { return FindControl<GraspButton>("GetProfitCalcDetail"); } }
        /// <summary>
        /// Grid and Grid2 are two separate GraspGrid lookups, and ExpenseGrid is a third. A page
        /// that works with several grids picks the one it needs by property.
        /// </summary>
        public GraspGrid Grid { get { return FindControl<GraspGrid>("Grid"); } }
        public GraspGrid Grid2 { get { return FindControl<GraspGrid>("Grid2"); } }
        public VPanel GridPanel { get { return FindControl<VPanel>("GridPanel"); } }
        public HiddenField HidBillType { get { return FindControl<HiddenField>("HidBillType"); } }
        public HiddenField HightAudit { get { return FindControl<HiddenField>("HightAudit"); } }
        public HiddenField HightAuditFlag { get { return FindControl<HiddenField>("HightAuditFlag"); } }
        public HiddenField Integral { get { return FindControl<HiddenField>("Integral"); } }
        public HPanel InvoiceFreePanel { get { return FindControl<HPanel>("InvoiceFreePanel"); } }
        public GraspDropDownEdit InvoiceMode { get { return FindControl<GraspDropDownEdit>("InvoiceMode"); } }
        public GraspTextEdit InvoiceNumber { get { return FindControl<GraspTextEdit>("InvoiceNumber"); } }
        public HPanel InvoicePanel { get { return FindControl<HPanel>("InvoicePanel"); } }
        public HiddenField InvoiceRepeat { get { return FindControl<HiddenField>("InvoiceRepeat"); } }
        public GraspDropDownEdit InvoiceType { get { return FindControl<GraspDropDownEdit>("InvoiceType"); } }
        public HiddenField IsKeyPressed { get { return FindControl<HiddenField>("IsKeyPressed"); } }
        public HiddenField IsPos { get { return FindControl<HiddenField>("IsPos"); } }
        public HiddenField IsPrintPost { get { return FindControl<HiddenField>("IsPrintPost"); } }
        public HiddenField IsRetail { get { return FindControl<HiddenField>("IsRetail"); } }
        /// <summary>
        /// The hotkeys are looked up by name just like the visible controls. Adding a key means
        /// adding a matching name in the view and a property here with the same string.
        /// </summary>
        public Hotkey KeyCtrlD { get { return FindControl<Hotkey>("KeyCtrlD"); } }
        public Hotkey KeyCtrlG { get { return FindControl<Hotkey>("KeyCtrlG"); } }
        public Hotkey KeyCtrlShiftL { get { return FindControl<Hotkey>("KeyCtrlShiftL"); } }
        public Hotkey KeyCtrlShiftN { get { return FindControl<Hotkey>("KeyCtrlShiftN"); } }
        public Hotkey KeyCtrlU { get { return FindControl<Hotkey>("KeyCtrlU"); } }
        public Hotkey KeyF1 { get { return FindControl<Hotkey>("KeyF1"); } }
        public Hotkey KeyF11 { get { return FindControl<Hotkey>("KeyF11"); } }
        public Hotkey KeyF12 { get { return FindControl<Hotkey>("KeyF12"); } }
        public Hotkey KeyF2 { get { return FindControl<Hotkey>("KeyF2"); } }
        public Hotkey KeyF3 { get { return FindControl<Hotkey>("KeyF3"); } }
        public Hotkey KeyF4 { get { return FindControl<Hotkey>("KeyF4"); } }
        public Hotkey KeyF5 { get { return FindControl<Hotkey>("KeyF5"); } }
        public Hotkey KeyF6 { get { return FindControl<Hotkey>("KeyF6"); } }
        public Hotkey KeyF7 { get { return FindControl<Hotkey>("KeyF7"); } }
        public Hotkey KeyF8 { get { return FindControl<Hotkey>("KeyF8"); } }
        public Hotkey KeyF9 { get { return FindControl<Hotkey>("KeyF9"); } }
        public Hotkey KeyIns { get { return FindControl<Hotkey>("KeyIns"); } }
        /// <summary>
        /// Ktype and Ktype2 are two distinct selector edits with their own keys.
        /// </summary>
        public GraspXWSelectorEdit Ktype { get { return FindControl<GraspXWSelectorEdit>("Ktype"); } }
        public GraspXWSelectorEdit Ktype2 { get { return FindControl<GraspXWSelectorEdit>("Ktype2"); } }
        /// <summary>
        /// lblAutoUpdate is a HiddenField even though it has a label-style name, while lblGather,
        /// lblTitle and lblVipCard are Label controls. Go by the type argument, not by the name.
        /// </summary>
        public HiddenField lblAutoUpdate { get { return FindControl<HiddenField>("lblAutoUpdate"); } }
        public Label lblGather { get { return FindControl<Label>("lblGather"); } }
        public Label lblTitle { get { return FindControl<Label>("lblTitle"); } }
        public Label lblVipCard { get { return FindControl<Label>("lblVipCard"); } }
        public HiddenField lblVipCardID { get { return FindControl<HiddenField>("lblVipCardID"); } }
        public Label lblVipDiscountname { get { return FindControl<Label>("lblVipDiscountname"); } }
        public Label lblVipName { get { return FindControl<Label>("lblVipName"); } }
        public Label lblVipTotal { get { return FindControl<Label>("lblVipTotal"); } }
        public GraspXWSelectorEdit LendAtype { get { return FindControl<GraspXWSelectorEdit>("LendAtype"); } }
        public GraspTextEdit LinkMan { get { return FindControl<GraspTextEdit>("LinkMan"); } }
        public GraspTextEdit LinkPhone { get { return FindControl<GraspTextEdit>("LinkPhone"); } }
        public HiddenField LsRetail { get { return FindControl<HiddenField>("LsRetail"); } }
        public HiddenField lsSave { get { return FindControl<HiddenField>("lsSave"); } }
        public HiddenField lsVipPrice { get { return FindControl<HiddenField>("lsVipPrice"); } }
        public GraspDropDownEdit LXtype { get { return FindControl<GraspDropDownEdit>("LXtype"); } }
        public GraspXWSelectorEdit Mdtype { get { return FindControl<GraspXWSelectorEdit>("Mdtype"); } }
        public HiddenField MenID { get { return FindControl<HiddenField>("MenID"); } }
        public GraspNumberEdit Money { get { return FindControl<GraspNumberEdit>("Money"); } }
        public HPanel MoneyPanel { get { return FindControl<HPanel>("MoneyPanel"); } }
        public GraspXWSelectorEdit Mtype { get { return FindControl<GraspXWSelectorEdit>("Mtype"); } }
        public HiddenField MultAccount { get { return FindControl<HiddenField>("MultAccount"); } }
        public GraspButton MultPay { get { return FindControl<GraspButton>("MultPay"); } }
        public AlsaLixageButton NextBill { get { return FindControl<AlsaLixageButton>("NextBill"); } }
        public GraspXWSelectorEdit Opttype { get { return FindControl<GraspXWSelectorEdit>("Opttype"); } }
        public GraspNumberEdit Part { get { return FindControl<GraspNumberEdit>("Part"); } }
        public GraspButton PlanDetail { get { return FindControl<GraspButton>("PlanDetail"); } }
        public GraspNumberEdit PreferenedTotal { get { return FindControl<GraspNumberEdit>("PreferenedTotal"); } }
        public GraspNumberEdit PreferenTotal { get { return FindControl<GraspNumberEdit>("PreferenTotal"); } }
        public HPanel PreferenTotalPanel { get { return FindControl<HPanel>("PreferenTotalPanel"); } }
        public GraspXWSelectorEdit PriceType { get { return FindControl<GraspXWSelectorEdit>("PriceType"); } }
        /// <summary>
        /// PrintReport is a ReportAction, and XWBarcodePrint further down is a BarcodePrint.
        /// FindControl is used here for more than input controls.
        /// </summary>
        public ReportAction PrintReport { get { return FindControl<ReportAction>("PrintReport"); } }
        public GraspButton ProcessingFeeAutoAllot { get { return FindControl<GraspButton>("ProcessingFeeAutoAllot"); } }
        public GraspButton ProcessingFeeFeeInvoiceAutoAllot { get { return FindControl<GraspButton>("ProcessingFeeFeeInvoiceAutoAllot"); } }
        public GraspNumberEdit ProcessingFeeInvoiceTotal { get { return FindControl<GraspNumberEdit>("ProcessingFeeInvoiceTotal"); } }
        public HPanel ProcessingFeePanel { get { return FindControl<HPanel>("ProcessingFeePanel"); } }
        public GraspNumberEdit ProcessingFeeTotal { get { return FindControl<GraspNumberEdit>("ProcessingFeeTotal"); } }
        public GraspButton ProductSelect { get { return FindControl<GraspButton>("ProductSelect"); } }
        public GraspXWSelectorEdit ProfitAtype { get { return FindControl<GraspXWSelectorEdit>("ProfitAtype"); } }
        public GraspDateEdit ProfitBeginData { get { return FindControl<GraspDateEdit>("ProfitBeginData"); } }
        public GraspButton ProfitCalc { get { return FindControl<GraspButton>("ProfitCalc"); } }
        public GraspButton ProfitCalcSet { get { return FindControl<GraspButton>("ProfitCalcSet"); } }
        public GraspDateEdit ProfitEndData { get { return FindControl<GraspDateEdit>("ProfitEndData"); } }
        public HPanel ProfitPanel { get { return FindControl<HPanel>("ProfitPanel"); } }
        public HiddenField PRTypeid { get { return FindControl<HiddenField>("PRTypeid"); } }
        public GraspXWSelectorEdit Ptype { get { return FindControl<GraspXWSelectorEdit>("Ptype"); } }
        public GraspButton PtypeCodeSwith { get { return FindControl<GraspButton>("PtypeCodeSwith"); } }
        public AlsaLixageButton PtypeDetail { get { return FindControl<AlsaLixageButton>("PtypeDetail"); } }
        public GraspButton PtypeMerger { get { return FindControl<GraspButton>("PtypeMerger"); } }
        public AlsaLixageButton QRCode { get { return FindControl<AlsaLixageButton>("QRCode"); } }
        /// <summary>
        /// Quit is the only GraspCancelButton in the form.
        /// </summary>
        public GraspCancelButton Quit { get { return FindControl<GraspCancelButton>("Quit"); } }
        public GraspButton Quotation { get { return FindControl<GraspButton>("Quotation"); } }
        public AlsaLixageButton RefreshButton { get { return FindControl<AlsaLixageButton>("RefreshButton"); } }
        public HiddenField retailIsSave { get { return FindControl<HiddenField>("retailIsSave"); } }
        public GraspButton SaleOrder { get { return FindControl<GraspButton>("SaleOrder"); } }
        public HiddenField SaveCardID { get { return FindControl<HiddenField>("SaveCardID"); } }
        public GraspButton SaveSettlement { get { return FindControl<GraspButton>("SaveSettlement"); } }
        public GraspButton SelectDD { get { return FindControl<GraspButton>("SelectDD"); } }
        public GraspButton SelectDJ { get { return FindControl<GraspButton>("SelectDJ"); } }
        public HiddenField SelectNumber { get { return FindControl<HiddenField>("SelectNumber"); } }
        /// <summary>
        /// SelectVch is the only GraspXWMenuButton; SelectVchType is its own HiddenField with a
        /// separate key.
        /// </summary>
        public GraspXWMenuButton SelectVch { get { return FindControl<GraspXWMenuButton>("SelectVch"); } }
        public HiddenField SelectVchType { get { return FindControl<HiddenField>("SelectVchType"); } }
        public HPanel ShippingPanel { get { return FindControl<HPanel>("ShippingPanel"); } }
        public GraspDateEdit StartDate { get { return FindControl<GraspDateEdit>("StartDate"); } }
        public GraspDropDownEdit StatusType { get { return FindControl<GraspDropDownEdit>("StatusType"); } }
        public HiddenField StatusTypeValue { get { return FindControl<HiddenField>("StatusTypeValue"); } }
        public GraspXWSelectorEdit Stype { get { return FindControl<GraspXWSelectorEdit>("Stype"); } }
        public GraspTextEdit Summary { get { return FindControl<GraspTextEdit>("Summary"); } }
        public GraspDropDownEdit SwitchType { get { return FindControl<GraspDropDownEdit>("SwitchType"); } }
        public TabPage TabPage1 { get { return FindControl<TabPage>("TabPage1"); } }
        public TabPage TabPage2 { get { return FindControl<TabPage>("TabPage2"); } }
        public HPanel TopPane1 { get { return FindControl<HPanel>("TopPane1"); } }
        public HPanel TopPane2 { get { return FindControl<HPanel>("TopPane2"); } }
        public HPanel TopPane3 { get { return FindControl<HPanel>("TopPane3"); } }
        public HPanel TopPane4 { get { return FindControl<HPanel>("TopPane4"); } }
        public HPanel TopPane4Spacer { get { return FindControl<HPanel>("TopPane4Spacer"); } }
        public HiddenField VchCode { get { return FindControl<HiddenField>("VchCode"); } }
        public GraspButton VchExpense { get { return FindControl<GraspButton>("VchExpense"); } }
        /// <summary>
        /// This VchType property has the same name as the CarpaServer.Common.Proxy.VchType type
        /// that the interface refers to with its full namespace.
        /// </summary>
        public HiddenField VchType { get { return FindControl<HiddenField>("VchType"); } }
        public GraspButton ViewBill { get { return FindControl<GraspButton>("ViewBill"); } }
        public AlsaLixageButton ViewCodeBill { get { return FindControl<AlsaLixageButton>("ViewCodeBill"); } }
        public AlsaLixageButton ViewDownBill { get { return FindControl<AlsaLixageButton>("ViewDownBill"); } }
        public AlsaLixageButton ViewUpBill { get { return FindControl<AlsaLixageButton>("ViewUpBill"); } }
        public GraspButton VipCard { get { return FindControl<GraspButton>("VipCard"); } }
        public HiddenField VipCardTypeID { get { return FindControl<HiddenField>("VipCardTypeID"); } }
        public HiddenField vipdiscount { get { return FindControl<HiddenField>("vipdiscount"); } }
        public HiddenField VipMultAccount { get { return FindControl<HiddenField>("VipMultAccount"); } }
        public HPanel VipPanel { get { return FindControl<HPanel>("VipPanel"); } }
        public VPanel VipPanelParent { get { return FindControl<VPanel>("VipPanelParent"); } }
        public GraspButton Voucher { get { return FindControl<GraspButton>("Voucher"); } }
        /// <summary>
        /// The two print members have different types: XWBarcodePrint is a BarcodePrint and XWPrint
        /// is a GraspXWPrintButton.
        /// </summary>
        public BarcodePrint XWBarcodePrint { get { return FindControl<BarcodePrint>("XWBarcodePrint"); } }
        public GraspXWPrintButton XWPrint { get { return FindControl<GraspXWPrintButton>("XWPrint"); } }
        public GraspNumberEdit YRYPTotal { get { return FindControl<GraspNumberEdit>("YRYPTotal"); } }
        public GraspXWSelectorEdit Zctype { get { return FindControl<GraspXWSelectorEdit>("Zctype"); } }
        /// <summary>
        /// Ztype is the last lookup. The class adds no fields or logic of its own beyond these
        /// getters.
        /// </summary>
        public GraspXWSelectorEdit Ztype { get { return FindControl<GraspXWSelectorEdit>("Ztype"); } }
    }

    /// <summary>
    /// The action of a goods bill page's form: the form, the page it belongs to
    /// (TargetPageAction), the bill's state and the page service.
    /// </summary>
    public class GoodsBasePageAction : PageAction<GoodsBasePageForm, GoodsBasePageServiceProxy>
    {
        /// <summary>
        /// Backing field for GoodsBillState. It stays null until the property is first read or set.
        /// </summary>
        private GoodsBillState _goodsBillState;

        /// <summary>The form (the page hands its own form to the action it creates).</summary>
        public new GoodsBasePageForm Form
        {
            // The getter returns base.Form, which the hiding property exposes with the narrower
            // GoodsBasePageForm type.
            get { return base.Form; }
            // The setter goes through the base class's SetForm, and this class keeps no copy of
            // the form.
            set { SetForm(value); }
        }

        /// <summary>The bill page that owns this form.</summary>
        public IBillBasePage<GoodsBasePageAction> TargetPageAction { get; set; }

        /// <summary>The model of the bill the page shows (its GoodsBill's BillModel, as the page's VchModel).</summary>
        public IBillClientModel VchModel
        {
            // With no page attached this returns null. Otherwise it reads the page's
            // GoodsBill.BillModel on every access, so a page that replaces its bill is seen on the
            // next read.
            get { return TargetPageAction == null ? null : TargetPageAction.GoodsBill.BillModel; }
        }

        /// <summary>The state of the bill (how it was opened, what is being done, how it is saved).</summary>
        public GoodsBillState GoodsBillState
        {
            // Creates the state on first read and then keeps it. For example, a first read finds
            // the field null, stores a new GoodsBillState and returns it, and a second read
            // returns that same object.
            get { return _goodsBillState ?? (_goodsBillState = new GoodsBillState()); }
            // Setting null clears the field, so the next read creates a fresh GoodsBillState
            // instead of returning null.
            set { _goodsBillState = value; }
        }

        /// <summary>The price mode of the page's grids ("R", "I", "S", ...; empty: the bill type's own).</summary>
        public string cmode { get; set; }

        /// <summary>The page that opened this bill for a batch (print, post, modify): it is told when the bill is done.</summary>
        public PageAction BathPageAction { get; set; }

        /// <summary>The bills of a batch print, and of a batch post, this bill is one of (ShowBillHelper hands them on).</summary>
        public IList BathPrintList { get; set; }

        /// <summary>
        /// Stored next to BathPrintList; this class only holds both lists and never reads them.
        /// </summary>
        public IList BathPostBillList { get; set; }

        /// <summary>Runs the page's own set-up once the form has its server context.</summary>
        public override void Initialize()
        {
            // The base set-up runs first, so the page's Initialize below starts only after the
            // base action has finished its own set-up.
            base.Initialize();
            // When no page is attached, only the base set-up runs and no error is raised.
            if (TargetPageAction != null) TargetPageAction.Initialize();
        }

        /// <summary>The page's quit: the page closes its form (BillPage's CustomFormClosing; a page kind that asks first overrides it).</summary>
        public void DoQuit(object sender, System.EventArgs e)
        {
            // Has the shape of an event handler, but sender and e are not used. Everything about
            // quitting is left to the page's CustomFormClosing.
            TargetPageAction.CustomFormClosing();
        }
    }
}
