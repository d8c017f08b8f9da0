/*
 * Binds a form's named controls to typed fields and connects their events to a SystemConfigAction.
 * InitializeAction first looks up each control by name through GetControl and stores it. A notice
 * label and two hotkeys are kept only as locals. It then casts the form's Action to
 * SystemConfigAction and subscribes that object's methods to the Loaded event, label, button and
 * checkbox clicks, editor Change events, one Validate event and both hotkeys. The form itself
 * reacts to nothing; all behavior lives in those handlers, and every field stays null until
 * InitializeAction has run.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{
    /// <summary>
    /// Each field below is filled from the control named by the matching string literal in
    /// InitializeAction. Only that string decides which control is found, so renaming a field does
    /// not change which control it receives, but editing a string does.
    /// </summary>
    public class SystemConfigForm : Form
    {
        /// <summary>
        /// The five hidden fields are only assigned in this class and have no handlers, so any
        /// value they hold is read or set from outside it.
        /// </summary>
        internal HiddenField hdAssets;

        internal HiddenField isOpen;

        internal HiddenField isIfBillCode;

        internal HiddenField isNoBillCode;

        internal HiddenField isPassOneDay;

        /// <summary>
        /// Block containers such as topBlockLarge, rightVBlock and dykz are only looked up and
        /// stored; no event of any block or panel is subscribed in this class.
        /// </summary>
        internal VBlock topBlockLarge;

        /// <summary>
        /// lbl0 through lbl8 share one Click handler, doChangeBtn, so that one method serves nine
        /// labels and can only tell them apart through the arguments of the event it receives.
        /// </summary>
        internal Label lbl0;

        internal Label lbl1;

        internal Label lbl2;

        internal Label lbl3;

        internal Label lbl4;

        internal Label lbl5;

        internal Label lbl6;

        internal Label lbl7;

        /// <summary>
        /// Spacer looked up next to lbl8 and kept in a field; it takes part in no event wiring.
        /// </summary>
        internal VSpacer lbl8VSpacer;

        internal Label lbl8;

        /// <summary>
        /// Its Click runs action.save, the same handler the second hotkey runs, so any change to
        /// save affects both the button and the shortcut.
        /// </summary>
        internal ImageButton btnconfirm;

        internal VBlock rightVBlock;

        /// <summary>
        /// Page control looked up by name and stored; none of its events is subscribed here, so any
        /// page switching is done by code outside this class.
        /// </summary>
        internal PageControl pcNav;

        internal VPanel zths;

        /// <summary>
        /// Subscribed through Click rather than Change, as are aloneusebsys, useserviceproduct,
        /// mnglendserial, combinationproduct, ckBillGroup and the wired bill-group boxes; the other
        /// checkboxes that get handlers use Change. Click and Change are distinct events of the
        /// control, so moving a handler from one to the other changes what triggers it.
        /// </summary>
        internal CheckBox stypeindependentopen;

        internal CheckBox ifuseproducedate;

        internal CheckBox aloneusebsys;

        /// <summary>
        /// Its Change runs doifusegoodsnumberChange; the label declared next to it is a separate
        /// field and gets no handler.
        /// </summary>
        internal CheckBox ifusegoodsnumber;

        internal Label lblIfusegoodsnumber;

        /// <summary>
        /// Only the checkbox is wired, to doLanvatoType on Change; the panel HpUseLanvatoType and
        /// the drop-down LanvatoControlLineOfCredit are stored without handlers.
        /// </summary>
        internal CheckBox ckLanvatoType;

        internal HPanel HpUseLanvatoType;

        internal DropDownEdit LanvatoControlLineOfCredit;

        /// <summary>
        /// Change runs doIfUseValidDate; ifuseproducedate above uses the same Change event with its
        /// own handler, doifuseproducedate.
        /// </summary>
        internal CheckBox IfUseValidDate;

        internal CheckBox innerstypesaleralation;

        /// <summary>
        /// innerstypesaleralation and mngcargospace run doChangeInnerStypesaleRalation and
        /// doMngcargospace on Change, while useserviceproduct after them runs SelectedSP on Click.
        /// </summary>
        internal CheckBox mngcargospace;

        internal CheckBox useserviceproduct;

        /// <summary>
        /// Link button stored without a Click handler in this class.
        /// </summary>
        internal LinkButton downloadvoucher;

        /// <summary>
        /// Change runs doAllowNegativeStock; the label lblAllowNegativeStock beside it has no
        /// handler.
        /// </summary>
        internal CheckBox AllowNegativeStock;

        internal Label lblAllowNegativeStock;

        internal CheckBox isfreeitem;

        /// <summary>
        /// BtypeAll and BtypeAll1 are two distinct checkboxes, each looked up under its own name,
        /// and neither is given a handler here.
        /// </summary>
        internal CheckBox BtypeAll;

        internal CheckBox BtypeAll1;

        /// <summary>
        /// isforeigncurrency runs isforeigncurrencySave on Change, just as isfreeitem runs
        /// isfreeitemSave and doubleunit runs doubleunitSave; ischangeunit next to them has no
        /// handler.
        /// </summary>
        internal CheckBox isforeigncurrency;

        internal CheckBox AccountingType;

        internal CheckBox doubleunit;

        internal CheckBox ischangeunit;

        /// <summary>
        /// Drop-down whose Change runs DoAssetChange; the hidden field hdAssets is a separate
        /// control and is not wired to it in this class.
        /// </summary>
        internal DropDownEdit assets;

        internal VPanel txhy;

        /// <summary>
        /// The only control with two subscriptions: Change runs doSysmngserialChange and Click runs
        /// doMngSerial. Whether one user click raises both events, and in which order, is up to the
        /// control, not this class.
        /// </summary>
        internal CheckBox Sysmngserial;

        internal CheckBox SerialRelation;

        /// <summary>
        /// Click runs doMngLendSerial, while SerialRelation above uses Change with
        /// doSerialRelationChange.
        /// </summary>
        internal CheckBox mnglendserial;

        internal VPanel tzgn;

        /// <summary>
        /// ckNav, ckIndex and ckOA are stored without handlers; isinvoice after them runs
        /// doChangeIsInvoice on Change.
        /// </summary>
        internal CheckBox ckNav;

        internal CheckBox ckIndex;

        internal CheckBox ckOA;

        internal CheckBox isinvoice;

        internal VPanel cbcssz;

        /// <summary>
        /// One of five radio-button lists in this form; only this one and ifusepallotcostprice get
        /// a Change handler, here onCostingChange.
        /// </summary>
        internal RadioButtonList costing;

        /// <summary>
        /// Its Change handler on the action has the same name, allowtbbillcostprice, as this field;
        /// they are different members of different types.
        /// </summary>
        internal CheckBox allowtbbillcostprice;

        /// <summary>
        /// The panel and its checkbox costdeliverycancalbill have no handlers. In this cost group
        /// only costing, allowtbbillcostprice, countcostbybilldate and independentoutprice are
        /// wired.
        /// </summary>
        internal VPanel costdeliverycancalbillPanel;

        internal CheckBox costdeliverycancalbill;

        internal CheckBox allowczbillcostprice;

        internal CheckBox countcostbybilldate;

        internal HPanel HpIsUseAcSystem;

        internal CheckBox independentoutprice;

        internal CheckBox costpricechange;

        internal VPanel xswssz;

        /// <summary>
        /// First of eight editor and checkbox pairs: qty, price, total, discount, tax,
        /// exchangeRate, percentage and translateRate, each followed by a NumberFormat checkbox.
        /// Every SpinEdit's Change runs the one shared onchange handler, while no NumberFormat
        /// checkbox gets a handler. A new pair that should behave like these needs a field, a
        /// lookup and an onchange subscription.
        /// </summary>
        internal SpinEdit qty;

        internal CheckBox qtyNumberFormat;

        internal SpinEdit price;

        internal CheckBox priceNumberFormat;

        internal SpinEdit total;

        internal CheckBox totalNumberFormat;

        internal SpinEdit discount;

        internal CheckBox discountNumberFormat;

        internal SpinEdit tax;

        internal CheckBox taxNumberFormat;

        internal SpinEdit exchangeRate;

        internal CheckBox exchangeRateNumberFormat;

        internal SpinEdit percentage;

        internal CheckBox percentageNumberFormat;

        internal SpinEdit translateRate;

        internal CheckBox translateRateNumberFormat;

        internal VPanel djgssz;

        /// <summary>
        /// Radio-button list stored without a handler. The same goes for the labels lbltax and
        /// lblall, which are not part of the lbl0 to lbl8 set wired to doChangeBtn.
        /// </summary>
        internal RadioButtonList gridtype;

        internal Label lbltax;

        internal Label lblall;

        internal HPanel taxset;

        /// <summary>
        /// Number editor with no event wiring, unlike zekouvalue below.
        /// </summary>
        internal NumberEdit alltaxrate;

        internal HPanel discountset;

        /// <summary>
        /// The only control subscribed to Validate. Through the EditControl base it runs
        /// DoValidate, which is attached as EventHandler&lt;ValidateEventArgs&gt; rather than the
        /// plain EventHandler used for every other subscription.
        /// </summary>
        internal NumberEdit zekouvalue;

        internal VPanel ldpz;

        /// <summary>
        /// saveinput through prepaycashisnegative are stored only; paymenforbill, paymentforptype
        /// and gatherbillmoneynotgtcomplete after them each run their own Change handler.
        /// </summary>
        internal CheckBox saveinput;

        internal CheckBox IfUseScan;

        internal CheckBox serialselstockcheck;

        internal CheckBox precollectcashisnegative;

        internal CheckBox prepaycashisnegative;

        internal CheckBox paymenforbill;

        internal CheckBox paymentforptype;

        internal CheckBox gatherbillmoneynotgtcomplete;

        internal VPanel djmxspsxsz;

        /// <summary>
        /// Both check-box lists are stored without handlers.
        /// </summary>
        internal CheckBoxList ckFilterPTypeCode;

        internal CheckBoxList ckFilterPTypeName;

        internal VPanel djhzyzdpz;

        /// <summary>
        /// Click runs doClickBillGroup with a capital B, a different method from doClickbillgroup,
        /// which the individual group boxes share. C# names are case-sensitive, so the two are not
        /// interchangeable.
        /// </summary>
        internal CheckBox ckBillGroup;

        /// <summary>
        /// Despite its ck prefix this is an HPanel, not a checkbox, and it gets no handler; the
        /// same holds for ckSaleBillGroup and ckStockBillGroup.
        /// </summary>
        internal HPanel ckBuyBillGroup;

        /// <summary>
        /// Of the eleven buy-group boxes, only this one and buybillgroup_mngcargospace get the
        /// shared doClickbillgroup Click handler; freeitem through status are stored without
        /// handlers.
        /// </summary>
        internal CheckBox buybillgroup_ktypeid;

        internal CheckBox buybillgroup_mngcargospace;

        internal CheckBox buybillgroup_freeitem;

        internal CheckBox buybillgroup_producedate;

        internal CheckBox buybillgroup_validdate;

        internal CheckBox buybillgroup_goodsnumber;

        internal CheckBox buybillgroup_unit;

        internal CheckBox buybillgroup_price;

        internal CheckBox buybillgroup_discount;

        internal CheckBox buybillgroup_tax;

        internal CheckBox buybillgroup_status;

        internal HPanel ckSaleBillGroup;

        /// <summary>
        /// The sale group mirrors the buy group: eleven boxes, with only salebillgroup_ktypeid and
        /// salebillgroup_mngcargospace wired to doClickbillgroup.
        /// </summary>
        internal CheckBox salebillgroup_ktypeid;

        internal CheckBox salebillgroup_mngcargospace;

        internal CheckBox salebillgroup_freeitem;

        internal CheckBox salebillgroup_producedate;

        internal CheckBox salebillgroup_validdate;

        internal CheckBox salebillgroup_goodsnumber;

        internal CheckBox salebillgroup_unit;

        internal CheckBox salebillgroup_price;

        internal CheckBox salebillgroup_discount;

        internal CheckBox salebillgroup_tax;

        internal CheckBox salebillgroup_status;

        internal HPanel ckStockBillGroup;

        /// <summary>
        /// The stock group has ten boxes, with out and in variants of ktypeid and mngcargospace and
        /// no discount, tax or status box. The four out/in boxes plus stockbillgroup_unit and
        /// stockbillgroup_price run doClickbillgroup; the rest have no handler.
        /// </summary>
        internal CheckBox stockbillgroup_outktypeid;

        internal CheckBox stockbillgroup_outmngcargospace;

        internal CheckBox stockbillgroup_inktypeid;

        internal CheckBox stockbillgroup_inmngcargospace;

        internal CheckBox stockbillgroup_freeitem;

        internal CheckBox stockbillgroup_producedate;

        internal CheckBox stockbillgroup_validdate;

        internal CheckBox stockbillgroup_goodsnumber;

        internal CheckBox stockbillgroup_unit;

        internal CheckBox stockbillgroup_price;

        internal VPanel jgzzdrsyzjz;

        internal VPanel zdsjkz;

        /// <summary>
        /// Drop-down whose Change runs doLowSalePriceCheckChange; the password editor after it has
        /// no handler.
        /// </summary>
        internal DropDownEdit drpLowSalePriceCheck;

        internal PasswordEdit lowsalepricepassword;

        internal VPanel zgjjkz;

        /// <summary>
        /// Same shape as the low-sale pair: Change runs doTopBuyPriceCheckChange and the password
        /// editor is unwired.
        /// </summary>
        internal DropDownEdit drpTopBuyPriceCheck;

        internal PasswordEdit topbuypricepassword;

        internal VPanel xsdjpzddxgpz;

        internal CheckBox SaleOrderArLimit;

        /// <summary>
        /// Change runs allowautocreatsaleonchange, and the drop-down allowautocreatsaleitem after
        /// it has no handler; allowautocreatcombin runs allowautocreatcombinchange the same way.
        /// </summary>
        internal CheckBox allowautocreatsale;

        internal DropDownEdit allowautocreatsaleitem;

        internal CheckBox ckSaleOrderBillToPreOrGathBill_Pass;

        internal CheckBox allowautocreatcombin;

        internal DropDownEdit allowautocreatcombinitem;

        internal CheckBox ordertosalebillsave;

        /// <summary>
        /// Its Change runs the handler named Doordertosalebillaudit, while the ordertosalebillaudit
        /// checkbox itself gets no handler; checkbuyqty pairs with Doordertobuybillaudit the same
        /// way on the buy side.
        /// </summary>
        internal CheckBox checksaleqty;

        internal DropDownEdit controlsaleqty;

        internal CheckBox ordertosalebillaudit;

        internal CheckBox ckPTCombinOrderBillToPreOrGathBill_Pass;

        internal VPanel xsdjpzqtpz;

        internal CheckBox salebillnum;

        internal CheckBox sharefee;

        internal CheckBox invalidgoodsforbidsale;

        internal DropDownEdit salebasecalcurule;

        internal VPanel xsdjpztzgn;

        /// <summary>
        /// Click runs doChangecombinationproduct. PosStart and userelectronweigh below use Change
        /// instead, running doChangePosState and douserelectronweigh, and RetailBankRateStart and
        /// isom get no handler.
        /// </summary>
        internal CheckBox combinationproduct;

        internal CheckBox PosStart;

        internal CheckBox RetailBankRateStart;

        internal CheckBox userelectronweigh;

        internal CheckBox isom;

        internal VPanel cgdjpzddxgpz;

        /// <summary>
        /// Change runs allowautocreatbuyonchange; unlike the sale-side fields, these buy fields
        /// have no allowautocreatcombin counterpart.
        /// </summary>
        internal CheckBox allowautocreatbuy;

        internal DropDownEdit allowautocreatbuyitem;

        internal CheckBox ckBuyOrderBillToPreOrGathBill_Pass;

        internal CheckBox ordertobuybillsave;

        internal CheckBox ordertobuybillaudit;

        internal CheckBox checkbuyqty;

        internal DropDownEdit controlbuyqty;

        internal VPanel cgdjpzqtpz;

        internal DropDownEdit buybasecalcurule;

        internal VPanel ccysgldbdjpz;

        /// <summary>
        /// Radio-button list whose Change runs ControlPriceCheck; the checkPrice drop-down after it
        /// has no handler.
        /// </summary>
        internal RadioButtonList ifusepallotcostprice;

        internal DropDownEdit checkPrice;

        /// <summary>
        /// The panels postransktypelimitPanel, postransautodraftPanel and stypeinandstypeoutPanel
        /// and the checkboxes postransktypelimit and postransautodraft are stored without handlers;
        /// usepostrans further down runs doPosTrans on Change.
        /// </summary>
        internal HPanel postransktypelimitPanel;

        internal CheckBox postransktypelimit;

        internal HPanel postransautodraftPanel;

        internal CheckBox postransautodraft;

        internal HPanel stypeinandstypeoutPanel;

        internal VPanel ccysgltzgnpz;

        internal CheckBox useonshelves;

        /// <summary>
        /// usepickgoods, usetransport, usepostrans and isphysicalsstock each run their own Change
        /// handler; useonshelves, physicalsstocknegativestock and the four quotebill boxes are
        /// unwired.
        /// </summary>
        internal CheckBox usepickgoods;

        internal CheckBox usetransport;

        internal CheckBox usepostrans;

        internal CheckBox isphysicalsstock;

        internal CheckBox physicalsstocknegativestock;

        internal CheckBox quotebillinstock;

        internal CheckBox quotebilloutstock;

        internal CheckBox isgreaterquotebillinstock;

        internal CheckBox isgreaterquotebilloutstock;

        internal VPanel ccysglxnkckz;

        /// <summary>
        /// Change runs doChangeVirtualStock; none of rdVirtualstockmode, VirtualInventoryJudgment
        /// or the kz boxes declared after it has a handler.
        /// </summary>
        internal CheckBox isVirtualStock;

        internal VPanel ccyypzkzdjlx;

        internal HPanel xnkckzkzfs;

        /// <summary>
        /// kz1 to kz29 are all checkboxes stored without handlers. They are declared and looked up
        /// in the order kz1, kz2, kz3, kz4, kz15, kz5 to kz14, kz16 to kz18, kz28, kz19 to kz27,
        /// kz29, so the number in a name does not give its position.
        /// </summary>
        internal CheckBox kz1;

        internal CheckBox kz2;

        internal RadioButtonList rdVirtualstockmode;

        internal RadioButtonList VirtualInventoryJudgment;

        internal VPanel xnkckzdnlx;

        internal CheckBox kz3;

        internal CheckBox kz4;

        internal CheckBox kz15;

        internal CheckBox kz5;

        internal CheckBox kz6;

        internal CheckBox kz7;

        internal CheckBox kz8;

        internal CheckBox kz9;

        internal CheckBox kz10;

        internal CheckBox kz11;

        internal CheckBox kz12;

        internal CheckBox kz13;

        internal CheckBox kz14;

        internal CheckBox kz16;

        internal CheckBox kz17;

        internal CheckBox kz18;

        internal CheckBox kz28;

        internal CheckBox kz19;

        internal CheckBox kz20;

        internal CheckBox kz21;

        internal CheckBox kz22;

        internal CheckBox kz23;

        internal CheckBox kz24;

        internal CheckBox kz25;

        internal CheckBox kz26;

        internal CheckBox kz27;

        internal CheckBox kz29;

        internal VBlock dykz;

        /// <summary>
        /// oldprint and the serialprintnum drop-down are stored without handlers.
        /// </summary>
        internal CheckBox oldprint;

        internal DropDownEdit serialprintnum;

        internal VPanel qtpzxtqjpz;

        /// <summary>
        /// equalentrycode, coderepeattip and ifuseentrycodeext each run their own Change handler,
        /// the last one on an action method that shares its name; bgtypeall after them has none.
        /// </summary>
        internal CheckBox equalentrycode;

        internal CheckBox coderepeattip;

        internal CheckBox ifuseentrycodeext;

        internal CheckBox bgtypeall;

        internal VPanel qtpzdjqjpz;

        /// <summary>
        /// Stored without a handler.
        /// </summary>
        internal CheckBox jscannotberedword;

        internal VPanel qtpzxsdjpz;

        /// <summary>
        /// Every control from here through the last field, qjpzzqtpz, is only looked up and stored;
        /// this class attaches no event to any of them.
        /// </summary>
        internal HPanel hpAllowsaleswithoutcheckfreeitemstosave;

        internal CheckBox ckAllowsaleswithoutcheckfreeitemstosave;

        internal CheckBox ckEntrycodequaltoqtyforsale;

        internal Label weightlable;

        internal CheckBox vippriceset;

        internal CheckBox weightpriceset;

        internal CheckBox ckSaleBillCalculateTax;

        internal VPanel qjpzcgdjpz;

        internal CheckBox changedatecalculate;

        internal CheckBox buybillnumusebilldate;

        internal HPanel hpAllowpurchasewithoutcheckfreeitemstosave;

        internal CheckBox ckAllowpurchasewithoutcheckfreeitemstosave;

        internal CheckBox buybillprodateusebilldate;

        internal CheckBox costpriceanomaly;

        internal CheckBox ckEntrycodequaltoqtyforbuy;

        internal CheckBox btypeunittrack;

        internal CheckBox ckBuyBillCalculateTax;

        internal VPanel qjpzzqtpz;

        /// <summary>
        /// All binding happens here, in three stages: lookups, then the cast of Action, then
        /// subscriptions. Each subscription dereferences a field assigned above, so a subscription
        /// moved ahead of its lookup would hit a null field and throw NullReferenceException.
        /// </summary>
        protected override void InitializeAction()
        {
            // Each lookup passes the control's name as a string and the expected control class as
            // the type argument. The compiler checks neither against the actual control, so a typo
            // or a wrong type only shows up when the form runs.
            this.hdAssets = base.GetControl<HiddenField>("hdAssets");
            this.isOpen = base.GetControl<HiddenField>("isOpen");
            this.isIfBillCode = base.GetControl<HiddenField>("isIfBillCode");
            this.isNoBillCode = base.GetControl<HiddenField>("isNoBillCode");
            this.isPassOneDay = base.GetControl<HiddenField>("isPassOneDay");
            this.topBlockLarge = base.GetControl<VBlock>("topBlockLarge");
            this.lbl0 = base.GetControl<Label>("lbl0");
            this.lbl1 = base.GetControl<Label>("lbl1");
            this.lbl2 = base.GetControl<Label>("lbl2");
            this.lbl3 = base.GetControl<Label>("lbl3");
            this.lbl4 = base.GetControl<Label>("lbl4");
            this.lbl5 = base.GetControl<Label>("lbl5");
            this.lbl6 = base.GetControl<Label>("lbl6");
            this.lbl7 = base.GetControl<Label>("lbl7");
            this.lbl8VSpacer = base.GetControl<VSpacer>("lbl8VSpacer");
            this.lbl8 = base.GetControl<Label>("lbl8");
            this.btnconfirm = base.GetControl<ImageButton>("btnconfirm");
            this.rightVBlock = base.GetControl<VBlock>("rightVBlock");
            this.pcNav = base.GetControl<PageControl>("pcNav");
            this.zths = base.GetControl<VPanel>("zths");
            this.stypeindependentopen = base.GetControl<CheckBox>("stypeindependentopen");
            this.ifuseproducedate = base.GetControl<CheckBox>("ifuseproducedate");
            this.aloneusebsys = base.GetControl<CheckBox>("aloneusebsys");
            this.ifusegoodsnumber = base.GetControl<CheckBox>("ifusegoodsnumber");
            this.lblIfusegoodsnumber = base.GetControl<Label>("lblIfusegoodsnumber");
            this.ckLanvatoType = base.GetControl<CheckBox>("ckLanvatoType");
            this.HpUseLanvatoType = base.GetControl<HPanel>("HpUseLanvatoType");
            this.LanvatoControlLineOfCredit = base.GetControl<DropDownEdit>("LanvatoControlLineOfCredit");
            this.IfUseValidDate = base.GetControl<CheckBox>("IfUseValidDate");
            this.innerstypesaleralation = base.GetControl<CheckBox>("innerstypesaleralation");
            this.mngcargospace = base.GetControl<CheckBox>("mngcargospace");
            this.useserviceproduct = base.GetControl<CheckBox>("useserviceproduct");
            this.downloadvoucher = base.GetControl<LinkButton>("downloadvoucher");
            this.AllowNegativeStock = base.GetControl<CheckBox>("AllowNegativeStock");
            this.lblAllowNegativeStock = base.GetControl<Label>("lblAllowNegativeStock");
            this.isfreeitem = base.GetControl<CheckBox>("isfreeitem");
            this.BtypeAll = base.GetControl<CheckBox>("BtypeAll");
            this.BtypeAll1 = base.GetControl<CheckBox>("BtypeAll1");
            this.isforeigncurrency = base.GetControl<CheckBox>("isforeigncurrency");
            this.AccountingType = base.GetControl<CheckBox>("AccountingType");
            this.doubleunit = base.GetControl<CheckBox>("doubleunit");
            this.ischangeunit = base.GetControl<CheckBox>("ischangeunit");
            this.assets = base.GetControl<DropDownEdit>("assets");
            this.txhy = base.GetControl<VPanel>("txhy");
            this.Sysmngserial = base.GetControl<CheckBox>("Sysmngserial");
            this.SerialRelation = base.GetControl<CheckBox>("SerialRelation");
            this.mnglendserial = base.GetControl<CheckBox>("mnglendserial");
            // Held only in a local and used once, to attach doNotice2 to its Click; unlike the
            // fields, it cannot be reached through this form afterwards.
            Label noticeLabel = base.GetControl<Label>("__label1");
            this.tzgn = base.GetControl<VPanel>("tzgn");
            this.ckNav = base.GetControl<CheckBox>("ckNav");
            this.ckIndex = base.GetControl<CheckBox>("ckIndex");
            this.ckOA = base.GetControl<CheckBox>("ckOA");
            this.isinvoice = base.GetControl<CheckBox>("isinvoice");
            this.cbcssz = base.GetControl<VPanel>("cbcssz");
            this.costing = base.GetControl<RadioButtonList>("costing");
            this.allowtbbillcostprice = base.GetControl<CheckBox>("allowtbbillcostprice");
            this.costdeliverycancalbillPanel = base.GetControl<VPanel>("costdeliverycancalbillPanel");
            this.costdeliverycancalbill = base.GetControl<CheckBox>("costdeliverycancalbill");
            this.allowczbillcostprice = base.GetControl<CheckBox>("allowczbillcostprice");
            this.countcostbybilldate = base.GetControl<CheckBox>("countcostbybilldate");
            this.HpIsUseAcSystem = base.GetControl<HPanel>("HpIsUseAcSystem");
            this.independentoutprice = base.GetControl<CheckBox>("independentoutprice");
            this.costpricechange = base.GetControl<CheckBox>("costpricechange");
            this.xswssz = base.GetControl<VPanel>("xswssz");
            // Editor lookups use SpinEdit and checkbox lookups use CheckBox, alternating in the
            // same order as the fields; zekouvalue and alltaxrate further down use NumberEdit
            // instead.
            this.qty = base.GetControl<SpinEdit>("qty");
            this.qtyNumberFormat = base.GetControl<CheckBox>("qtyNumberFormat");
            this.price = base.GetControl<SpinEdit>("price");
            this.priceNumberFormat = base.GetControl<CheckBox>("priceNumberFormat");
            this.total = base.GetControl<SpinEdit>("total");
            this.totalNumberFormat = base.GetControl<CheckBox>("totalNumberFormat");
            this.discount = base.GetControl<SpinEdit>("discount");
            this.discountNumberFormat = base.GetControl<CheckBox>("discountNumberFormat");
            this.tax = base.GetControl<SpinEdit>("tax");
            this.taxNumberFormat = base.GetControl<CheckBox>("taxNumberFormat");
            this.exchangeRate = base.GetControl<SpinEdit>("exchangeRate");
            this.exchangeRateNumberFormat = base.GetControl<CheckBox>("exchangeRateNumberFormat");
            this.percentage = base.GetControl<SpinEdit>("percentage");
            this.percentageNumberFormat = base.GetControl<CheckBox>("percentageNumberFormat");
            this.translateRate = base.GetControl<SpinEdit>("translateRate");
            this.translateRateNumberFormat = base.GetControl<CheckBox>("translateRateNumberFormat");
            this.djgssz = base.GetControl<VPanel>("djgssz");
            this.gridtype = base.GetControl<RadioButtonList>("gridtype");
            this.lbltax = base.GetControl<Label>("lbltax");
            this.lblall = base.GetControl<Label>("lblall");
            this.taxset = base.GetControl<HPanel>("taxset");
            this.alltaxrate = base.GetControl<NumberEdit>("alltaxrate");
            this.discountset = base.GetControl<HPanel>("discountset");
            this.zekouvalue = base.GetControl<NumberEdit>("zekouvalue");
            this.ldpz = base.GetControl<VPanel>("ldpz");
            this.saveinput = base.GetControl<CheckBox>("saveinput");
            this.IfUseScan = base.GetControl<CheckBox>("IfUseScan");
            this.serialselstockcheck = base.GetControl<CheckBox>("serialselstockcheck");
            this.precollectcashisnegative = base.GetControl<CheckBox>("precollectcashisnegative");
            this.prepaycashisnegative = base.GetControl<CheckBox>("prepaycashisnegative");
            this.paymenforbill = base.GetControl<CheckBox>("paymenforbill");
            this.paymentforptype = base.GetControl<CheckBox>("paymentforptype");
            this.gatherbillmoneynotgtcomplete = base.GetControl<CheckBox>("gatherbillmoneynotgtcomplete");
            this.djmxspsxsz = base.GetControl<VPanel>("djmxspsxsz");
            this.ckFilterPTypeCode = base.GetControl<CheckBoxList>("ckFilterPTypeCode");
            this.ckFilterPTypeName = base.GetControl<CheckBoxList>("ckFilterPTypeName");
            this.djhzyzdpz = base.GetControl<VPanel>("djhzyzdpz");
            this.ckBillGroup = base.GetControl<CheckBox>("ckBillGroup");
            this.ckBuyBillGroup = base.GetControl<HPanel>("ckBuyBillGroup");
            // Each group box is looked up by its full prefixed name, buybillgroup_, salebillgroup_
            // or stockbillgroup_, so the three groups never share a control even where the
            // suffixes match.
            this.buybillgroup_ktypeid = base.GetControl<CheckBox>("buybillgroup_ktypeid");
            this.buybillgroup_mngcargospace = base.GetControl<CheckBox>("buybillgroup_mngcargospace");
            this.buybillgroup_freeitem = base.GetControl<CheckBox>("buybillgroup_freeitem");
            this.buybillgroup_producedate = base.GetControl<CheckBox>("buybillgroup_producedate");
            this.buybillgroup_validdate = base.GetControl<CheckBox>("buybillgroup_validdate");
            this.buybillgroup_goodsnumber = base.GetControl<CheckBox>("buybillgroup_goodsnumber");
            this.buybillgroup_unit = base.GetControl<CheckBox>("buybillgroup_unit");
            this.buybillgroup_price = base.GetControl<CheckBox>("buybillgroup_price");
            this.buybillgroup_discount = base.GetControl<CheckBox>("buybillgroup_discount");
            this.buybillgroup_tax = base.GetControl<CheckBox>("buybillgroup_tax");
            this.buybillgroup_status = base.GetControl<CheckBox>("buybillgroup_status");
            this.ckSaleBillGroup = base.GetControl<HPanel>("ckSaleBillGroup");
            this.salebillgroup_ktypeid = base.GetControl<CheckBox>("salebillgroup_ktypeid");
            this.salebillgroup_mngcargospace = base.GetControl<CheckBox>("salebillgroup_mngcargospace");
            this.salebillgroup_freeitem = base.GetControl<CheckBox>("salebillgroup_freeitem");
            this.salebillgroup_producedate = base.GetControl<CheckBox>("salebillgroup_producedate");
            this.salebillgroup_validdate = base.GetControl<CheckBox>("salebillgroup_validdate");
            this.salebillgroup_goodsnumber = base.GetControl<CheckBox>("salebillgroup_goodsnumber");
            this.salebillgroup_unit = base.GetControl<CheckBox>("salebillgroup_unit");
            this.salebillgroup_price = base.GetControl<CheckBox>("salebillgroup_price");
            this.salebillgroup_discount = base.GetControl<CheckBox>("salebillgroup_discount");
            this.salebillgroup_tax = base.GetControl<CheckBox>("salebillgroup_tax");
            this.salebillgroup_status = base.GetControl<CheckBox>("salebillgroup_status");
            this.ckStockBillGroup = base.GetControl<HPanel>("ckStockBillGroup");
            this.stockbillgroup_outktypeid = base.GetControl<CheckBox>("stockbillgroup_outktypeid");
            this.stockbillgroup_outmngcargospace = base.GetControl<CheckBox>("stockbillgroup_outmngcargospace");
            this.stockbillgroup_inktypeid = base.GetControl<CheckBox>("stockbillgroup_inktypeid");
            this.stockbillgroup_inmngcargospace = base.GetControl<CheckBox>("stockbillgroup_inmngcargospace");
            this.stockbillgroup_freeitem = base.GetControl<CheckBox>("stockbillgroup_freeitem");
            this.stockbillgroup_producedate = base.GetControl<CheckBox>("stockbillgroup_producedate");
            this.stockbillgroup_validdate = base.GetControl<CheckBox>("stockbillgroup_validdate");
            this.stockbillgroup_goodsnumber = base.GetControl<CheckBox>("stockbillgroup_goodsnumber");
            this.stockbillgroup_unit = base.GetControl<CheckBox>("stockbillgroup_unit");
            this.stockbillgroup_price = base.GetControl<CheckBox>("stockbillgroup_price");
            this.jgzzdrsyzjz = base.GetControl<VPanel>("jgzzdrsyzjz");
            this.zdsjkz = base.GetControl<VPanel>("zdsjkz");
            this.drpLowSalePriceCheck = base.GetControl<DropDownEdit>("drpLowSalePriceCheck");
            this.lowsalepricepassword = base.GetControl<PasswordEdit>("lowsalepricepassword");
            this.zgjjkz = base.GetControl<VPanel>("zgjjkz");
            this.drpTopBuyPriceCheck = base.GetControl<DropDownEdit>("drpTopBuyPriceCheck");
            this.topbuypricepassword = base.GetControl<PasswordEdit>("topbuypricepassword");
            this.xsdjpzddxgpz = base.GetControl<VPanel>("xsdjpzddxgpz");
            this.SaleOrderArLimit = base.GetControl<CheckBox>("SaleOrderArLimit");
            this.allowautocreatsale = base.GetControl<CheckBox>("allowautocreatsale");
            this.allowautocreatsaleitem = base.GetControl<DropDownEdit>("allowautocreatsaleitem");
            this.ckSaleOrderBillToPreOrGathBill_Pass = base.GetControl<CheckBox>("ckSaleOrderBillToPreOrGathBill_Pass");
            this.allowautocreatcombin = base.GetControl<CheckBox>("allowautocreatcombin");
            this.allowautocreatcombinitem = base.GetControl<DropDownEdit>("allowautocreatcombinitem");
            this.ordertosalebillsave = base.GetControl<CheckBox>("ordertosalebillsave");
            this.checksaleqty = base.GetControl<CheckBox>("checksaleqty");
            this.controlsaleqty = base.GetControl<DropDownEdit>("controlsaleqty");
            this.ordertosalebillaudit = base.GetControl<CheckBox>("ordertosalebillaudit");
            this.ckPTCombinOrderBillToPreOrGathBill_Pass = base.GetControl<CheckBox>("ckPTCombinOrderBillToPreOrGathBill_Pass");
            this.xsdjpzqtpz = base.GetControl<VPanel>("xsdjpzqtpz");
            this.salebillnum = base.GetControl<CheckBox>("salebillnum");
            this.sharefee = base.GetControl<CheckBox>("sharefee");
            this.invalidgoodsforbidsale = base.GetControl<CheckBox>("invalidgoodsforbidsale");
            this.salebasecalcurule = base.GetControl<DropDownEdit>("salebasecalcurule");
            this.xsdjpztzgn = base.GetControl<VPanel>("xsdjpztzgn");
            this.combinationproduct = base.GetControl<CheckBox>("combinationproduct");
            this.PosStart = base.GetControl<CheckBox>("PosStart");
            this.RetailBankRateStart = base.GetControl<CheckBox>("RetailBankRateStart");
            this.userelectronweigh = base.GetControl<CheckBox>("userelectronweigh");
            this.isom = base.GetControl<CheckBox>("isom");
            this.cgdjpzddxgpz = base.GetControl<VPanel>("cgdjpzddxgpz");
            this.allowautocreatbuy = base.GetControl<CheckBox>("allowautocreatbuy");
            this.allowautocreatbuyitem = base.GetControl<DropDownEdit>("allowautocreatbuyitem");
            this.ckBuyOrderBillToPreOrGathBill_Pass = base.GetControl<CheckBox>("ckBuyOrderBillToPreOrGathBill_Pass");
            this.ordertobuybillsave = base.GetControl<CheckBox>("ordertobuybillsave");
            this.ordertobuybillaudit = base.GetControl<CheckBox>("ordertobuybillaudit");
            this.checkbuyqty = base.GetControl<CheckBox>("checkbuyqty");
            this.controlbuyqty = base.GetControl<DropDownEdit>("controlbuyqty");
            this.cgdjpzqtpz = base.GetControl<VPanel>("cgdjpzqtpz");
            this.buybasecalcurule = base.GetControl<DropDownEdit>("buybasecalcurule");
            this.ccysgldbdjpz = base.GetControl<VPanel>("ccysgldbdjpz");
            this.ifusepallotcostprice = base.GetControl<RadioButtonList>("ifusepallotcostprice");
            this.checkPrice = base.GetControl<DropDownEdit>("checkPrice");
            this.postransktypelimitPanel = base.GetControl<HPanel>("postransktypelimitPanel");
            this.postransktypelimit = base.GetControl<CheckBox>("postransktypelimit");
            this.postransautodraftPanel = base.GetControl<HPanel>("postransautodraftPanel");
            this.postransautodraft = base.GetControl<CheckBox>("postransautodraft");
            this.stypeinandstypeoutPanel = base.GetControl<HPanel>("stypeinandstypeoutPanel");
            this.ccysgltzgnpz = base.GetControl<VPanel>("ccysgltzgnpz");
            this.useonshelves = base.GetControl<CheckBox>("useonshelves");
            this.usepickgoods = base.GetControl<CheckBox>("usepickgoods");
            this.usetransport = base.GetControl<CheckBox>("usetransport");
            this.usepostrans = base.GetControl<CheckBox>("usepostrans");
            this.isphysicalsstock = base.GetControl<CheckBox>("isphysicalsstock");
            this.physicalsstocknegativestock = base.GetControl<CheckBox>("physicalsstocknegativestock");
            this.quotebillinstock = base.GetControl<CheckBox>("quotebillinstock");
            this.quotebilloutstock = base.GetControl<CheckBox>("quotebilloutstock");
            this.isgreaterquotebillinstock = base.GetControl<CheckBox>("isgreaterquotebillinstock");
            this.isgreaterquotebilloutstock = base.GetControl<CheckBox>("isgreaterquotebilloutstock");
            this.ccysglxnkckz = base.GetControl<VPanel>("ccysglxnkckz");
            this.isVirtualStock = base.GetControl<CheckBox>("isVirtualStock");
            this.ccyypzkzdjlx = base.GetControl<VPanel>("ccyypzkzdjlx");
            this.xnkckzkzfs = base.GetControl<HPanel>("xnkckzkzfs");
            // The kz lookups run in the same scattered order as their declarations. None of them
            // is followed by a subscription, so a new one needs only a field and a lookup to match
            // the others.
            this.kz1 = base.GetControl<CheckBox>("kz1");
            this.kz2 = base.GetControl<CheckBox>("kz2");
            this.rdVirtualstockmode = base.GetControl<RadioButtonList>("rdVirtualstockmode");
            this.VirtualInventoryJudgment = base.GetControl<RadioButtonList>("VirtualInventoryJudgment");
            this.xnkckzdnlx = base.GetControl<VPanel>("xnkckzdnlx");
            this.kz3 = base.GetControl<CheckBox>("kz3");
            this.kz4 = base.GetControl<CheckBox>("kz4");
            this.kz15 = base.GetControl<CheckBox>("kz15");
            this.kz5 = base.GetControl<CheckBox>("kz5");
            this.kz6 = base.GetControl<CheckBox>("kz6");
            this.kz7 = base.GetControl<CheckBox>("kz7");
            this.kz8 = base.GetControl<CheckBox>("kz8");
            this.kz9 = base.GetControl<CheckBox>("kz9");
            this.kz10 = base.GetControl<CheckBox>("kz10");
            this.kz11 = base.GetControl<CheckBox>("kz11");
            this.kz12 = base.GetControl<CheckBox>("kz12");
            this.kz13 = base.GetControl<CheckBox>("kz13");
            this.kz14 = base.GetControl<CheckBox>("kz14");
            this.kz16 = base.GetControl<CheckBox>("kz16");
            this.kz17 = base.GetControl<CheckBox>("kz17");
            this.kz18 = base.GetControl<CheckBox>("kz18");
            this.kz28 = base.GetControl<CheckBox>("kz28");
            this.kz19 = base.GetControl<CheckBox>("kz19");
            this.kz20 = base.GetControl<CheckBox>("kz20");
            this.kz21 = base.GetControl<CheckBox>("kz21");
            this.kz22 = base.GetControl<CheckBox>("kz22");
            this.kz23 = base.GetControl<CheckBox>("kz23");
            this.kz24 = base.GetControl<CheckBox>("kz24");
            this.kz25 = base.GetControl<CheckBox>("kz25");
            this.kz26 = base.GetControl<CheckBox>("kz26");
            this.kz27 = base.GetControl<CheckBox>("kz27");
            this.kz29 = base.GetControl<CheckBox>("kz29");
            this.dykz = base.GetControl<VBlock>("dykz");
            this.oldprint = base.GetControl<CheckBox>("oldprint");
            this.serialprintnum = base.GetControl<DropDownEdit>("serialprintnum");
            this.qtpzxtqjpz = base.GetControl<VPanel>("qtpzxtqjpz");
            this.equalentrycode = base.GetControl<CheckBox>("equalentrycode");
            this.coderepeattip = base.GetControl<CheckBox>("coderepeattip");
            this.ifuseentrycodeext = base.GetControl<CheckBox>("ifuseentrycodeext");
            this.bgtypeall = base.GetControl<CheckBox>("bgtypeall");
            this.qtpzdjqjpz = base.GetControl<VPanel>("qtpzdjqjpz");
            this.jscannotberedword = base.GetControl<CheckBox>("jscannotberedword");
            this.qtpzxsdjpz = base.GetControl<VPanel>("qtpzxsdjpz");
            this.hpAllowsaleswithoutcheckfreeitemstosave = base.GetControl<HPanel>("hpAllowsaleswithoutcheckfreeitemstosave");
            this.ckAllowsaleswithoutcheckfreeitemstosave = base.GetControl<CheckBox>("ckAllowsaleswithoutcheckfreeitemstosave");
            this.ckEntrycodequaltoqtyforsale = base.GetControl<CheckBox>("ckEntrycodequaltoqtyforsale");
            this.weightlable = base.GetControl<Label>("weightlable");
            this.vippriceset = base.GetControl<CheckBox>("vippriceset");
            this.weightpriceset = base.GetControl<CheckBox>("weightpriceset");
            this.ckSaleBillCalculateTax = base.GetControl<CheckBox>("ckSaleBillCalculateTax");
            this.qjpzcgdjpz = base.GetControl<VPanel>("qjpzcgdjpz");
            this.changedatecalculate = base.GetControl<CheckBox>("changedatecalculate");
            this.buybillnumusebilldate = base.GetControl<CheckBox>("buybillnumusebilldate");
            this.hpAllowpurchasewithoutcheckfreeitemstosave = base.GetControl<HPanel>("hpAllowpurchasewithoutcheckfreeitemstosave");
            this.ckAllowpurchasewithoutcheckfreeitemstosave = base.GetControl<CheckBox>("ckAllowpurchasewithoutcheckfreeitemstosave");
            this.buybillprodateusebilldate = base.GetControl<CheckBox>("buybillprodateusebilldate");
            this.costpriceanomaly = base.GetControl<CheckBox>("costpriceanomaly");
            this.ckEntrycodequaltoqtyforbuy = base.GetControl<CheckBox>("ckEntrycodequaltoqtyforbuy");
            this.btypeunittrack = base.GetControl<CheckBox>("btypeunittrack");
            this.ckBuyBillCalculateTax = base.GetControl<CheckBox>("ckBuyBillCalculateTax");
            this.qjpzzqtpz = base.GetControl<VPanel>("qjpzzqtpz");
            // Both hotkeys are locals as well; their Execute events are wired at the end of the
            // method.
            Hotkey showHiddenHotkey = base.GetControl<Hotkey>("__hotkey1");
            Hotkey saveHotkey = base.GetControl<Hotkey>("__hotkey2");
            // Direct cast: an Action of any other type throws InvalidCastException here, after all
            // lookups are done but before any handler is attached.
            SystemConfigAction action = (SystemConfigAction)this.Action;
            // Loaded runs doFormLoaded. The nine lines after it attach doChangeBtn to lbl0 through
            // lbl8 through the LabelBase type, making nine separate subscriptions of one method.
            base.Loaded += new System.EventHandler(action.doFormLoaded);
            ((Galbenia.Windows.Controls.LabelBase)this.lbl0).Click += new System.EventHandler(action.doChangeBtn);
            ((Galbenia.Windows.Controls.LabelBase)this.lbl1).Click += new System.EventHandler(action.doChangeBtn);
            ((Galbenia.Windows.Controls.LabelBase)this.lbl2).Click += new System.EventHandler(action.doChangeBtn);
            ((Galbenia.Windows.Controls.LabelBase)this.lbl3).Click += new System.EventHandler(action.doChangeBtn);
            ((Galbenia.Windows.Controls.LabelBase)this.lbl4).Click += new System.EventHandler(action.doChangeBtn);
            ((Galbenia.Windows.Controls.LabelBase)this.lbl5).Click += new System.EventHandler(action.doChangeBtn);
            ((Galbenia.Windows.Controls.LabelBase)this.lbl6).Click += new System.EventHandler(action.doChangeBtn);
            ((Galbenia.Windows.Controls.LabelBase)this.lbl7).Click += new System.EventHandler(action.doChangeBtn);
            ((Galbenia.Windows.Controls.LabelBase)this.lbl8).Click += new System.EventHandler(action.doChangeBtn);
            // From here to the hotkeys, each control is cast to the base type through which its
            // event is reached: ToggleButton for Click, EditBase for Change, EditControl for
            // Validate. A control with no line in this block reacts to no event in this class, and
            // deleting a line disconnects its handler without any compile error.
            this.btnconfirm.Click += new System.EventHandler(action.save);
            ((Galbenia.Windows.Controls.Primitives.ToggleButton)this.stypeindependentopen).Click += new System.EventHandler(action.DoStypeIndependentopen);
            ((Galbenia.Windows.Controls.EditBase)this.ifuseproducedate).Change += new System.EventHandler(action.doifuseproducedate);
            ((Galbenia.Windows.Controls.Primitives.ToggleButton)this.aloneusebsys).Click += new System.EventHandler(action.doChangeAloneUseBSys);
            ((Galbenia.Windows.Controls.EditBase)this.ifusegoodsnumber).Change += new System.EventHandler(action.doifusegoodsnumberChange);
            ((Galbenia.Windows.Controls.EditBase)this.ckLanvatoType).Change += new System.EventHandler(action.doLanvatoType);
            ((Galbenia.Windows.Controls.EditBase)this.IfUseValidDate).Change += new System.EventHandler(action.doIfUseValidDate);
            ((Galbenia.Windows.Controls.EditBase)this.innerstypesaleralation).Change += new System.EventHandler(action.doChangeInnerStypesaleRalation);
            ((Galbenia.Windows.Controls.EditBase)this.mngcargospace).Change += new System.EventHandler(action.doMngcargospace);
            ((Galbenia.Windows.Controls.Primitives.ToggleButton)this.useserviceproduct).Click += new System.EventHandler(action.SelectedSP);
            ((Galbenia.Windows.Controls.EditBase)this.AllowNegativeStock).Change += new System.EventHandler(action.doAllowNegativeStock);
            ((Galbenia.Windows.Controls.EditBase)this.isfreeitem).Change += new System.EventHandler(action.isfreeitemSave);
            ((Galbenia.Windows.Controls.EditBase)this.isforeigncurrency).Change += new System.EventHandler(action.isforeigncurrencySave);
            ((Galbenia.Windows.Controls.EditBase)this.AccountingType).Change += new System.EventHandler(action.DoAccountingTypaChange);
            ((Galbenia.Windows.Controls.EditBase)this.doubleunit).Change += new System.EventHandler(action.doubleunitSave);
            ((Galbenia.Windows.Controls.EditBase)this.assets).Change += new System.EventHandler(action.DoAssetChange);
            ((Galbenia.Windows.Controls.EditBase)this.Sysmngserial).Change += new System.EventHandler(action.doSysmngserialChange);
            ((Galbenia.Windows.Controls.Primitives.ToggleButton)this.Sysmngserial).Click += new System.EventHandler(action.doMngSerial);
            ((Galbenia.Windows.Controls.EditBase)this.SerialRelation).Change += new System.EventHandler(action.doSerialRelationChange);
            ((Galbenia.Windows.Controls.Primitives.ToggleButton)this.mnglendserial).Click += new System.EventHandler(action.doMngLendSerial);
            ((Galbenia.Windows.Controls.LabelBase)noticeLabel).Click += new System.EventHandler(action.doNotice2);
            ((Galbenia.Windows.Controls.EditBase)this.isinvoice).Change += new System.EventHandler(action.doChangeIsInvoice);
            ((Galbenia.Windows.Controls.EditBase)this.costing).Change += new System.EventHandler(action.onCostingChange);
            ((Galbenia.Windows.Controls.EditBase)this.allowtbbillcostprice).Change += new System.EventHandler(action.allowtbbillcostprice);
            ((Galbenia.Windows.Controls.EditBase)this.countcostbybilldate).Change += new System.EventHandler(action.doCountcostbybilldate);
            ((Galbenia.Windows.Controls.EditBase)this.independentoutprice).Change += new System.EventHandler(action.doChangeIndependentoutprice);
            ((Galbenia.Windows.Controls.EditBase)this.qty).Change += new System.EventHandler(action.onchange);
            ((Galbenia.Windows.Controls.EditBase)this.price).Change += new System.EventHandler(action.onchange);
            ((Galbenia.Windows.Controls.EditBase)this.total).Change += new System.EventHandler(action.onchange);
            ((Galbenia.Windows.Controls.EditBase)this.discount).Change += new System.EventHandler(action.onchange);
            ((Galbenia.Windows.Controls.EditBase)this.tax).Change += new System.EventHandler(action.onchange);
            ((Galbenia.Windows.Controls.EditBase)this.exchangeRate).Change += new System.EventHandler(action.onchange);
            ((Galbenia.Windows.Controls.EditBase)this.percentage).Change += new System.EventHandler(action.onchange);
            ((Galbenia.Windows.Controls.EditBase)this.translateRate).Change += new System.EventHandler(action.onchange);
            ((Galbenia.Windows.Controls.EditControl)this.zekouvalue).Validate += new System.EventHandler<Galbenia.Windows.Controls.ValidateEventArgs>(action.DoValidate);
            ((Galbenia.Windows.Controls.EditBase)this.paymenforbill).Change += new System.EventHandler(action.dopaymenforbill);
            ((Galbenia.Windows.Controls.EditBase)this.paymentforptype).Change += new System.EventHandler(action.dopaymentforptype);
            ((Galbenia.Windows.Controls.EditBase)this.gatherbillmoneynotgtcomplete).Change += new System.EventHandler(action.dogatherbillmoneynotgtcomplete);
            ((Galbenia.Windows.Controls.Primitives.ToggleButton)this.ckBillGroup).Click += new System.EventHandler(action.doClickBillGroup);
            ((Galbenia.Windows.Controls.Primitives.ToggleButton)this.buybillgroup_ktypeid).Click += new System.EventHandler(action.doClickbillgroup);
            ((Galbenia.Windows.Controls.Primitives.ToggleButton)this.buybillgroup_mngcargospace).Click += new System.EventHandler(action.doClickbillgroup);
            ((Galbenia.Windows.Controls.Primitives.ToggleButton)this.salebillgroup_ktypeid).Click += new System.EventHandler(action.doClickbillgroup);
            ((Galbenia.Windows.Controls.Primitives.ToggleButton)this.salebillgroup_mngcargospace).Click += new System.EventHandler(action.doClickbillgroup);
            ((Galbenia.Windows.Controls.Primitives.ToggleButton)this.stockbillgroup_outktypeid).Click += new System.EventHandler(action.doClickbillgroup);
            ((Galbenia.Windows.Controls.Primitives.ToggleButton)this.stockbillgroup_outmngcargospace).Click += new System.EventHandler(action.doClickbillgroup);
            ((Galbenia.Windows.Controls.Primitives.ToggleButton)this.stockbillgroup_inktypeid).Click += new System.EventHandler(action.doClickbillgroup);
            ((Galbenia.Windows.Controls.Primitives.ToggleButton)this.stockbillgroup_inmngcargospace).Click += new System.EventHandler(action.doClickbillgroup);
            ((Galbenia.Windows.Controls.Primitives.ToggleButton)this.stockbillgroup_unit).Click += new System.EventHandler(action.doClickbillgroup);
            ((Galbenia.Windows.Controls.Primitives.ToggleButton)this.stockbillgroup_price).Click += new System.EventHandler(action.doClickbillgroup);
            ((Galbenia.Windows.Controls.EditBase)this.drpLowSalePriceCheck).Change += new System.EventHandler(action.doLowSalePriceCheckChange);
            ((Galbenia.Windows.Controls.EditBase)this.drpTopBuyPriceCheck).Change += new System.EventHandler(action.doTopBuyPriceCheckChange);
            ((Galbenia.Windows.Controls.EditBase)this.allowautocreatsale).Change += new System.EventHandler(action.allowautocreatsaleonchange);
            ((Galbenia.Windows.Controls.EditBase)this.allowautocreatcombin).Change += new System.EventHandler(action.allowautocreatcombinchange);
            ((Galbenia.Windows.Controls.EditBase)this.checksaleqty).Change += new System.EventHandler(action.Doordertosalebillaudit);
            ((Galbenia.Windows.Controls.Primitives.ToggleButton)this.combinationproduct).Click += new System.EventHandler(action.doChangecombinationproduct);
            ((Galbenia.Windows.Controls.EditBase)this.PosStart).Change += new System.EventHandler(action.doChangePosState);
            ((Galbenia.Windows.Controls.EditBase)this.userelectronweigh).Change += new System.EventHandler(action.douserelectronweigh);
            ((Galbenia.Windows.Controls.EditBase)this.allowautocreatbuy).Change += new System.EventHandler(action.allowautocreatbuyonchange);
            ((Galbenia.Windows.Controls.EditBase)this.checkbuyqty).Change += new System.EventHandler(action.Doordertobuybillaudit);
            ((Galbenia.Windows.Controls.EditBase)this.ifusepallotcostprice).Change += new System.EventHandler(action.ControlPriceCheck);
            ((Galbenia.Windows.Controls.EditBase)this.usepickgoods).Change += new System.EventHandler(action.doChangePickGoods);
            ((Galbenia.Windows.Controls.EditBase)this.usetransport).Change += new System.EventHandler(action.doChangeUsetransport);
            ((Galbenia.Windows.Controls.EditBase)this.usepostrans).Change += new System.EventHandler(action.doPosTrans);
            ((Galbenia.Windows.Controls.EditBase)this.isphysicalsstock).Change += new System.EventHandler(action.doChangeisphysicalsstock);
            ((Galbenia.Windows.Controls.EditBase)this.isVirtualStock).Change += new System.EventHandler(action.doChangeVirtualStock);
            ((Galbenia.Windows.Controls.EditBase)this.equalentrycode).Change += new System.EventHandler(action.doCheckEqualentrycode);
            ((Galbenia.Windows.Controls.EditBase)this.coderepeattip).Change += new System.EventHandler(action.docoderepeattip);
            ((Galbenia.Windows.Controls.EditBase)this.ifuseentrycodeext).Change += new System.EventHandler(action.ifuseentrycodeext);
            // Execute of __hotkey1 runs doShowHiddenLabel; this hotkey has no other use in the
            // class.
            showHiddenHotkey.Execute += new System.EventHandler(action.doShowHiddenLabel);
            // Execute of __hotkey2 runs the same save method as btnconfirm's Click, so saving by
            // keyboard and by button follow one code path.
            saveHotkey.Execute += new System.EventHandler(action.save);
        }

        /// <summary>
        /// Empty constructor: no control is looked up and no event is attached here, so every field
        /// is null until InitializeAction has run.
        /// </summary>
        public SystemConfigForm()
        {
        }
    }
}
