/*
 * Binds the named controls of a configuration form to typed fields and passes their events to a
 * separate action object. The form has no logic of its own. InitializeAction overrides the Form
 * base. It looks up each control by its string name, stores it in a field, casts the form's Action
 * to FunctionConfigBaseAction, and subscribes that object's methods to form, tab, checkbox, edit,
 * button and menu events. A user event on any wired control therefore goes straight into a method
 * on the action. All lookups must finish before the subscriptions begin, because every
 * subscription reads a field that a lookup has filled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Browser;
using System.Windows.Controls.Primitives;

using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Utils;

namespace CarpaClient.Service
{
    /// <summary>
    /// Derives from the library Form so that InitializeAction can be overridden. The control fields
    /// are internal rather than private, which lets any code in the same assembly read and set
    /// these controls directly, while code outside the assembly cannot see them.
    /// </summary>
    public class FunctionConfigBaseForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// Every field here holds one control from the form and stays null until InitializeAction
        /// assigns it, so no code may use these fields before that override has run. The lookup
        /// string, not the field name, selects the control. A field and its string can therefore
        /// drift apart without any compile error.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField isOpen;
        /// <summary>
        /// The page control is the only one whose Selected event is hooked. Tab switches go to
        /// doSelectTabPage on the action.
        /// </summary>
        internal Galbenia.Windows.Controls.PageControl tab;
        internal Galbenia.Windows.Controls.RadioButtonList gridtype;
        internal Galbenia.Windows.Controls.Label lbltax;
        internal Galbenia.Windows.Controls.Label lblall;
        internal Galbenia.Windows.Controls.HPanel taxset;
        /// <summary>
        /// alltaxrate has no handler in this form. Its value is reachable only through this field.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit alltaxrate;
        internal Galbenia.Windows.Controls.HPanel discountset;
        /// <summary>
        /// zekouvalue is the only control in the form with a Validate subscription. Entered values
        /// go to DoValidate on the action before being accepted or rejected there.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit zekouvalue;
        internal Galbenia.Windows.Controls.CheckBox printOrder;
        internal Galbenia.Windows.Controls.CheckBox printDraft;
        /// <summary>
        /// The two Skip checkboxes get no handler here. Unlike printOrder and printDraft just
        /// above, they are only held for reading and setting.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox printOrderSkip;
        internal Galbenia.Windows.Controls.CheckBox printDraftSkip;
        internal Galbenia.Windows.Controls.CheckBox IfUseScan;
        internal Galbenia.Windows.Controls.CheckBox SaleOrderArLimit;
        /// <summary>
        /// Sysmngserial is the only control subscribed to two events. See the subscription block in
        /// InitializeAction for how its Change and Click are split.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox Sysmngserial;
        internal Galbenia.Windows.Controls.CheckBox SerialRelation;
        internal Galbenia.Windows.Controls.CheckBox mnglendserial;
        internal Galbenia.Windows.Controls.CheckBox ifusepentrycode;
        internal Galbenia.Windows.Controls.CheckBox ifuseparea;
        /// <summary>
        /// costing is a radio list whose Change goes to onCostingChange. The other radio lists
        /// gridtype, template and voucherdatetype have no handler attached in this form.
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButtonList costing;
        internal Galbenia.Windows.Controls.CheckBox AllowNegativeStock;
        internal Galbenia.Windows.Controls.Label lblAllowNegativeStock;
        internal Galbenia.Windows.Controls.CheckBox BtypeAll;
        internal Galbenia.Windows.Controls.CheckBox BtypeAll1;
        internal Galbenia.Windows.Controls.CheckBox ifuseproducedate;
        internal Galbenia.Windows.Controls.CheckBox ifusegoodsnumber;
        internal Galbenia.Windows.Controls.Label lblIfusegoodsnumber;
        internal Galbenia.Windows.Controls.CheckBox IfUseValidDate;
        internal Galbenia.Windows.Controls.CheckBox mngcargospace;
        internal Galbenia.Windows.Controls.CheckBox innerstypesaleralation;
        internal Galbenia.Windows.Controls.CheckBox invalidgoodsforbidsale;
        internal Galbenia.Windows.Controls.CheckBox IfUseOM;
        internal Galbenia.Windows.Controls.CheckBox IfUseSerialRelation;
        internal Galbenia.Windows.Controls.NumberEdit VipBirthDayBj;
        /// <summary>
        /// maxtext and several other labels here (lbltax, lblall, lblAllowNegativeStock,
        /// lblIfusegoodsnumber, lblOpen5) are held as fields with no events. They exist so the
        /// action can change their text or visibility.
        /// </summary>
        internal Galbenia.Windows.Controls.Label maxtext;
        internal Galbenia.Windows.Controls.CheckBox PosStart;
        internal Galbenia.Windows.Controls.CheckBox RetailBankRateStart;
        internal Galbenia.Windows.Controls.CheckBox userelectronweigh;
        internal Galbenia.Windows.Controls.CheckBox isom;
        /// <summary>
        /// HPDZT and HPYFX are panels kept only as fields. No events are attached to them, so any
        /// showing or hiding of their contents must be done through these references.
        /// </summary>
        internal Galbenia.Windows.Controls.HPanel HPDZT;
        internal Galbenia.Windows.Controls.CheckBox isdzt;
        internal Galbenia.Windows.Controls.HPanel HPYFX;
        internal Galbenia.Windows.Controls.CheckBox iscloud;
        internal Galbenia.Windows.Controls.CheckBox iswd;
        internal Galbenia.Windows.Controls.CheckBox isinvoice;
        internal Galbenia.Windows.Controls.CheckBox stypeindependentopen;
        internal Galbenia.Windows.Controls.CheckBox useserviceproduct;
        internal Galbenia.Windows.Controls.LinkButton downloadvoucher;
        internal Galbenia.Windows.Controls.CheckBox ifuseentrycodeext;
        internal Galbenia.Windows.Controls.CheckBox isfreeitem;
        internal Galbenia.Windows.Controls.CheckBox isforeigncurrency;
        internal Galbenia.Windows.Controls.CheckBox doubleunit;
        internal Galbenia.Windows.Controls.CheckBox ischangeunit;
        internal Galbenia.Windows.Controls.CheckBox aloneusebsys;
        internal Galbenia.Windows.Controls.CheckBox combinationproduct;
        internal Galbenia.Windows.Controls.CheckBox AccountingType;
        internal Galbenia.Windows.Controls.CheckBox ckLanvatoType;
        /// <summary>
        /// hdAssets is a hidden field paired with the assets drop-down below. Only the drop-down's
        /// Change is wired, to DoAssetChange.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField hdAssets;
        internal Galbenia.Windows.Controls.DropDownEdit assets;
        internal Galbenia.Windows.Controls.CheckBox isphysicalsstock;
        internal Galbenia.Windows.Controls.CheckBox physicalsstocknegativestock;
        internal Galbenia.Windows.Controls.CheckBox quotebillinstock;
        internal Galbenia.Windows.Controls.CheckBox quotebilloutstock;
        internal Galbenia.Windows.Controls.CheckBox isgreaterquotebillinstock;
        internal Galbenia.Windows.Controls.CheckBox isgreaterquotebilloutstock;
        internal Galbenia.Windows.Controls.RadioButtonList template;
        internal Galbenia.Windows.Controls.RadioButtonList postingparameter;
        internal Galbenia.Windows.Controls.Label lblOpen5;
        internal Galbenia.Windows.Controls.RadioButtonList voucherdatetype;
        internal Galbenia.Windows.Controls.CheckBox IsUseBillMoneyDate;
        /// <summary>
        /// Bills is a vertical panel. None of the ten bill checkboxes from BuyBill to GatheringBill
        /// has a handler in this form, so their values are available only through these fields.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel Bills;
        internal Galbenia.Windows.Controls.CheckBox BuyBill;
        internal Galbenia.Windows.Controls.CheckBox BuyBackBill;
        internal Galbenia.Windows.Controls.CheckBox CommissionBillSTSH;
        internal Galbenia.Windows.Controls.CheckBox CommissionBillSTJS;
        internal Galbenia.Windows.Controls.CheckBox SaleBill;
        internal Galbenia.Windows.Controls.CheckBox SaleBackBill;
        internal Galbenia.Windows.Controls.CheckBox CommissionBillWTFH;
        internal Galbenia.Windows.Controls.CheckBox CommissionBillWTJS;
        internal Galbenia.Windows.Controls.CheckBox PayBill;
        internal Galbenia.Windows.Controls.CheckBox GatheringBill;
        internal Galbenia.Windows.Controls.CheckBox useonshelves;
        internal Galbenia.Windows.Controls.CheckBox usepickgoods;
        internal Galbenia.Windows.Controls.CheckBox usetransport;
        internal Galbenia.Windows.Controls.CheckBox allowtbbillcostprice;
        internal Galbenia.Windows.Controls.CheckBox allowczbillcostprice;
        internal Galbenia.Windows.Controls.DropDownEdit czbillcostcontroltype;
        internal Galbenia.Windows.Controls.CheckBox costpricechange;
        internal Galbenia.Windows.Controls.CheckBox countcostbybilldate;
        internal Galbenia.Windows.Controls.CheckBox independentoutprice;
        /// <summary>
        /// Eight SpinEdit controls follow, each paired with a CheckBox whose name adds
        /// NumberFormat. All eight SpinEdits share the onchange handler, and none of the
        /// NumberFormat checkboxes is wired here.
        /// </summary>
        internal Galbenia.Windows.Controls.SpinEdit qty;
        internal Galbenia.Windows.Controls.CheckBox qtyNumberFormat;
        internal Galbenia.Windows.Controls.SpinEdit price;
        internal Galbenia.Windows.Controls.CheckBox priceNumberFormat;
        internal Galbenia.Windows.Controls.SpinEdit total;
        internal Galbenia.Windows.Controls.CheckBox totalNumberFormat;
        internal Galbenia.Windows.Controls.SpinEdit discount;
        internal Galbenia.Windows.Controls.CheckBox discountNumberFormat;
        internal Galbenia.Windows.Controls.SpinEdit tax;
        internal Galbenia.Windows.Controls.CheckBox taxNumberFormat;
        internal Galbenia.Windows.Controls.SpinEdit exchangeRate;
        internal Galbenia.Windows.Controls.CheckBox exchangeRateNumberFormat;
        internal Galbenia.Windows.Controls.SpinEdit percentage;
        internal Galbenia.Windows.Controls.CheckBox percentageNumberFormat;
        internal Galbenia.Windows.Controls.SpinEdit translateRate;
        internal Galbenia.Windows.Controls.CheckBox translateRateNumberFormat;
        /// <summary>
        /// The Label, radio list and panel with the FrequencyType prefix belong together. Only
        /// FrequencyType's Change is subscribed, to FrequencyTypeDoChange, and the two NumberEdits
        /// after it have no handlers.
        /// </summary>
        internal Galbenia.Windows.Controls.Label FrequencyTypeHpanel;
        internal Galbenia.Windows.Controls.RadioButtonList FrequencyType;
        internal Galbenia.Windows.Controls.VPanel FrequencyTypeSet;
        internal Galbenia.Windows.Controls.NumberEdit Day_IndexPagereftime;
        internal Galbenia.Windows.Controls.NumberEdit Time_IndexPagereftime;
        /// <summary>
        /// Of the buttons below, V3Atype, mostconfig, multistockconfig and Sure each get a Click
        /// handler. showIn2s is a spacer with no events.
        /// </summary>
        internal Galbenia.Windows.Controls.Button V3Atype;
        internal Galbenia.Windows.Controls.Button mostconfig;
        internal Galbenia.Windows.Controls.HSpacer showIn2s;
        internal Galbenia.Windows.Controls.Button multistockconfig;
        internal Galbenia.Windows.Controls.Button Sure;
        /// <summary>
        /// The popup menu itself has no handler. Its two items are looked up in InitializeAction
        /// only as locals, and each has its Click wired there.
        /// </summary>
        internal Galbenia.Windows.Controls.PopupMenu printDropDown;

        /// <summary>
        /// Does nothing itself. Every control field is still null when the constructor returns, and
        /// is filled only later when InitializeAction runs.
        /// </summary>
        public FunctionConfigBaseForm()
        {
        }

        /// <summary>
        /// DebuggerNonUserCode marks this method as non-user code, so the debugger by default steps
        /// over it. To trace a user event, place breakpoints in the handler methods on the action
        /// instead.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // Each lookup passes the expected control type as the generic argument and the
            // control's name as the string, then stores the result in the matching field. Any
            // change to a name or type in this list must be mirrored in the field it feeds and in
            // the control the form defines.
            isOpen = this.GetControl<Galbenia.Windows.Controls.HiddenField>("isOpen");
            tab = this.GetControl<Galbenia.Windows.Controls.PageControl>("tab");
            gridtype = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("gridtype");
            lbltax = this.GetControl<Galbenia.Windows.Controls.Label>("lbltax");
            lblall = this.GetControl<Galbenia.Windows.Controls.Label>("lblall");
            taxset = this.GetControl<Galbenia.Windows.Controls.HPanel>("taxset");
            alltaxrate = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("alltaxrate");
            discountset = this.GetControl<Galbenia.Windows.Controls.HPanel>("discountset");
            zekouvalue = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("zekouvalue");
            printOrder = this.GetControl<Galbenia.Windows.Controls.CheckBox>("printOrder");
            printDraft = this.GetControl<Galbenia.Windows.Controls.CheckBox>("printDraft");
            printOrderSkip = this.GetControl<Galbenia.Windows.Controls.CheckBox>("printOrderSkip");
            printDraftSkip = this.GetControl<Galbenia.Windows.Controls.CheckBox>("printDraftSkip");
            IfUseScan = this.GetControl<Galbenia.Windows.Controls.CheckBox>("IfUseScan");
            SaleOrderArLimit = this.GetControl<Galbenia.Windows.Controls.CheckBox>("SaleOrderArLimit");
            Sysmngserial = this.GetControl<Galbenia.Windows.Controls.CheckBox>("Sysmngserial");
            // Controls with generated names such as __label1 go into locals rather than fields.
            // They are needed only long enough to attach a handler further down, and afterwards
            // the form keeps no reference to them.
            Galbenia.Windows.Controls.Label notice1Label = this.GetControl<Galbenia.Windows.Controls.Label>("__label1");
            SerialRelation = this.GetControl<Galbenia.Windows.Controls.CheckBox>("SerialRelation");
            mnglendserial = this.GetControl<Galbenia.Windows.Controls.CheckBox>("mnglendserial");
            Galbenia.Windows.Controls.Label notice2Label = this.GetControl<Galbenia.Windows.Controls.Label>("__label2");
            ifusepentrycode = this.GetControl<Galbenia.Windows.Controls.CheckBox>("ifusepentrycode");
            ifuseparea = this.GetControl<Galbenia.Windows.Controls.CheckBox>("ifuseparea");
            costing = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("costing");
            AllowNegativeStock = this.GetControl<Galbenia.Windows.Controls.CheckBox>("AllowNegativeStock");
            lblAllowNegativeStock = this.GetControl<Galbenia.Windows.Controls.Label>("lblAllowNegativeStock");
            BtypeAll = this.GetControl<Galbenia.Windows.Controls.CheckBox>("BtypeAll");
            BtypeAll1 = this.GetControl<Galbenia.Windows.Controls.CheckBox>("BtypeAll1");
            ifuseproducedate = this.GetControl<Galbenia.Windows.Controls.CheckBox>("ifuseproducedate");
            ifusegoodsnumber = this.GetControl<Galbenia.Windows.Controls.CheckBox>("ifusegoodsnumber");
            lblIfusegoodsnumber = this.GetControl<Galbenia.Windows.Controls.Label>("lblIfusegoodsnumber");
            IfUseValidDate = this.GetControl<Galbenia.Windows.Controls.CheckBox>("IfUseValidDate");
            mngcargospace = this.GetControl<Galbenia.Windows.Controls.CheckBox>("mngcargospace");
            innerstypesaleralation = this.GetControl<Galbenia.Windows.Controls.CheckBox>("innerstypesaleralation");
            invalidgoodsforbidsale = this.GetControl<Galbenia.Windows.Controls.CheckBox>("invalidgoodsforbidsale");
            IfUseOM = this.GetControl<Galbenia.Windows.Controls.CheckBox>("IfUseOM");
            IfUseSerialRelation = this.GetControl<Galbenia.Windows.Controls.CheckBox>("IfUseSerialRelation");
            VipBirthDayBj = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("VipBirthDayBj");
            maxtext = this.GetControl<Galbenia.Windows.Controls.Label>("maxtext");
            PosStart = this.GetControl<Galbenia.Windows.Controls.CheckBox>("PosStart");
            RetailBankRateStart = this.GetControl<Galbenia.Windows.Controls.CheckBox>("RetailBankRateStart");
            userelectronweigh = this.GetControl<Galbenia.Windows.Controls.CheckBox>("userelectronweigh");
            isom = this.GetControl<Galbenia.Windows.Controls.CheckBox>("isom");
            HPDZT = this.GetControl<Galbenia.Windows.Controls.HPanel>("HPDZT");
            isdzt = this.GetControl<Galbenia.Windows.Controls.CheckBox>("isdzt");
            HPYFX = this.GetControl<Galbenia.Windows.Controls.HPanel>("HPYFX");
            iscloud = this.GetControl<Galbenia.Windows.Controls.CheckBox>("iscloud");
            iswd = this.GetControl<Galbenia.Windows.Controls.CheckBox>("iswd");
            isinvoice = this.GetControl<Galbenia.Windows.Controls.CheckBox>("isinvoice");
            stypeindependentopen = this.GetControl<Galbenia.Windows.Controls.CheckBox>("stypeindependentopen");
            useserviceproduct = this.GetControl<Galbenia.Windows.Controls.CheckBox>("useserviceproduct");
            downloadvoucher = this.GetControl<Galbenia.Windows.Controls.LinkButton>("downloadvoucher");
            ifuseentrycodeext = this.GetControl<Galbenia.Windows.Controls.CheckBox>("ifuseentrycodeext");
            isfreeitem = this.GetControl<Galbenia.Windows.Controls.CheckBox>("isfreeitem");
            isforeigncurrency = this.GetControl<Galbenia.Windows.Controls.CheckBox>("isforeigncurrency");
            doubleunit = this.GetControl<Galbenia.Windows.Controls.CheckBox>("doubleunit");
            ischangeunit = this.GetControl<Galbenia.Windows.Controls.CheckBox>("ischangeunit");
            aloneusebsys = this.GetControl<Galbenia.Windows.Controls.CheckBox>("aloneusebsys");
            combinationproduct = this.GetControl<Galbenia.Windows.Controls.CheckBox>("combinationproduct");
            AccountingType = this.GetControl<Galbenia.Windows.Controls.CheckBox>("AccountingType");
            ckLanvatoType = this.GetControl<Galbenia.Windows.Controls.CheckBox>("ckLanvatoType");
            hdAssets = this.GetControl<Galbenia.Windows.Controls.HiddenField>("hdAssets");
            assets = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("assets");
            isphysicalsstock = this.GetControl<Galbenia.Windows.Controls.CheckBox>("isphysicalsstock");
            physicalsstocknegativestock = this.GetControl<Galbenia.Windows.Controls.CheckBox>("physicalsstocknegativestock");
            quotebillinstock = this.GetControl<Galbenia.Windows.Controls.CheckBox>("quotebillinstock");
            quotebilloutstock = this.GetControl<Galbenia.Windows.Controls.CheckBox>("quotebilloutstock");
            isgreaterquotebillinstock = this.GetControl<Galbenia.Windows.Controls.CheckBox>("isgreaterquotebillinstock");
            isgreaterquotebilloutstock = this.GetControl<Galbenia.Windows.Controls.CheckBox>("isgreaterquotebilloutstock");
            template = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("template");
            postingparameter = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("postingparameter");
            lblOpen5 = this.GetControl<Galbenia.Windows.Controls.Label>("lblOpen5");
            voucherdatetype = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("voucherdatetype");
            IsUseBillMoneyDate = this.GetControl<Galbenia.Windows.Controls.CheckBox>("IsUseBillMoneyDate");
            Bills = this.GetControl<Galbenia.Windows.Controls.VPanel>("Bills");
            BuyBill = this.GetControl<Galbenia.Windows.Controls.CheckBox>("BuyBill");
            BuyBackBill = this.GetControl<Galbenia.Windows.Controls.CheckBox>("BuyBackBill");
            CommissionBillSTSH = this.GetControl<Galbenia.Windows.Controls.CheckBox>("CommissionBillSTSH");
            CommissionBillSTJS = this.GetControl<Galbenia.Windows.Controls.CheckBox>("CommissionBillSTJS");
            SaleBill = this.GetControl<Galbenia.Windows.Controls.CheckBox>("SaleBill");
            SaleBackBill = this.GetControl<Galbenia.Windows.Controls.CheckBox>("SaleBackBill");
            CommissionBillWTFH = this.GetControl<Galbenia.Windows.Controls.CheckBox>("CommissionBillWTFH");
            CommissionBillWTJS = this.GetControl<Galbenia.Windows.Controls.CheckBox>("CommissionBillWTJS");
            PayBill = this.GetControl<Galbenia.Windows.Controls.CheckBox>("PayBill");
            GatheringBill = this.GetControl<Galbenia.Windows.Controls.CheckBox>("GatheringBill");
            useonshelves = this.GetControl<Galbenia.Windows.Controls.CheckBox>("useonshelves");
            usepickgoods = this.GetControl<Galbenia.Windows.Controls.CheckBox>("usepickgoods");
            usetransport = this.GetControl<Galbenia.Windows.Controls.CheckBox>("usetransport");
            allowtbbillcostprice = this.GetControl<Galbenia.Windows.Controls.CheckBox>("allowtbbillcostprice");
            allowczbillcostprice = this.GetControl<Galbenia.Windows.Controls.CheckBox>("allowczbillcostprice");
            czbillcostcontroltype = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("czbillcostcontroltype");
            costpricechange = this.GetControl<Galbenia.Windows.Controls.CheckBox>("costpricechange");
            countcostbybilldate = this.GetControl<Galbenia.Windows.Controls.CheckBox>("countcostbybilldate");
            independentoutprice = this.GetControl<Galbenia.Windows.Controls.CheckBox>("independentoutprice");
            qty = this.GetControl<Galbenia.Windows.Controls.SpinEdit>("qty");
            qtyNumberFormat = this.GetControl<Galbenia.Windows.Controls.CheckBox>("qtyNumberFormat");
            price = this.GetControl<Galbenia.Windows.Controls.SpinEdit>("price");
            priceNumberFormat = this.GetControl<Galbenia.Windows.Controls.CheckBox>("priceNumberFormat");
            total = this.GetControl<Galbenia.Windows.Controls.SpinEdit>("total");
            totalNumberFormat = this.GetControl<Galbenia.Windows.Controls.CheckBox>("totalNumberFormat");
            discount = this.GetControl<Galbenia.Windows.Controls.SpinEdit>("discount");
            discountNumberFormat = this.GetControl<Galbenia.Windows.Controls.CheckBox>("discountNumberFormat");
            tax = this.GetControl<Galbenia.Windows.Controls.SpinEdit>("tax");
            taxNumberFormat = this.GetControl<Galbenia.Windows.Controls.CheckBox>("taxNumberFormat");
            exchangeRate = this.GetControl<Galbenia.Windows.Controls.SpinEdit>("exchangeRate");
            exchangeRateNumberFormat = this.GetControl<Galbenia.Windows.Controls.CheckBox>("exchangeRateNumberFormat");
            percentage = this.GetControl<Galbenia.Windows.Controls.SpinEdit>("percentage");
            percentageNumberFormat = this.GetControl<Galbenia.Windows.Controls.CheckBox>("percentageNumberFormat");
            translateRate = this.GetControl<Galbenia.Windows.Controls.SpinEdit>("translateRate");
            translateRateNumberFormat = this.GetControl<Galbenia.Windows.Controls.CheckBox>("translateRateNumberFormat");
            FrequencyTypeHpanel = this.GetControl<Galbenia.Windows.Controls.Label>("FrequencyTypeHpanel");
            FrequencyType = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("FrequencyType");
            FrequencyTypeSet = this.GetControl<Galbenia.Windows.Controls.VPanel>("FrequencyTypeSet");
            Day_IndexPagereftime = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Day_IndexPagereftime");
            Time_IndexPagereftime = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Time_IndexPagereftime");
            V3Atype = this.GetControl<Galbenia.Windows.Controls.Button>("V3Atype");
            // The generated-name button is kept as a local for the same reason as the labels
            // above. Its only use is the doAcParams subscription below.
            Galbenia.Windows.Controls.Button acParamsButton = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            mostconfig = this.GetControl<Galbenia.Windows.Controls.Button>("mostconfig");
            showIn2s = this.GetControl<Galbenia.Windows.Controls.HSpacer>("showIn2s");
            multistockconfig = this.GetControl<Galbenia.Windows.Controls.Button>("multistockconfig");
            Sure = this.GetControl<Galbenia.Windows.Controls.Button>("Sure");
            printDropDown = this.GetControl<Galbenia.Windows.Controls.PopupMenu>("printDropDown");
            // Both menu items of printDropDown are looked up as locals. Their only use is the two
            // Click subscriptions at the end of this method.
            Galbenia.Windows.Controls.MenuItem billPrintMenuItem = this.GetControl<Galbenia.Windows.Controls.MenuItem>("__menuItem1");
            Galbenia.Windows.Controls.MenuItem printRecordMenuItem = this.GetControl<Galbenia.Windows.Controls.MenuItem>("__menuItem2");

            // This explicit cast requires the form's Action to be a FunctionConfigBaseAction, or
            // InvalidCastException is thrown and no handler is attached. If Action is null, the
            // cast yields null and the first subscription below fails with an exception, so the
            // action must exist before this override runs.
            FunctionConfigBaseAction action = (FunctionConfigBaseAction)this.Action;
            // Loaded and Closed are routed to the action like every other event. What happens when
            // the form opens or closes is decided in doFormLoaded and doFormClosed, not in this
            // class.
            this.Loaded += action.doFormLoaded;
            this.Closed += action.doFormClosed;
            tab.Selected += action.doSelectTabPage;
            zekouvalue.Validate += action.DoValidate;
            // printOrder and printDraft share doCheck. That method receives either checkbox as its
            // sender and must tell them apart by that argument.
            printOrder.Click += action.doCheck;
            printDraft.Click += action.doCheck;
            // Sysmngserial is subscribed twice: Change goes to doSysmngserialChange and Click goes
            // to doMngSerial. A single user toggle can reach both methods, and the order they run
            // in is set by the control library, not by this file.
            Sysmngserial.Change += action.doSysmngserialChange;
            Sysmngserial.Click += action.doMngSerial;
            // Clicks on the two generated labels go to doNotice1 and doNotice2. This is the only
            // place those labels are used.
            notice1Label.Click += action.doNotice1;
            SerialRelation.Change += action.doSerialRelationChange;
            mnglendserial.Click += action.doMngLendSerial;
            notice2Label.Click += action.doNotice2;
            ifusepentrycode.Change += action.doIfUsePEntryCode;
            costing.Change += action.onCostingChange;
            AllowNegativeStock.Change += action.doAllowNegativeStock;
            ifuseproducedate.Change += action.doifuseproducedate;
            ifusegoodsnumber.Change += action.doifusegoodsnumberChange;
            IfUseValidDate.Change += action.doIfUseValidDate;
            mngcargospace.Change += action.doMngcargospace;
            innerstypesaleralation.Change += action.doChangeInnerStypesaleRalation;
            PosStart.Change += action.doChangePosState;
            userelectronweigh.Change += action.douserelectronweigh;
            isinvoice.Change += action.doChangeIsInvoice;
            // Several checkboxes, from stypeindependentopen through IsUseBillMoneyDate, subscribe
            // to Click rather than Change. When each event fires is up to the control library, so
            // moving a box from one event to the other can change when its handler runs.
            stypeindependentopen.Click += action.DoStypeIndependentopen;
            useserviceproduct.Click += action.SelectedSP;
            // The right-hand side is a method on the action that happens to share the checkbox
            // field's name, ifuseentrycodeext. The same pattern holds for allowtbbillcostprice
            // further down.
            ifuseentrycodeext.Change += action.ifuseentrycodeext;
            isfreeitem.Change += action.isfreeitemSave;
            isforeigncurrency.Change += action.isforeigncurrencySave;
            doubleunit.Change += action.doubleunitSave;
            aloneusebsys.Click += action.doChangeAloneUseBSys;
            combinationproduct.Click += action.doChangecombinationproduct;
            AccountingType.Change += action.DoAccountingTypaChange;
            ckLanvatoType.Change += action.doLanvatoType;
            assets.Change += action.DoAssetChange;
            isphysicalsstock.Change += action.doChangeisphysicalsstock;
            // postingparameter's Change goes to the generically named DoChange. Check that method
            // before reusing it for another control, since it is wired only to this radio list
            // here.
            postingparameter.Change += action.DoChange;
            IsUseBillMoneyDate.Click += action.doIsUseBillMoneyDateClik;
            usepickgoods.Change += action.doChangePickGoods;
            usetransport.Change += action.doChangeUsetransport;
            allowtbbillcostprice.Change += action.allowtbbillcostprice;
            countcostbybilldate.Change += action.doCountcostbybilldate;
            independentoutprice.Change += action.doChangeIndependentoutprice;
            // All eight SpinEdits feed the same onchange handler. That method must use its sender
            // argument to know which edit changed, so adding another SpinEdit to this group needs
            // no new subscription target.
            qty.Change += action.onchange;
            price.Change += action.onchange;
            total.Change += action.onchange;
            discount.Change += action.onchange;
            tax.Change += action.onchange;
            exchangeRate.Change += action.onchange;
            percentage.Change += action.onchange;
            translateRate.Change += action.onchange;
            FrequencyType.Change += action.FrequencyTypeDoChange;
            // V3Atype goes to DoSetAtype, and the generated-name button local goes to doAcParams.
            V3Atype.Click += action.DoSetAtype;
            acParamsButton.Click += action.doAcParams;
            mostconfig.Click += action.DoMoreClick;
            multistockconfig.Click += action.doMulStockConfig;
            // Only Sure's Click is subscribed to the action's save method. No other event in this
            // list reaches save.
            Sure.Click += action.save;
            // The two popup menu items go to doBillPrintComtrol and doPrintRecord, the last
            // subscriptions made. After this method returns, the locals go out of scope, but the
            // handlers stay attached to the controls.
            billPrintMenuItem.Click += action.doBillPrintComtrol;
            printRecordMenuItem.Click += action.doPrintRecord;
        }
    }
}
