/*
 * Builds the edit form for a Btype record by binding over a hundred named controls to internal
 * fields and passing their events to a BtypeEditAction. The controls are grouped under the tabs
 * tabBaseinfo, tabBtyepInfo, tabLxr, tabLxr2, tabPhotos and tbCostom. The form holds no logic of
 * its own: every reaction to loading, closing, value changes, focus loss, data binding and button
 * clicks is a method on the action. Controls that play the same role share one handler, so a
 * single action method can be reached from several controls.
 */
namespace CarpaClient.Base
{
    using Carpa.Silverlight;
    using Galbenia.Windows.Controls;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    public class BtypeEditForm : Form
    {
        /// <summary>
        /// The five hidden fields get no event handler in this form. Being internal, like every
        /// field here, they can be read by other code in the same assembly.
        /// </summary>
        internal HiddenField edParId;
        internal HiddenField typeId;
        internal HiddenField Today;
        internal HiddenField edAction;
        internal HiddenField edRandom;
        /// <summary>
        /// The six lt date editors are only looked up. None of them raises an event into the action
        /// from this form.
        /// </summary>
        internal DateEdit ltbuyrtday;
        internal DateEdit ltsalertday;
        internal DateEdit ltbuyorderday;
        internal DateEdit ltsaleorderday;
        internal DateEdit ltbuyinsday;
        internal DateEdit ltsaleoutsday;
        /// <summary>
        /// IsCarrier is one of eight controls whose Change event is forwarded; its target is
        /// doCarrierChange.
        /// </summary>
        internal CheckBox IsCarrier;
        /// <summary>
        /// The page control, the tab pages and the VPanels are fetched but get no handlers here.
        /// </summary>
        internal PageControl pageContl;
        internal TabPage tabBaseinfo;
        internal VPanel baseinfo;
        internal TextEdit edUserCode;
        /// <summary>
        /// A change in edFullName goes to _fullNameExit. edUserCode and edPinyin have no handler of
        /// their own.
        /// </summary>
        internal TextEdit edFullName;
        internal TextEdit edPinyin;
        internal DateEdit createdate;
        internal XWSelectorEdit areatypeid;
        internal XWSelectorEdit employeeid;
        internal DateEdit stopdate;
        /// <summary>
        /// edarlimit, artotal00 and aptotal00 are only looked up. Unlike edarlimittime further
        /// down, they are not wired to LostFocus or DataBind.
        /// </summary>
        internal NumberEdit edarlimit;
        internal NumberEdit artotal00;
        internal NumberEdit aptotal00;
        internal DropDownEdit edbuyprice;
        internal NumberEdit edsalezekou;
        internal NumberEdit edbuyzekou;
        /// <summary>
        /// edparice and edchnoeditprice each send Change to their own handler, SelectedPrice_Change
        /// and CheckPrice_Checked. The label edlbeditprice and the other price and zekou editors
        /// get none.
        /// </summary>
        internal DropDownEdit edparice;
        internal XWSelectorEdit Btype;
        internal DropDownEdit accurrency;
        internal CheckBox PriceTrackEnable;
        internal CheckBox edchnoeditprice;
        internal Label edlbeditprice;
        /// <summary>
        /// The phone, fax, email, web, post code, address, bank and tax text edits, and edcomment,
        /// are plain data fields with no handlers in this form.
        /// </summary>
        internal TextEdit edtel1;
        internal TextEdit edtel2;
        internal TextEdit edtel3;
        internal TextEdit edfax;
        internal TextEdit edemail;
        internal TextEdit edwww;
        internal TextEdit edPostCode;
        internal TextEdit edAddress;
        internal TextEdit edbancount;
        internal TextEdit edbank;
        internal TextEdit edbankname;
        internal TextEdit edtaxnumber;
        internal MemoEdit edcomment;
        internal Label lblCredit;
        internal TabPage tabBtyepInfo;
        /// <summary>
        /// The four radio buttons chkskmonthday, ckarlimittime, chkfkmonthday and ckpaymentltime
        /// all send Change to the same method, doChsMonthCheck.
        /// </summary>
        internal RadioButton chkskmonthday;
        internal NumberEdit skmonthday;
        internal RadioButton ckarlimittime;
        internal NumberEdit edarlimittime;
        /// <summary>
        /// skcqdays, fkcqdays, skdzwarningdays and fkdzwarningdays have no handler. Their
        /// neighbours skdzdays and fkdzdays are wired to both focus loss and data binding.
        /// </summary>
        internal NumberEdit skcqdays;
        internal RadioButton chkfkmonthday;
        internal NumberEdit fkmonthday;
        internal RadioButton ckpaymentltime;
        internal NumberEdit edpaydateline;
        internal NumberEdit fkcqdays;
        internal NumberEdit skdzdays;
        internal NumberEdit skdzwarningdays;
        internal NumberEdit fkdzdays;
        internal NumberEdit fkdzwarningdays;
        /// <summary>
        /// The two contact tabs hold parallel field sets, numbered 1 and 2. No contact control gets
        /// a handler here.
        /// </summary>
        internal TabPage tabLxr;
        internal VPanel lianxiren1;
        internal TextEdit edlink1;
        internal DropDownEdit edlink1sex;
        internal DateEdit linkbirthday1;
        internal TextEdit edlink1job;
        internal TextEdit edlink1call;
        internal TextEdit edlink1emal;
        internal TextEdit edlink1tel;
        internal TextEdit edlink1mobile;
        internal TextEdit edlink1post;
        internal TextEdit edlink1address;
        internal MemoEdit edlink1comment;
        internal TabPage tabLxr2;
        internal VPanel lianxiren2;
        internal TextEdit edlink2;
        internal DropDownEdit edlink2sex;
        internal DateEdit linkbirthday2;
        internal TextEdit edlink2job;
        internal TextEdit edlink2call;
        internal TextEdit edlink2email;
        internal TextEdit edlink2tel;
        internal TextEdit edlink2mobile;
        internal TextEdit edlink2post;
        internal TextEdit edlink2address;
        internal MemoEdit edlink2comment;
        /// <summary>
        /// On the photo tab, only the two buttons are wired: btnUpImg goes to doUpImg and btnDelImg
        /// goes to doDelImg. imglist itself gets no handler.
        /// </summary>
        internal TabPage tabPhotos;
        internal VPanel photos;
        internal ImageViewer imglist;
        internal Button btnUpImg;
        internal Button btnDelImg;
        /// <summary>
        /// On the custom tab, only btnAddCustom is wired, to doAddCustom. The two panels and the
        /// spacer are only looked up.
        /// </summary>
        internal TabPage tbCostom;
        internal VPanel vpCostom;
        internal VPanel VpanelCostom;
        /// <summary>
        /// btnPrint and printReport are looked up but get no handler in this form.
        /// </summary>
        internal XWPrintButton btnPrint;
        internal ReportAction printReport;
        internal HSpacer printPannel;
        internal Button btnAddCustom;
        internal HSpacer hsCustom;
        internal Button btnOk;

        /// <summary>
        /// Fills every field by name first and subscribes handlers only afterwards. Each
        /// subscription dereferences a field that stays null until its own lookup has run, so
        /// moving a += above the matching GetControl line would throw NullReferenceException.
        /// </summary>
        protected override void InitializeAction()
        {
            // Each lookup pairs a control type with a name string. The field name plays no part,
            // so renaming a field leaves the string it is looked up by unchanged, and changing the
            // string changes which control the field holds.
            this.edParId = base.GetControl<HiddenField>("edParId");
            this.typeId = base.GetControl<HiddenField>("typeId");
            this.Today = base.GetControl<HiddenField>("Today");
            this.edAction = base.GetControl<HiddenField>("edAction");
            this.edRandom = base.GetControl<HiddenField>("edRandom");
            this.ltbuyrtday = base.GetControl<DateEdit>("ltbuyrtday");
            this.ltsalertday = base.GetControl<DateEdit>("ltsalertday");
            this.ltbuyorderday = base.GetControl<DateEdit>("ltbuyorderday");
            this.ltsaleorderday = base.GetControl<DateEdit>("ltsaleorderday");
            this.ltbuyinsday = base.GetControl<DateEdit>("ltbuyinsday");
            this.ltsaleoutsday = base.GetControl<DateEdit>("ltsaleoutsday");
            this.IsCarrier = base.GetControl<CheckBox>("IsCarrier");
            this.pageContl = base.GetControl<PageControl>("pageContl");
            this.tabBaseinfo = base.GetControl<TabPage>("tabBaseinfo");
            this.baseinfo = base.GetControl<VPanel>("baseinfo");
            this.edUserCode = base.GetControl<TextEdit>("edUserCode");
            this.edFullName = base.GetControl<TextEdit>("edFullName");
            this.edPinyin = base.GetControl<TextEdit>("edPinyin");
            this.createdate = base.GetControl<DateEdit>("createdate");
            this.areatypeid = base.GetControl<XWSelectorEdit>("areatypeid");
            this.employeeid = base.GetControl<XWSelectorEdit>("employeeid");
            this.stopdate = base.GetControl<DateEdit>("stopdate");
            this.edarlimit = base.GetControl<NumberEdit>("edarlimit");
            this.artotal00 = base.GetControl<NumberEdit>("artotal00");
            this.aptotal00 = base.GetControl<NumberEdit>("aptotal00");
            this.edbuyprice = base.GetControl<DropDownEdit>("edbuyprice");
            this.edsalezekou = base.GetControl<NumberEdit>("edsalezekou");
            this.edbuyzekou = base.GetControl<NumberEdit>("edbuyzekou");
            this.edparice = base.GetControl<DropDownEdit>("edparice");
            this.Btype = base.GetControl<XWSelectorEdit>("Btype");
            this.accurrency = base.GetControl<DropDownEdit>("accurrency");
            this.PriceTrackEnable = base.GetControl<CheckBox>("PriceTrackEnable");
            this.edchnoeditprice = base.GetControl<CheckBox>("edchnoeditprice");
            this.edlbeditprice = base.GetControl<Label>("edlbeditprice");
            this.edtel1 = base.GetControl<TextEdit>("edtel1");
            this.edtel2 = base.GetControl<TextEdit>("edtel2");
            this.edtel3 = base.GetControl<TextEdit>("edtel3");
            this.edfax = base.GetControl<TextEdit>("edfax");
            this.edemail = base.GetControl<TextEdit>("edemail");
            this.edwww = base.GetControl<TextEdit>("edwww");
            this.edPostCode = base.GetControl<TextEdit>("edPostCode");
            this.edAddress = base.GetControl<TextEdit>("edAddress");
            this.edbancount = base.GetControl<TextEdit>("edbancount");
            this.edbank = base.GetControl<TextEdit>("edbank");
            this.edbankname = base.GetControl<TextEdit>("edbankname");
            this.edtaxnumber = base.GetControl<TextEdit>("edtaxnumber");
            this.edcomment = base.GetControl<MemoEdit>("edcomment");
            this.lblCredit = base.GetControl<Label>("lblCredit");
            this.tabBtyepInfo = base.GetControl<TabPage>("tabBtyepInfo");
            this.chkskmonthday = base.GetControl<RadioButton>("chkskmonthday");
            this.skmonthday = base.GetControl<NumberEdit>("skmonthday");
            this.ckarlimittime = base.GetControl<RadioButton>("ckarlimittime");
            this.edarlimittime = base.GetControl<NumberEdit>("edarlimittime");
            this.skcqdays = base.GetControl<NumberEdit>("skcqdays");
            this.chkfkmonthday = base.GetControl<RadioButton>("chkfkmonthday");
            this.fkmonthday = base.GetControl<NumberEdit>("fkmonthday");
            this.ckpaymentltime = base.GetControl<RadioButton>("ckpaymentltime");
            this.edpaydateline = base.GetControl<NumberEdit>("edpaydateline");
            this.fkcqdays = base.GetControl<NumberEdit>("fkcqdays");
            this.skdzdays = base.GetControl<NumberEdit>("skdzdays");
            this.skdzwarningdays = base.GetControl<NumberEdit>("skdzwarningdays");
            this.fkdzdays = base.GetControl<NumberEdit>("fkdzdays");
            this.fkdzwarningdays = base.GetControl<NumberEdit>("fkdzwarningdays");
            this.tabLxr = base.GetControl<TabPage>("tabLxr");
            this.lianxiren1 = base.GetControl<VPanel>("lianxiren1");
            this.edlink1 = base.GetControl<TextEdit>("edlink1");
            this.edlink1sex = base.GetControl<DropDownEdit>("edlink1sex");
            this.linkbirthday1 = base.GetControl<DateEdit>("linkbirthday1");
            this.edlink1job = base.GetControl<TextEdit>("edlink1job");
            this.edlink1call = base.GetControl<TextEdit>("edlink1call");
            this.edlink1emal = base.GetControl<TextEdit>("edlink1emal");
            this.edlink1tel = base.GetControl<TextEdit>("edlink1tel");
            this.edlink1mobile = base.GetControl<TextEdit>("edlink1mobile");
            this.edlink1post = base.GetControl<TextEdit>("edlink1post");
            this.edlink1address = base.GetControl<TextEdit>("edlink1address");
            this.edlink1comment = base.GetControl<MemoEdit>("edlink1comment");
            this.tabLxr2 = base.GetControl<TabPage>("tabLxr2");
            this.lianxiren2 = base.GetControl<VPanel>("lianxiren2");
            this.edlink2 = base.GetControl<TextEdit>("edlink2");
            this.edlink2sex = base.GetControl<DropDownEdit>("edlink2sex");
            this.linkbirthday2 = base.GetControl<DateEdit>("linkbirthday2");
            this.edlink2job = base.GetControl<TextEdit>("edlink2job");
            this.edlink2call = base.GetControl<TextEdit>("edlink2call");
            this.edlink2email = base.GetControl<TextEdit>("edlink2email");
            this.edlink2tel = base.GetControl<TextEdit>("edlink2tel");
            this.edlink2mobile = base.GetControl<TextEdit>("edlink2mobile");
            this.edlink2post = base.GetControl<TextEdit>("edlink2post");
            this.edlink2address = base.GetControl<TextEdit>("edlink2address");
            this.edlink2comment = base.GetControl<MemoEdit>("edlink2comment");
            this.tabPhotos = base.GetControl<TabPage>("tabPhotos");
            this.photos = base.GetControl<VPanel>("photos");
            this.imglist = base.GetControl<ImageViewer>("imglist");
            this.btnUpImg = base.GetControl<Button>("btnUpImg");
            this.btnDelImg = base.GetControl<Button>("btnDelImg");
            this.tbCostom = base.GetControl<TabPage>("tbCostom");
            this.vpCostom = base.GetControl<VPanel>("vpCostom");
            this.VpanelCostom = base.GetControl<VPanel>("VpanelCostom");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.printReport = base.GetControl<ReportAction>("printReport");
            this.printPannel = base.GetControl<HSpacer>("printPannel");
            this.btnAddCustom = base.GetControl<Button>("btnAddCustom");
            this.hsCustom = base.GetControl<HSpacer>("hsCustom");
            this.btnOk = base.GetControl<Button>("btnOk");
            // The cast fixes the action type for every subscription below. If Action is of another
            // type it throws, and no handler is attached.
            BtypeEditAction action = (BtypeEditAction) base.Action;
            // Lifecycle events go to the action. Loading and Loaded use plain EventHandler, while
            // Closing passes CancelEventArgs, so doClosing receives a Cancel flag it may set.
            base.Loaded += new EventHandler(action.doLoaded);
            base.Loading += new EventHandler(action.doLoading);
            base.Closing += new EventHandler<CancelEventArgs>(action.doClosing);
            // The Change handlers follow. All eight of them use plain EventHandler, whatever the
            // control type.
            this.IsCarrier.Change += new EventHandler(action.doCarrierChange);
            this.edFullName.Change += new EventHandler(action._fullNameExit);
            this.edparice.Change += new EventHandler(action.SelectedPrice_Change);
            this.edchnoeditprice.Change += new EventHandler(action.CheckPrice_Checked);
            // This same method is also attached to ckarlimittime, chkfkmonthday and
            // ckpaymentltime, so it runs for all four radio buttons.
            this.chkskmonthday.Change += new EventHandler(action.doChsMonthCheck);
            // OnMonthDayLost is attached to LostFocus for skmonthday and fkmonthday, but not to
            // DataBind. A value that arrives by binding therefore does not pass through it until
            // the user leaves the field.
            this.skmonthday.LostFocus += new EventHandler(action.OnMonthDayLost);
            this.ckarlimittime.Change += new EventHandler(action.doChsMonthCheck);
            // OnQXLost is attached to both LostFocus and DataBind. It runs when the user leaves
            // edarlimittime and also when data is bound into it, and edpaydateline gets the same
            // pair below.
            this.edarlimittime.LostFocus += new EventHandler(action.OnQXLost);
            this.edarlimittime.DataBind += new EventHandler(action.OnQXLost);
            this.chkfkmonthday.Change += new EventHandler(action.doChsMonthCheck);
            this.fkmonthday.LostFocus += new EventHandler(action.OnMonthDayLost);
            this.ckpaymentltime.Change += new EventHandler(action.doChsMonthCheck);
            this.edpaydateline.LostFocus += new EventHandler(action.OnQXLost);
            this.edpaydateline.DataBind += new EventHandler(action.OnQXLost);
            // OnDzdaysLostFocus likewise runs on both LostFocus and DataBind, for skdzdays and
            // fkdzdays alike.
            this.skdzdays.LostFocus += new EventHandler(action.OnDzdaysLostFocus);
            this.skdzdays.DataBind += new EventHandler(action.OnDzdaysLostFocus);
            this.fkdzdays.LostFocus += new EventHandler(action.OnDzdaysLostFocus);
            this.fkdzdays.DataBind += new EventHandler(action.OnDzdaysLostFocus);
            // The three content buttons, for uploading and deleting images and adding a custom
            // entry, each forward Click to their own handler.
            this.btnUpImg.Click += new EventHandler(action.doUpImg);
            this.btnDelImg.Click += new EventHandler(action.doDelImg);
            this.btnAddCustom.Click += new EventHandler(action.doAddCustom);
            // btnOk is the only control wired to doOk.
            this.btnOk.Click += new EventHandler(action.doOk);
        }
    }
}
