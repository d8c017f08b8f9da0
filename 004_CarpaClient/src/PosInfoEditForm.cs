/*
 * Binds an editing form's named controls to typed fields and hands all of its behaviour to a
 * PosInfoEditAction. InitializeAction resolves every field with GetControl, using the field's own
 * name as the key, then casts the form's Action to PosInfoEditAction and subscribes that object's
 * methods to control events. Nothing is assigned in the constructor, so every field stays null
 * until InitializeAction has run. Several action methods are subscribed to many controls at once,
 * such as one prefix handler on ten controls and one set of grid handlers on five grids. Those
 * handlers therefore get events from more than one source, and a change to one of them affects
 * every control that shares it.
 */
namespace CarpaClient
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Windows.Browser;
    using Carpa.Silverlight;
    using Galbenia.Windows.Controls;

    /// <summary>
    /// 门店基本信息
    /// </summary>
    public class PosInfoEditForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// The five hidden fields are resolved like every other control but get no event
        /// subscription here, so only the action's code reads or writes them.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField edPosID;
        internal Galbenia.Windows.Controls.HiddenField edEnableEdit;
        internal Galbenia.Windows.Controls.HiddenField edState;
        internal Galbenia.Windows.Controls.HiddenField random;
        internal Galbenia.Windows.Controls.HiddenField edKID;
        /// <summary>
        /// The fields after this are grouped under TabPage fields, and InitializeAction resolves
        /// them in the same order. Keeping a new field inside its group and adding its lookup at
        /// the matching place keeps the two lists easy to compare.
        /// </summary>
        internal Galbenia.Windows.Controls.PageControl pageControl;
        internal Galbenia.Windows.Controls.TabPage tbPosInfo;
        internal Galbenia.Windows.Controls.VPanel posinfo;
        internal Galbenia.Windows.Controls.TextEdit edUserCode;
        internal Galbenia.Windows.Controls.TextEdit edFullName;
        internal Galbenia.Windows.Controls.TextEdit edPinyin;
        /// <summary>
        /// Of the selector edits from here to gbtype, only Stock gets a handler, and it is bound to
        /// SelectorSelected rather than Change. Btype, Subsite, BankCard, Cash, Alipay, WxPay and
        /// gbtype have no subscriptions in this form.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Stock;
        internal Galbenia.Windows.Controls.XWSelectorEdit Btype;
        internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
        internal Galbenia.Windows.Controls.XWSelectorEdit BankCard;
        /// <summary>
        /// startbankrate reports changes to dochangerate, and rateid is wired only on ButtonClick
        /// to doselectedrate, with no Change handler on rateid itself.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox startbankrate;
        internal Galbenia.Windows.Controls.SelectorEdit rateid;
        internal Galbenia.Windows.Controls.XWSelectorEdit Cash;
        internal Galbenia.Windows.Controls.XWSelectorEdit Alipay;
        internal Galbenia.Windows.Controls.XWSelectorEdit WxPay;
        internal Galbenia.Windows.Controls.XWSelectorEdit gbtype;
        /// <summary>
        /// PassType and edcomment are resolved but get no handlers; enablebtype raises
        /// OnEnableBTypeChanged on Change.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit PassType;
        internal Galbenia.Windows.Controls.CheckBox enablebtype;
        internal Galbenia.Windows.Controls.MemoEdit edcomment;
        internal Galbenia.Windows.Controls.TabPage tbOtherDisplay;
        internal Galbenia.Windows.Controls.VPanel otherdisplay;
        /// <summary>
        /// In this group only displayadvpic (Change to dochanged) and the two image buttons (Click
        /// to doUpImg and doDelImg) are wired. displayptypepic, frequencysecond and the imglist
        /// viewer have no subscriptions here.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox displayptypepic;
        internal Galbenia.Windows.Controls.CheckBox displayadvpic;
        internal Galbenia.Windows.Controls.NumberEdit frequencysecond;
        internal Galbenia.Windows.Controls.VPanel pic;
        internal Galbenia.Windows.Controls.ImageViewer imglist;
        internal Galbenia.Windows.Controls.Button btnUpImg;
        internal Galbenia.Windows.Controls.Button btnDelImg;
        internal Galbenia.Windows.Controls.TabPage tbOtherPosInfo;
        internal Galbenia.Windows.Controls.VPanel otherposinfo;
        /// <summary>
        /// None of the drop-downs from here to PriceType is wired, and neither are the checkboxes
        /// up to posnotposting. The only subscription in this block is PriceTableSelect's Change,
        /// routed to dochangepricetable.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit canclezeroway;
        internal Galbenia.Windows.Controls.DropDownEdit canclezerotype;
        internal Galbenia.Windows.Controls.DropDownEdit lowlowestsaleprice;
        internal Galbenia.Windows.Controls.DropDownEdit lowlastbuyprice;
        internal Galbenia.Windows.Controls.DropDownEdit highhighestsaleprice;
        internal Galbenia.Windows.Controls.XWSelectorEdit PriceTableSelect;
        internal Galbenia.Windows.Controls.DropDownEdit stockqueryrange;
        internal Galbenia.Windows.Controls.DropDownEdit PriceType;
        internal Galbenia.Windows.Controls.CheckBox AutoShowPromote;
        internal Galbenia.Windows.Controls.CheckBox PermitMakeVipCard;
        internal Galbenia.Windows.Controls.CheckBox PermitVipCardRecharge;
        internal Galbenia.Windows.Controls.CheckBox PermitShowBatchNo;
        internal Galbenia.Windows.Controls.CheckBox PermitSaveNonNumber;
        internal Galbenia.Windows.Controls.CheckBox PermitShowBatchTime;
        internal Galbenia.Windows.Controls.CheckBox autogenerate;
        internal Galbenia.Windows.Controls.CheckBox SameGoodSumQty;
        internal Galbenia.Windows.Controls.CheckBox autopromotions;
        internal Galbenia.Windows.Controls.CheckBox posnotposting;
        /// <summary>
        /// CheckBoxMonthEnd and BtnShowMonthEndConfig feed two separate handlers,
        /// OnMonthEndConfigChange on Change and OnMonthEndConfig on Click. The MonthEndConfig
        /// hidden field between them has no event of its own.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox CheckBoxMonthEnd;
        internal Galbenia.Windows.Controls.HiddenField MonthEndConfig;
        internal Galbenia.Windows.Controls.Button BtnShowMonthEndConfig;
        /// <summary>
        /// ForeFroegroundStock, AllowTransferGoods, AutoZeroUi and the BarcodeType radio list are
        /// resolved under these exact names but get no handlers in this form.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox ForeFroegroundStock;
        internal Galbenia.Windows.Controls.CheckBox AllowTransferGoods;
        internal Galbenia.Windows.Controls.CheckBox AutoZeroUi;
        internal Galbenia.Windows.Controls.RadioButtonList BarcodeType;
        internal Galbenia.Windows.Controls.TabPage POSPtypeShortCutConfig;
        /// <summary>
        /// The shortcut grid subscribes to NewRecord with doNewRecord, the same method the five
        /// administration grids use. Its text column is never stored in a field and is reached only
        /// through a local in InitializeAction.
        /// </summary>
        internal CarpaClient.Controls.FXGrid grid;
        internal Galbenia.Windows.Controls.TabPage PosFlowNumSet;
        /// <summary>
        /// isdiy reports changes to onchangeisdiy. Each of prefix1, prefix2 and prefix3 has its own
        /// Change handler, while every other control in this group shares OnPrefixChange.
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButtonList isdiy;
        internal Galbenia.Windows.Controls.DropDownEdit prefix1;
        internal Galbenia.Windows.Controls.CheckBox Prefix1checkd;
        internal Galbenia.Windows.Controls.DropDownEdit prefix2;
        internal Galbenia.Windows.Controls.TextEdit Prefix2value;
        internal Galbenia.Windows.Controls.DropDownEdit prefix2date;
        internal Galbenia.Windows.Controls.CheckBox Prefix2checkd;
        internal Galbenia.Windows.Controls.DropDownEdit prefix3;
        internal Galbenia.Windows.Controls.TextEdit Prefix3value;
        internal Galbenia.Windows.Controls.DropDownEdit prefix3date;
        internal Galbenia.Windows.Controls.CheckBox Prefix3checkd;
        internal Galbenia.Windows.Controls.NumberEdit flowlength;
        internal Galbenia.Windows.Controls.NumberEdit flowstartvalue;
        internal Galbenia.Windows.Controls.DropDownEdit separator;
        /// <summary>
        /// txt1 to txt4 and BillCodePreview are resolved but have no subscriptions here. Any update
        /// they receive has to come from the action's code.
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit txt1;
        internal Galbenia.Windows.Controls.TextEdit txt2;
        internal Galbenia.Windows.Controls.TextEdit txt3;
        internal Galbenia.Windows.Controls.TextEdit txt4;
        internal Galbenia.Windows.Controls.TextEdit BillCodePreview;
        internal Galbenia.Windows.Controls.TabPage AdministerEmployee;
        /// <summary>
        /// Each of the five administration tabs from here to gridB repeats one layout: two radio
        /// buttons, one grid with a multi-select column, a select-all button and a batch-delete
        /// button. The same action methods serve all five copies.
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButton isAll;
        internal Galbenia.Windows.Controls.RadioButton isneall;
        internal CarpaClient.Controls.FXGrid gridE;
        internal Galbenia.Windows.Controls.Button doAllCheckE;
        internal Galbenia.Windows.Controls.Button batchDelE;
        internal Galbenia.Windows.Controls.TabPage AdministerOperator;
        internal Galbenia.Windows.Controls.RadioButton isOperatorAll;
        internal Galbenia.Windows.Controls.RadioButton isnoall;
        internal CarpaClient.Controls.FXGrid gridO;
        internal Galbenia.Windows.Controls.Button doAllCheckO;
        internal Galbenia.Windows.Controls.Button batchDelO;
        internal Galbenia.Windows.Controls.TabPage AdministerAccount;
        internal Galbenia.Windows.Controls.RadioButton isAccountAll;
        internal Galbenia.Windows.Controls.RadioButton isnaall;
        internal CarpaClient.Controls.FXGrid gridA;
        internal Galbenia.Windows.Controls.Button doAllCheckA;
        internal Galbenia.Windows.Controls.Button batchDelA;
        internal Galbenia.Windows.Controls.TabPage AdministerPtype;
        internal Galbenia.Windows.Controls.RadioButton isPtypeAll;
        internal Galbenia.Windows.Controls.RadioButton isnpall;
        internal CarpaClient.Controls.FXGrid gridP;
        internal Galbenia.Windows.Controls.Button doAllCheckP;
        internal Galbenia.Windows.Controls.Button batchDelP;
        internal Galbenia.Windows.Controls.TabPage AdministerBtype;
        internal Galbenia.Windows.Controls.RadioButton isBtypeAll;
        internal Galbenia.Windows.Controls.RadioButton isnball;
        internal CarpaClient.Controls.FXGrid gridB;
        internal Galbenia.Windows.Controls.Button doAllCheckB;
        internal Galbenia.Windows.Controls.Button batchDelB;
        /// <summary>
        /// btnPrint, posReport and printPannel are resolved but get no handlers here. btnOk is the
        /// only button in this final group with a subscription.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.ReportAction posReport;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.Button btnOk;
        /// <summary>
        /// codesearchway is declared after btnOk and resolved last, with no event wiring in this
        /// form.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit codesearchway;

        /// <summary>
        /// Left empty on purpose: control lookup and event wiring happen in InitializeAction. A new
        /// field must be resolved there, because until that method runs every control field is
        /// null.
        /// </summary>
        public PosInfoEditForm()
        {
        }

        /// <summary>
        /// DebuggerNonUserCode marks the method as non-user code, so with Just My Code enabled the
        /// debugger steps over this long run of lookups and subscriptions.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // Each call passes the field's own declared type and its name as the key, so a control
            // and its field must keep the same name and a compatible type. The assignments must
            // all come before the subscriptions further down, because subscribing to an event of a
            // null field throws a NullReferenceException.
            edPosID = GetControl<Galbenia.Windows.Controls.HiddenField>("edPosID");
            edEnableEdit = GetControl<Galbenia.Windows.Controls.HiddenField>("edEnableEdit");
            edState = GetControl<Galbenia.Windows.Controls.HiddenField>("edState");
            random = GetControl<Galbenia.Windows.Controls.HiddenField>("random");
            edKID = GetControl<Galbenia.Windows.Controls.HiddenField>("edKID");
            pageControl = GetControl<Galbenia.Windows.Controls.PageControl>("pageControl");
            tbPosInfo = GetControl<Galbenia.Windows.Controls.TabPage>("tbPosInfo");
            posinfo = GetControl<Galbenia.Windows.Controls.VPanel>("posinfo");
            edUserCode = GetControl<Galbenia.Windows.Controls.TextEdit>("edUserCode");
            edFullName = GetControl<Galbenia.Windows.Controls.TextEdit>("edFullName");
            edPinyin = GetControl<Galbenia.Windows.Controls.TextEdit>("edPinyin");
            Stock = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stock");
            Btype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
            Subsite = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            BankCard = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("BankCard");
            startbankrate = GetControl<Galbenia.Windows.Controls.CheckBox>("startbankrate");
            rateid = GetControl<Galbenia.Windows.Controls.SelectorEdit>("rateid");
            Cash = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Cash");
            Alipay = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Alipay");
            WxPay = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("WxPay");
            gbtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("gbtype");
            PassType = GetControl<Galbenia.Windows.Controls.DropDownEdit>("PassType");
            enablebtype = GetControl<Galbenia.Windows.Controls.CheckBox>("enablebtype");
            edcomment = GetControl<Galbenia.Windows.Controls.MemoEdit>("edcomment");
            tbOtherDisplay = GetControl<Galbenia.Windows.Controls.TabPage>("tbOtherDisplay");
            otherdisplay = GetControl<Galbenia.Windows.Controls.VPanel>("otherdisplay");
            displayptypepic = GetControl<Galbenia.Windows.Controls.CheckBox>("displayptypepic");
            displayadvpic = GetControl<Galbenia.Windows.Controls.CheckBox>("displayadvpic");
            frequencysecond = GetControl<Galbenia.Windows.Controls.NumberEdit>("frequencysecond");
            pic = GetControl<Galbenia.Windows.Controls.VPanel>("pic");
            imglist = GetControl<Galbenia.Windows.Controls.ImageViewer>("imglist");
            btnUpImg = GetControl<Galbenia.Windows.Controls.Button>("btnUpImg");
            btnDelImg = GetControl<Galbenia.Windows.Controls.Button>("btnDelImg");
            tbOtherPosInfo = GetControl<Galbenia.Windows.Controls.TabPage>("tbOtherPosInfo");
            otherposinfo = GetControl<Galbenia.Windows.Controls.VPanel>("otherposinfo");
            canclezeroway = GetControl<Galbenia.Windows.Controls.DropDownEdit>("canclezeroway");
            canclezerotype = GetControl<Galbenia.Windows.Controls.DropDownEdit>("canclezerotype");
            lowlowestsaleprice = GetControl<Galbenia.Windows.Controls.DropDownEdit>("lowlowestsaleprice");
            lowlastbuyprice = GetControl<Galbenia.Windows.Controls.DropDownEdit>("lowlastbuyprice");
            highhighestsaleprice = GetControl<Galbenia.Windows.Controls.DropDownEdit>("highhighestsaleprice");
            PriceTableSelect = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("PriceTableSelect");
            stockqueryrange = GetControl<Galbenia.Windows.Controls.DropDownEdit>("stockqueryrange");
            PriceType = GetControl<Galbenia.Windows.Controls.DropDownEdit>("PriceType");
            AutoShowPromote = GetControl<Galbenia.Windows.Controls.CheckBox>("AutoShowPromote");
            PermitMakeVipCard = GetControl<Galbenia.Windows.Controls.CheckBox>("PermitMakeVipCard");
            PermitVipCardRecharge = GetControl<Galbenia.Windows.Controls.CheckBox>("PermitVipCardRecharge");
            PermitShowBatchNo = GetControl<Galbenia.Windows.Controls.CheckBox>("PermitShowBatchNo");
            PermitSaveNonNumber = GetControl<Galbenia.Windows.Controls.CheckBox>("PermitSaveNonNumber");
            PermitShowBatchTime = GetControl<Galbenia.Windows.Controls.CheckBox>("PermitShowBatchTime");
            autogenerate = GetControl<Galbenia.Windows.Controls.CheckBox>("autogenerate");
            SameGoodSumQty = GetControl<Galbenia.Windows.Controls.CheckBox>("SameGoodSumQty");
            autopromotions = GetControl<Galbenia.Windows.Controls.CheckBox>("autopromotions");
            posnotposting = GetControl<Galbenia.Windows.Controls.CheckBox>("posnotposting");
            CheckBoxMonthEnd = GetControl<Galbenia.Windows.Controls.CheckBox>("CheckBoxMonthEnd");
            MonthEndConfig = GetControl<Galbenia.Windows.Controls.HiddenField>("MonthEndConfig");
            BtnShowMonthEndConfig = GetControl<Galbenia.Windows.Controls.Button>("BtnShowMonthEndConfig");
            ForeFroegroundStock = GetControl<Galbenia.Windows.Controls.CheckBox>("ForeFroegroundStock");
            AllowTransferGoods = GetControl<Galbenia.Windows.Controls.CheckBox>("AllowTransferGoods");
            AutoZeroUi = GetControl<Galbenia.Windows.Controls.CheckBox>("AutoZeroUi");
            BarcodeType = GetControl<Galbenia.Windows.Controls.RadioButtonList>("BarcodeType");
            POSPtypeShortCutConfig = GetControl<Galbenia.Windows.Controls.TabPage>("POSPtypeShortCutConfig");
            grid = GetControl<CarpaClient.Controls.FXGrid>("grid");
            // This column is fetched by a composite key that contains the owning grid's name and
            // the column's name. It is kept only in a local, so after InitializeAction returns it
            // is reachable only through the grid and its event subscription.
            Galbenia.Windows.Controls.TextColumn shortCutKeyColumn = GetControl<Galbenia.Windows.Controls.TextColumn>("__卍grid卍textColumn1");
            PosFlowNumSet = GetControl<Galbenia.Windows.Controls.TabPage>("PosFlowNumSet");
            isdiy = GetControl<Galbenia.Windows.Controls.RadioButtonList>("isdiy");
            prefix1 = GetControl<Galbenia.Windows.Controls.DropDownEdit>("prefix1");
            Prefix1checkd = GetControl<Galbenia.Windows.Controls.CheckBox>("Prefix1checkd");
            prefix2 = GetControl<Galbenia.Windows.Controls.DropDownEdit>("prefix2");
            Prefix2value = GetControl<Galbenia.Windows.Controls.TextEdit>("Prefix2value");
            prefix2date = GetControl<Galbenia.Windows.Controls.DropDownEdit>("prefix2date");
            Prefix2checkd = GetControl<Galbenia.Windows.Controls.CheckBox>("Prefix2checkd");
            prefix3 = GetControl<Galbenia.Windows.Controls.DropDownEdit>("prefix3");
            Prefix3value = GetControl<Galbenia.Windows.Controls.TextEdit>("Prefix3value");
            prefix3date = GetControl<Galbenia.Windows.Controls.DropDownEdit>("prefix3date");
            Prefix3checkd = GetControl<Galbenia.Windows.Controls.CheckBox>("Prefix3checkd");
            flowlength = GetControl<Galbenia.Windows.Controls.NumberEdit>("flowlength");
            flowstartvalue = GetControl<Galbenia.Windows.Controls.NumberEdit>("flowstartvalue");
            separator = GetControl<Galbenia.Windows.Controls.DropDownEdit>("separator");
            txt1 = GetControl<Galbenia.Windows.Controls.TextEdit>("txt1");
            txt2 = GetControl<Galbenia.Windows.Controls.TextEdit>("txt2");
            txt3 = GetControl<Galbenia.Windows.Controls.TextEdit>("txt3");
            txt4 = GetControl<Galbenia.Windows.Controls.TextEdit>("txt4");
            BillCodePreview = GetControl<Galbenia.Windows.Controls.TextEdit>("BillCodePreview");
            AdministerEmployee = GetControl<Galbenia.Windows.Controls.TabPage>("AdministerEmployee");
            isAll = GetControl<Galbenia.Windows.Controls.RadioButton>("isAll");
            isneall = GetControl<Galbenia.Windows.Controls.RadioButton>("isneall");
            gridE = GetControl<CarpaClient.Controls.FXGrid>("gridE");
            // Each administration grid's multi-select column is fetched in the same composite-key
            // form and held in a local (selectColumnE, O, A, P, B). The column is needed only to
            // attach the IsCheck handler further down.
            Galbenia.Windows.Controls.MultiSelectColumn selectColumnE = GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍gridE卍multiSelectColumn1");
            doAllCheckE = GetControl<Galbenia.Windows.Controls.Button>("doAllCheckE");
            batchDelE = GetControl<Galbenia.Windows.Controls.Button>("batchDelE");
            AdministerOperator = GetControl<Galbenia.Windows.Controls.TabPage>("AdministerOperator");
            isOperatorAll = GetControl<Galbenia.Windows.Controls.RadioButton>("isOperatorAll");
            isnoall = GetControl<Galbenia.Windows.Controls.RadioButton>("isnoall");
            gridO = GetControl<CarpaClient.Controls.FXGrid>("gridO");
            Galbenia.Windows.Controls.MultiSelectColumn selectColumnO = GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍gridO卍multiSelectColumn1");
            doAllCheckO = GetControl<Galbenia.Windows.Controls.Button>("doAllCheckO");
            batchDelO = GetControl<Galbenia.Windows.Controls.Button>("batchDelO");
            AdministerAccount = GetControl<Galbenia.Windows.Controls.TabPage>("AdministerAccount");
            isAccountAll = GetControl<Galbenia.Windows.Controls.RadioButton>("isAccountAll");
            isnaall = GetControl<Galbenia.Windows.Controls.RadioButton>("isnaall");
            gridA = GetControl<CarpaClient.Controls.FXGrid>("gridA");
            Galbenia.Windows.Controls.MultiSelectColumn selectColumnA = GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍gridA卍multiSelectColumn1");
            doAllCheckA = GetControl<Galbenia.Windows.Controls.Button>("doAllCheckA");
            batchDelA = GetControl<Galbenia.Windows.Controls.Button>("batchDelA");
            AdministerPtype = GetControl<Galbenia.Windows.Controls.TabPage>("AdministerPtype");
            isPtypeAll = GetControl<Galbenia.Windows.Controls.RadioButton>("isPtypeAll");
            isnpall = GetControl<Galbenia.Windows.Controls.RadioButton>("isnpall");
            gridP = GetControl<CarpaClient.Controls.FXGrid>("gridP");
            Galbenia.Windows.Controls.MultiSelectColumn selectColumnP = GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍gridP卍multiSelectColumn1");
            doAllCheckP = GetControl<Galbenia.Windows.Controls.Button>("doAllCheckP");
            batchDelP = GetControl<Galbenia.Windows.Controls.Button>("batchDelP");
            AdministerBtype = GetControl<Galbenia.Windows.Controls.TabPage>("AdministerBtype");
            isBtypeAll = GetControl<Galbenia.Windows.Controls.RadioButton>("isBtypeAll");
            isnball = GetControl<Galbenia.Windows.Controls.RadioButton>("isnball");
            gridB = GetControl<CarpaClient.Controls.FXGrid>("gridB");
            Galbenia.Windows.Controls.MultiSelectColumn selectColumnB = GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍gridB卍multiSelectColumn1");
            doAllCheckB = GetControl<Galbenia.Windows.Controls.Button>("doAllCheckB");
            batchDelB = GetControl<Galbenia.Windows.Controls.Button>("batchDelB");
            btnPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            posReport = GetControl<Galbenia.Windows.Controls.ReportAction>("posReport");
            printPannel = GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            btnOk = GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            codesearchway = GetControl<Galbenia.Windows.Controls.DropDownEdit>("codesearchway");

            // The explicit cast throws InvalidCastException if the form's Action is some other
            // type. If Action is null, the cast yields null and the first subscription below
            // throws NullReferenceException, so the form must be paired with a PosInfoEditAction
            // before this point.
            PosInfoEditAction action = (PosInfoEditAction)Action;
            // Every handler below is a method of this one action object, so they can share
            // whatever state the action keeps. Because += adds a delegate, running this method
            // twice would call each handler twice per event.
            Loaded += action.doLoad;
            // edFullName's Change feeds doFullNameChange; edPinyin and edUserCode have no handlers
            // of their own.
            edFullName.Change += action.doFullNameChange;
            // SelectorSelected, not Change, is the Stock event that reaches doKtypeSelected.
            Stock.SelectorSelected += action.doKtypeSelected;
            startbankrate.Change += action.dochangerate;
            rateid.ButtonClick += action.doselectedrate;
            enablebtype.Change += action.OnEnableBTypeChanged;
            displayadvpic.Change += action.dochanged;
            btnUpImg.Click += action.doUpImg;
            btnDelImg.Click += action.doDelImg;
            PriceTableSelect.Change += action.dochangepricetable;
            CheckBoxMonthEnd.Change += action.OnMonthEndConfigChange;
            BtnShowMonthEndConfig.Click += action.OnMonthEndConfig;
            // doNewRecord is attached to six grids in total: this one and the five administration
            // grids. Any edit to it changes how new rows behave on every one of them.
            grid.NewRecord += action.doNewRecord;
            // The shortcut-key text column reports its edits through its own Change event,
            // separately from the grid's NewRecord.
            shortCutKeyColumn.Change += action.OnSecondShortCutKeyChanged;
            // The numbering controls split into two groups. isdiy and the three prefix drop-downs
            // each have a dedicated handler, and the remaining ten controls share OnPrefixChange.
            isdiy.Change += action.onchangeisdiy;
            prefix1.Change += action.prefix1onchange;
            // OnPrefixChange is subscribed to Change on ten controls: the three prefix checkboxes,
            // the two prefix value edits, the two prefix date drop-downs, flowlength,
            // flowstartvalue and separator. A new setting in this group that should trigger the
            // same routine needs its own subscription here.
            Prefix1checkd.Change += action.OnPrefixChange;
            prefix2.Change += action.prefix2onchange;
            // Prefix2value and Prefix3value are the only controls with a Validate subscription,
            // and they share OnBillCode_Valided. Each of them also raises OnPrefixChange on
            // Change.
            Prefix2value.Validate += action.OnBillCode_Valided;
            Prefix2value.Change += action.OnPrefixChange;
            prefix2date.Change += action.OnPrefixChange;
            Prefix2checkd.Change += action.OnPrefixChange;
            // prefix3 mirrors prefix2: a dedicated prefix3onchange handler on the drop-down, then
            // the same Validate and Change wiring on its value edit, date drop-down and checkbox.
            prefix3.Change += action.prefix3onchange;
            Prefix3value.Validate += action.OnBillCode_Valided;
            Prefix3value.Change += action.OnPrefixChange;
            prefix3date.Change += action.OnPrefixChange;
            Prefix3checkd.Change += action.OnPrefixChange;
            flowlength.Change += action.OnPrefixChange;
            flowstartvalue.Change += action.OnPrefixChange;
            separator.Change += action.OnPrefixChange;

            // onchangeisall is shared by ten radio buttons, two per administration tab. The
            // employee pair is isAll and isneall.
            isAll.Change += action.onchangeisall;
            isneall.Change += action.onchangeisall;
            // Each administration grid gets the same four grid-level handlers: NewRecord,
            // SelectionBeforeChanged, RowRendering and, through its select column, IsCheck. One
            // method therefore serves the employee, operator, account, Ptype and Btype grids
            // alike.
            gridE.NewRecord += action.doNewRecord;
            gridE.SelectionBeforeChanged += action.doSelectionBeforeChanged;
            gridE.RowRendering += action.doRowRendering;
            // IsCheck hangs off the multi-select column's Change rather than the grid, and it is
            // the sole use of the local selectColumnE.
            selectColumnE.Change += action.IsCheck;
            // doAllCheck and batchDel are shared Click handlers for the select-all and
            // batch-delete buttons of all five administration tabs.
            doAllCheckE.Click += action.doAllCheck;
            batchDelE.Click += action.batchDel;

            // The operator tab repeats the employee wiring exactly, with isOperatorAll and
            // isnoall, gridO, selectColumnO and its two buttons.
            isOperatorAll.Change += action.onchangeisall;
            isnoall.Change += action.onchangeisall;
            gridO.NewRecord += action.doNewRecord;
            gridO.SelectionBeforeChanged += action.doSelectionBeforeChanged;
            gridO.RowRendering += action.doRowRendering;
            selectColumnO.Change += action.IsCheck;
            doAllCheckO.Click += action.doAllCheck;
            batchDelO.Click += action.batchDel;

            // The account tab repeats the same wiring with isAccountAll and isnaall, gridA,
            // selectColumnA, doAllCheckA and batchDelA.
            isAccountAll.Change += action.onchangeisall;
            isnaall.Change += action.onchangeisall;
            gridA.NewRecord += action.doNewRecord;
            gridA.SelectionBeforeChanged += action.doSelectionBeforeChanged;
            gridA.RowRendering += action.doRowRendering;
            selectColumnA.Change += action.IsCheck;
            doAllCheckA.Click += action.doAllCheck;
            batchDelA.Click += action.batchDel;

            // The Ptype tab repeats the same wiring with isPtypeAll and isnpall, gridP,
            // selectColumnP, doAllCheckP and batchDelP.
            isPtypeAll.Change += action.onchangeisall;
            isnpall.Change += action.onchangeisall;
            gridP.NewRecord += action.doNewRecord;
            gridP.SelectionBeforeChanged += action.doSelectionBeforeChanged;
            gridP.RowRendering += action.doRowRendering;
            selectColumnP.Change += action.IsCheck;
            doAllCheckP.Click += action.doAllCheck;
            batchDelP.Click += action.batchDel;

            // The Btype tab is the fifth copy of the pattern with isBtypeAll and isnball, gridB,
            // selectColumnB, doAllCheckB and batchDelB. A sixth tab of this kind would need its
            // own block of eight subscriptions.
            isBtypeAll.Change += action.onchangeisall;
            isnball.Change += action.onchangeisall;
            gridB.NewRecord += action.doNewRecord;
            gridB.SelectionBeforeChanged += action.doSelectionBeforeChanged;
            gridB.RowRendering += action.doRowRendering;
            selectColumnB.Change += action.IsCheck;
            doAllCheckB.Click += action.doAllCheck;
            batchDelB.Click += action.batchDel;

            // btnOk is the last subscription and the only one on the closing buttons; btnPrint,
            // posReport and codesearchway get none.
            btnOk.Click += action.doOk;
        }
    }
}
