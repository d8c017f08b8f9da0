/*
 * Wires a large settings form to its DegreeConfigSaveAction. InitializeAction first resolves each
 * named control into an internal field, or into a local for four controls used only inside the
 * method. It then casts the form's Action and subscribes action methods to selected, change,
 * data-bind and click events. Most fields get no handler here and are only made reachable through
 * internal access. Twenty bill-head buttons share one click handler, and a separate button's click
 * goes to the action's save method.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Stat
{
    public class DegreeConfigSaveForm : Form
    {
        /// <summary>
        /// Nothing is set up here. Within this class the fields are assigned only in
        /// InitializeAction, so they are null until it has run.
        /// </summary>
        public DegreeConfigSaveForm()
        {
        }

        #region Controls Declaring
        /// <summary>
        /// Four hidden fields. None of them gets an event handler in InitializeAction.
        /// </summary>
        internal HiddenField isOpen;
        internal HiddenField isIfBillCode;
        internal HiddenField isNoBillCode;
        internal HiddenField isPassOneDay;
        /// <summary>
        /// Tab container whose Selected event goes to DoChangeSelected. billHeadTab, the other
        /// PageControl, gets no handler.
        /// </summary>
        internal PageControl tab;
        internal CheckBox salebillnum;
        internal CheckBox ordertosalebillaudit;
        internal CheckBox checksaleqty;
        /// <summary>
        /// Fetched but never subscribed. Of the sale quantity pair, only checksaleqty raises an
        /// event to the action.
        /// </summary>
        internal DropDownEdit controlsaleqty;
        internal CheckBox sharefee;
        internal CheckBox allowautocreatsale;
        /// <summary>
        /// The drop-down next to allowautocreatsale gets no handler; only the checkbox reports
        /// changes.
        /// </summary>
        internal DropDownEdit allowautocreatsaleitem;
        internal CheckBox ckSaleOrderBillToPreOrGathBill_Pass;
        internal DropDownEdit salebasecalcurule;
        internal CheckBox allowautocreatcombin;
        internal DropDownEdit allowautocreatcombinitem;
        internal CheckBox ckPTCombinOrderBillToPreOrGathBill_Pass;
        internal Label weightlable;
        internal CheckBox vippriceset;
        internal CheckBox weightpriceset;
        internal Label description;
        /// <summary>
        /// A panel and its checkbox, both fetched by name and left without handlers.
        /// </summary>
        internal HPanel hpAllowsaleswithoutcheckfreeitemstosave;
        internal CheckBox ckAllowsaleswithoutcheckfreeitemstosave;
        internal CheckBox costpriceanomaly;
        internal CheckBox ordertobuybillaudit;
        internal CheckBox checkbuyqty;
        internal DropDownEdit controlbuyqty;
        internal CheckBox allowautocreatbuy;
        internal DropDownEdit allowautocreatbuyitem;
        internal CheckBox ckBuyOrderBillToPreOrGathBill_Pass;
        internal DropDownEdit buybasecalcurule;
        internal HPanel hpAllowpurchasewithoutcheckfreeitemstosave;
        internal CheckBox ckAllowpurchasewithoutcheckfreeitemstosave;
        /// <summary>
        /// A radio list whose Change event runs the action's ControlPriceCheck. It is the only
        /// radio list here with a handler.
        /// </summary>
        internal RadioButtonList ifusepallotcostprice;
        internal DropDownEdit checkPrice;
        internal NumberEdit hfday;
        internal CheckBox jscannotberedword;
        internal CheckBox gatherbillmoneynotgtcomplete;
        internal CheckBox paymenforbill;
        internal CheckBox paymentforptype;
        /// <summary>
        /// Two checkbox lists that are fetched and not subscribed.
        /// </summary>
        internal CheckBoxList ckFilterPTypeCode;
        internal CheckBoxList ckFilterPTypeName;
        internal CheckBox ckNav;
        internal CheckBox ckIndex;
        internal CheckBox ckOA;
        internal TextEdit crmUrl;
        internal CheckBox equalentrycode;
        internal CheckBox coderepeattip;
        internal CheckBox saveinput;
        internal CheckBox precollectcashisnegative;
        internal CheckBox prepaycashisnegative;
        /// <summary>
        /// The account and password boxes have no handlers. The separate button resolved into a
        /// local runs CheckSms on click.
        /// </summary>
        internal TextEdit smsAccount;
        internal PasswordEdit smsPwd;
        internal NumberEdit doccapacity;
        internal CheckBox btypeunittrack;
        internal CheckBox changedatecalculate;
        internal CheckBox buybillnumusebilldate;
        internal CheckBox buybillprodateusebilldate;
        /// <summary>
        /// Each price-check drop-down has its own change handler. The password box paired with it
        /// is only fetched.
        /// </summary>
        internal DropDownEdit drpLowSalePriceCheck;
        internal PasswordEdit lowsalepricepassword;
        internal DropDownEdit drpTopBuyPriceCheck;
        internal PasswordEdit topbuypricepassword;
        internal CheckBox isVirtualStock;
        /// <summary>
        /// Twenty-eight checkboxes, none with a handler here. Declaration order puts kz15 after kz4
        /// and kz28 after kz18, and the lookups follow that order.
        /// </summary>
        internal CheckBox kz1;
        internal CheckBox kz2;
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
        /// <summary>
        /// Both radio lists are fetched without handlers. The virtual stock checkbox declared above
        /// is the only control in this group with one.
        /// </summary>
        internal RadioButtonList rdVirtualstockmode;
        internal RadioButtonList VirtualInventoryJudgment;
        /// <summary>
        /// Bill code settings. Of these, only IfBillCode and billcodeallowrepeat get change
        /// handlers. noBillCode, passoneday and the rest are only fetched.
        /// </summary>
        internal TextEdit billcodeindex;
        internal DropDownEdit billcodedateseparator;
        internal DropDownEdit flowlen;
        internal RadioButtonList flowset;
        internal RadioButtonList billcodecreatetime;
        internal RadioButtonList IfBillCode;
        internal CheckBox noBillCode;
        internal CheckBox alertbillcoderepeat;
        internal CheckBox alertbillcodechange;
        internal CheckBox passoneday;
        internal CheckBox billcodeallowrepeat;
        internal TabPage TabBillHeadControl;
        /// <summary>
        /// A drop-down whose Change event runs selectCategory. It is the only bill-head control
        /// with a handler other than the buttons.
        /// </summary>
        internal DropDownEdit ddlHead;
        internal PageControl billHeadTab;
        internal TabPage billHead_Sale;
        /// <summary>
        /// Bill-head buttons, 20 in all. Each one's Click goes to changeBillHead.
        /// </summary>
        internal Button saleOrderBillHead;
        internal Button saleOutStockBillHead;
        internal Button sendPtypeBillHead;
        internal Button combinationSaleOrderHead;
        internal Button combinationSaleHead;
        internal TabPage billHead_Buy;
        internal Button buyOrderBillHead;
        internal Button buyInStockBillHead;
        internal Button appraisalInstockBillHead;
        internal TabPage billHead_Stock;
        internal Button disassembleBillHead;
        internal TabPage billHead_Repair;
        internal Button RepairReceiveBill;
        internal Button RepairSelfBill;
        internal Button RepairGetBackBill;
        internal Button RepairChangeBill;
        internal Button RepairSendBil;
        internal Button RepairSendBackBill;
        internal Button RepairCallBill;
        internal Button RepairGoToBill;
        internal Button RepairAllotInBill;
        internal Button RepairAllotOutBill;
        internal Button RepairAllotBill;
        /// <summary>
        /// The grid itself has no handler. Its multi-select column is resolved separately into a
        /// local.
        /// </summary>
        internal XWGrid billHeadGrid;
        #endregion Controls Declaring

        #region Actions Initialize

        /// <summary>
        /// Fills every field, then attaches all handlers, so events reach the action only after
        /// this has run. Calling it again re-fetches the controls and adds each handler a second
        /// time.
        /// </summary>
        protected override void InitializeAction()
        {
            // Each lookup passes the field's own name as the key. The subscriptions further down
            // dereference these fields, so every lookup has to run before them.
            this.isOpen = this.GetControl<HiddenField>("isOpen");
            this.isIfBillCode = this.GetControl<HiddenField>("isIfBillCode");
            this.isNoBillCode = this.GetControl<HiddenField>("isNoBillCode");
            this.isPassOneDay = this.GetControl<HiddenField>("isPassOneDay");
            this.tab = this.GetControl<PageControl>("tab");
            this.salebillnum = this.GetControl<CheckBox>("salebillnum");
            this.ordertosalebillaudit = this.GetControl<CheckBox>("ordertosalebillaudit");
            this.checksaleqty = this.GetControl<CheckBox>("checksaleqty");
            this.controlsaleqty = this.GetControl<DropDownEdit>("controlsaleqty");
            this.sharefee = this.GetControl<CheckBox>("sharefee");
            this.allowautocreatsale = this.GetControl<CheckBox>("allowautocreatsale");
            this.allowautocreatsaleitem = this.GetControl<DropDownEdit>("allowautocreatsaleitem");
            this.ckSaleOrderBillToPreOrGathBill_Pass = this.GetControl<CheckBox>("ckSaleOrderBillToPreOrGathBill_Pass");
            this.salebasecalcurule = this.GetControl<DropDownEdit>("salebasecalcurule");
            this.allowautocreatcombin = this.GetControl<CheckBox>("allowautocreatcombin");
            this.allowautocreatcombinitem = this.GetControl<DropDownEdit>("allowautocreatcombinitem");
            this.ckPTCombinOrderBillToPreOrGathBill_Pass = this.GetControl<CheckBox>("ckPTCombinOrderBillToPreOrGathBill_Pass");
            this.weightlable = this.GetControl<Label>("weightlable");
            this.vippriceset = this.GetControl<CheckBox>("vippriceset");
            this.weightpriceset = this.GetControl<CheckBox>("weightpriceset");
            this.description = this.GetControl<Label>("description");
            this.hpAllowsaleswithoutcheckfreeitemstosave = this.GetControl<HPanel>("hpAllowsaleswithoutcheckfreeitemstosave");
            this.ckAllowsaleswithoutcheckfreeitemstosave = this.GetControl<CheckBox>("ckAllowsaleswithoutcheckfreeitemstosave");
            this.costpriceanomaly = this.GetControl<CheckBox>("costpriceanomaly");
            this.ordertobuybillaudit = this.GetControl<CheckBox>("ordertobuybillaudit");
            this.checkbuyqty = this.GetControl<CheckBox>("checkbuyqty");
            this.controlbuyqty = this.GetControl<DropDownEdit>("controlbuyqty");
            this.allowautocreatbuy = this.GetControl<CheckBox>("allowautocreatbuy");
            this.allowautocreatbuyitem = this.GetControl<DropDownEdit>("allowautocreatbuyitem");
            this.ckBuyOrderBillToPreOrGathBill_Pass = this.GetControl<CheckBox>("ckBuyOrderBillToPreOrGathBill_Pass");
            this.buybasecalcurule = this.GetControl<DropDownEdit>("buybasecalcurule");
            this.hpAllowpurchasewithoutcheckfreeitemstosave = this.GetControl<HPanel>("hpAllowpurchasewithoutcheckfreeitemstosave");
            this.ckAllowpurchasewithoutcheckfreeitemstosave = this.GetControl<CheckBox>("ckAllowpurchasewithoutcheckfreeitemstosave");
            this.ifusepallotcostprice = this.GetControl<RadioButtonList>("ifusepallotcostprice");
            this.checkPrice = this.GetControl<DropDownEdit>("checkPrice");
            this.hfday = this.GetControl<NumberEdit>("hfday");
            this.jscannotberedword = this.GetControl<CheckBox>("jscannotberedword");
            this.gatherbillmoneynotgtcomplete = this.GetControl<CheckBox>("gatherbillmoneynotgtcomplete");
            this.paymenforbill = this.GetControl<CheckBox>("paymenforbill");
            this.paymentforptype = this.GetControl<CheckBox>("paymentforptype");
            this.ckFilterPTypeCode = this.GetControl<CheckBoxList>("ckFilterPTypeCode");
            this.ckFilterPTypeName = this.GetControl<CheckBoxList>("ckFilterPTypeName");
            this.ckNav = this.GetControl<CheckBox>("ckNav");
            this.ckIndex = this.GetControl<CheckBox>("ckIndex");
            this.ckOA = this.GetControl<CheckBox>("ckOA");
            // Held only in a local because it is used solely to attach doChangeDefaultAddress
            // below. No field exposes it to other code.
            CheckBox checkBox1=this.GetControl<CheckBox>("__checkBox1");
            this.crmUrl = this.GetControl<TextEdit>("crmUrl");
            this.equalentrycode = this.GetControl<CheckBox>("equalentrycode");
            this.coderepeattip = this.GetControl<CheckBox>("coderepeattip");
            this.saveinput = this.GetControl<CheckBox>("saveinput");
            this.precollectcashisnegative = this.GetControl<CheckBox>("precollectcashisnegative");
            this.prepaycashisnegative = this.GetControl<CheckBox>("prepaycashisnegative");
            this.smsAccount = this.GetControl<TextEdit>("smsAccount");
            this.smsPwd = this.GetControl<PasswordEdit>("smsPwd");
            // Local only. Its single use is the CheckSms click subscription.
            Button button1=this.GetControl<Button>("__button1");
            this.doccapacity = this.GetControl<NumberEdit>("doccapacity");
            this.btypeunittrack = this.GetControl<CheckBox>("btypeunittrack");
            this.changedatecalculate = this.GetControl<CheckBox>("changedatecalculate");
            this.buybillnumusebilldate = this.GetControl<CheckBox>("buybillnumusebilldate");
            this.buybillprodateusebilldate = this.GetControl<CheckBox>("buybillprodateusebilldate");
            this.drpLowSalePriceCheck = this.GetControl<DropDownEdit>("drpLowSalePriceCheck");
            this.lowsalepricepassword = this.GetControl<PasswordEdit>("lowsalepricepassword");
            this.drpTopBuyPriceCheck = this.GetControl<DropDownEdit>("drpTopBuyPriceCheck");
            this.topbuypricepassword = this.GetControl<PasswordEdit>("topbuypricepassword");
            this.isVirtualStock = this.GetControl<CheckBox>("isVirtualStock");
            // The kz lookups follow declaration order, including the kz15 and kz28 positions. None
            // of these checkboxes is subscribed below.
            this.kz1 = this.GetControl<CheckBox>("kz1");
            this.kz2 = this.GetControl<CheckBox>("kz2");
            this.kz3 = this.GetControl<CheckBox>("kz3");
            this.kz4 = this.GetControl<CheckBox>("kz4");
            this.kz15 = this.GetControl<CheckBox>("kz15");
            this.kz5 = this.GetControl<CheckBox>("kz5");
            this.kz6 = this.GetControl<CheckBox>("kz6");
            this.kz7 = this.GetControl<CheckBox>("kz7");
            this.kz8 = this.GetControl<CheckBox>("kz8");
            this.kz9 = this.GetControl<CheckBox>("kz9");
            this.kz10 = this.GetControl<CheckBox>("kz10");
            this.kz11 = this.GetControl<CheckBox>("kz11");
            this.kz12 = this.GetControl<CheckBox>("kz12");
            this.kz13 = this.GetControl<CheckBox>("kz13");
            this.kz14 = this.GetControl<CheckBox>("kz14");
            this.kz16 = this.GetControl<CheckBox>("kz16");
            this.kz17 = this.GetControl<CheckBox>("kz17");
            this.kz18 = this.GetControl<CheckBox>("kz18");
            this.kz28 = this.GetControl<CheckBox>("kz28");
            this.kz19 = this.GetControl<CheckBox>("kz19");
            this.kz20 = this.GetControl<CheckBox>("kz20");
            this.kz21 = this.GetControl<CheckBox>("kz21");
            this.kz22 = this.GetControl<CheckBox>("kz22");
            this.kz23 = this.GetControl<CheckBox>("kz23");
            this.kz24 = this.GetControl<CheckBox>("kz24");
            this.kz25 = this.GetControl<CheckBox>("kz25");
            this.kz26 = this.GetControl<CheckBox>("kz26");
            this.kz27 = this.GetControl<CheckBox>("kz27");
            this.rdVirtualstockmode = this.GetControl<RadioButtonList>("rdVirtualstockmode");
            this.VirtualInventoryJudgment = this.GetControl<RadioButtonList>("VirtualInventoryJudgment");
            this.billcodeindex = this.GetControl<TextEdit>("billcodeindex");
            this.billcodedateseparator = this.GetControl<DropDownEdit>("billcodedateseparator");
            this.flowlen = this.GetControl<DropDownEdit>("flowlen");
            this.flowset = this.GetControl<RadioButtonList>("flowset");
            this.billcodecreatetime = this.GetControl<RadioButtonList>("billcodecreatetime");
            this.IfBillCode = this.GetControl<RadioButtonList>("IfBillCode");
            this.noBillCode = this.GetControl<CheckBox>("noBillCode");
            this.alertbillcoderepeat = this.GetControl<CheckBox>("alertbillcoderepeat");
            this.alertbillcodechange = this.GetControl<CheckBox>("alertbillcodechange");
            this.passoneday = this.GetControl<CheckBox>("passoneday");
            this.billcodeallowrepeat = this.GetControl<CheckBox>("billcodeallowrepeat");
            // Resolves the bill-head page, its drop-down, the inner tab container, four tab pages
            // and 20 buttons in declaration order.
            this.TabBillHeadControl = this.GetControl<TabPage>("TabBillHeadControl");
            this.ddlHead = this.GetControl<DropDownEdit>("ddlHead");
            this.billHeadTab = this.GetControl<PageControl>("billHeadTab");
            this.billHead_Sale = this.GetControl<TabPage>("billHead_Sale");
            this.saleOrderBillHead = this.GetControl<Button>("saleOrderBillHead");
            this.saleOutStockBillHead = this.GetControl<Button>("saleOutStockBillHead");
            this.sendPtypeBillHead = this.GetControl<Button>("sendPtypeBillHead");
            this.combinationSaleOrderHead = this.GetControl<Button>("combinationSaleOrderHead");
            this.combinationSaleHead = this.GetControl<Button>("combinationSaleHead");
            this.billHead_Buy = this.GetControl<TabPage>("billHead_Buy");
            this.buyOrderBillHead = this.GetControl<Button>("buyOrderBillHead");
            this.buyInStockBillHead = this.GetControl<Button>("buyInStockBillHead");
            this.appraisalInstockBillHead = this.GetControl<Button>("appraisalInstockBillHead");
            this.billHead_Stock = this.GetControl<TabPage>("billHead_Stock");
            this.disassembleBillHead = this.GetControl<Button>("disassembleBillHead");
            this.billHead_Repair = this.GetControl<TabPage>("billHead_Repair");
            this.RepairReceiveBill = this.GetControl<Button>("RepairReceiveBill");
            this.RepairSelfBill = this.GetControl<Button>("RepairSelfBill");
            this.RepairGetBackBill = this.GetControl<Button>("RepairGetBackBill");
            this.RepairChangeBill = this.GetControl<Button>("RepairChangeBill");
            this.RepairSendBil = this.GetControl<Button>("RepairSendBil");
            this.RepairSendBackBill = this.GetControl<Button>("RepairSendBackBill");
            this.RepairCallBill = this.GetControl<Button>("RepairCallBill");
            this.RepairGoToBill = this.GetControl<Button>("RepairGoToBill");
            this.RepairAllotInBill = this.GetControl<Button>("RepairAllotInBill");
            this.RepairAllotOutBill = this.GetControl<Button>("RepairAllotOutBill");
            this.RepairAllotBill = this.GetControl<Button>("RepairAllotBill");
            // The grid is fetched as a field, while its column comes next under its own registered
            // name.
            this.billHeadGrid = this.GetControl<XWGrid>("billHeadGrid");
            // Looked up by its own name rather than through billHeadGrid. Only its Change event is
            // used.
            MultiSelectColumn multiSelectColumn1=this.GetControl<MultiSelectColumn>("__卍billHeadGrid卍multiSelectColumn1");
            // Local only. It is subscribed to the action's save method.
            Button button2=this.GetControl<Button>("__button2");
            // Every subscription below depends on this cast. If Action is another type the cast
            // throws, and if it is null the first delegate creation fails. Either way no handler
            // is attached.
            DegreeConfigSaveAction action=(DegreeConfigSaveAction)this.Action;
            // Tab switches on the outer container go to DoChangeSelected.
            this.tab.Selected += new System.EventHandler(action.DoChangeSelected);
            // checksaleqty's change is handled by Doordertosalebillaudit. The ordertosalebillaudit
            // checkbox itself has no handler.
            this.checksaleqty.Change += new System.EventHandler(action.Doordertosalebillaudit);
            // Each auto-create checkbox has its own change handler, while its companion drop-down
            // is not subscribed.
            this.allowautocreatsale.Change += new System.EventHandler(action.allowautocreatsaleonchange);
            this.allowautocreatcombin.Change += new System.EventHandler(action.allowautocreatcombinchange);
            // Mirrors the sale side: checkbuyqty's change runs Doordertobuybillaudit, and
            // ordertobuybillaudit gets no handler.
            this.checkbuyqty.Change += new System.EventHandler(action.Doordertobuybillaudit);
            this.allowautocreatbuy.Change += new System.EventHandler(action.allowautocreatbuyonchange);
            // Fires on radio selection changes in ifusepallotcostprice. checkPrice and hfday have
            // no handlers.
            this.ifusepallotcostprice.Change += new System.EventHandler(action.ControlPriceCheck);
            // Three checkboxes, each with a separate change handler.
            this.gatherbillmoneynotgtcomplete.Change += new System.EventHandler(action.dogatherbillmoneynotgtcomplete);
            this.paymenforbill.Change += new System.EventHandler(action.dopaymenforbill);
            this.paymentforptype.Change += new System.EventHandler(action.dopaymentforptype);
            // The same handler is attached to Change and to DataBind. It therefore runs when the
            // checkbox is bound, not only after a user edit.
            checkBox1.Change += new System.EventHandler(action.doChangeDefaultAddress);
            checkBox1.DataBind += new System.EventHandler(action.doChangeDefaultAddress);
            // equalentrycode and coderepeattip each report changes to their own handler.
            this.equalentrycode.Change += new System.EventHandler(action.doCheckEqualentrycode);
            this.coderepeattip.Change += new System.EventHandler(action.docoderepeattip);
            // A click on the local button runs CheckSms. The sms account and password controls
            // raise nothing themselves.
            button1.Click += new System.EventHandler(action.CheckSms);
            // The low-sale and top-buy price-check drop-downs use separate handlers. Their
            // password boxes are not subscribed.
            this.drpLowSalePriceCheck.Change += new System.EventHandler(action.doLowSalePriceCheckChange);
            this.drpTopBuyPriceCheck.Change += new System.EventHandler(action.doTopBuyPriceCheckChange);
            // Only the isVirtualStock checkbox is wired. None of kz1 through kz28 is.
            this.isVirtualStock.Change += new System.EventHandler(action.doChangeVirtualStock);
            // Of the bill code controls, only these two raise events to the action.
            this.IfBillCode.Change += new System.EventHandler(action.onChangeBillCode);
            this.billcodeallowrepeat.Change += new System.EventHandler(action.doBillCodeAllowRepeatChange);
            // Changes in ddlHead run selectCategory.
            this.ddlHead.Change += new System.EventHandler(action.selectCategory);
            // All 20 bill-head buttons share changeBillHead. Only the sender argument tells the
            // handler which button fired. In declaration order there are five after billHead_Sale,
            // three after billHead_Buy, one after billHead_Stock and eleven after billHead_Repair.
            this.saleOrderBillHead.Click += new System.EventHandler(action.changeBillHead);
            this.saleOutStockBillHead.Click += new System.EventHandler(action.changeBillHead);
            this.sendPtypeBillHead.Click += new System.EventHandler(action.changeBillHead);
            this.combinationSaleOrderHead.Click += new System.EventHandler(action.changeBillHead);
            this.combinationSaleHead.Click += new System.EventHandler(action.changeBillHead);
            this.buyOrderBillHead.Click += new System.EventHandler(action.changeBillHead);
            this.buyInStockBillHead.Click += new System.EventHandler(action.changeBillHead);
            this.appraisalInstockBillHead.Click += new System.EventHandler(action.changeBillHead);
            this.disassembleBillHead.Click += new System.EventHandler(action.changeBillHead);
            // The eleven repair buttons, with RepairSendBil spelled as declared, also go to
            // changeBillHead.
            this.RepairReceiveBill.Click += new System.EventHandler(action.changeBillHead);
            this.RepairSelfBill.Click += new System.EventHandler(action.changeBillHead);
            this.RepairGetBackBill.Click += new System.EventHandler(action.changeBillHead);
            this.RepairChangeBill.Click += new System.EventHandler(action.changeBillHead);
            this.RepairSendBil.Click += new System.EventHandler(action.changeBillHead);
            this.RepairSendBackBill.Click += new System.EventHandler(action.changeBillHead);
            this.RepairCallBill.Click += new System.EventHandler(action.changeBillHead);
            this.RepairGoToBill.Click += new System.EventHandler(action.changeBillHead);
            this.RepairAllotInBill.Click += new System.EventHandler(action.changeBillHead);
            this.RepairAllotOutBill.Click += new System.EventHandler(action.changeBillHead);
            this.RepairAllotBill.Click += new System.EventHandler(action.changeBillHead);
            // This is the only subscription that uses the generic EventHandler, so doCheckBox must
            // accept ColumnChangeEventArgs rather than plain EventArgs.
            multiSelectColumn1.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doCheckBox);
            // Subscribed last. This button's click is the only route to the action's save method.
            button2.Click += new System.EventHandler(action.save);
        }
        #endregion Actions Initialize
    }
}
