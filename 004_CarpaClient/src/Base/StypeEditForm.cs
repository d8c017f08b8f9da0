/*
 * Connects a tabbed editor form to a StypeEditAction. It looks up three hidden fields, a page
 * control with four tab pages, and the text, drop-down, memo and selector editors by control name.
 * It then attaches the form's Loaded event, the full-name box, two selectors, two drop-downs and
 * two buttons to action methods. All behaviour lives in the action, and this method only links
 * controls to it. Every field used in a subscription is assigned earlier in the same method,
 * because subscribing dereferences the field.
 */
namespace CarpaClient.Base
{
    using System;
    using System.Windows;
    using Galbenia.Windows.Controls;

    public class StypeEditForm : Form
    {
        /// <summary>
        /// These hidden fields hold values with no visible editor. Other code reads them through
        /// the internal fields.
        /// </summary>
        internal HiddenField typeid;
        internal HiddenField edParId;
        internal HiddenField edAction;
        internal PageControl pageControl;
        internal TabPage tabBaseinfo;
        internal VPanel baseinfo;
        internal TextEdit edUserCode;
        internal TextEdit edFullName;
        /// <summary>
        /// bfull1 and bfull2 are selector editors whose Enter presses go to two different action
        /// methods, doBEnterPress and doGEnterPress.
        /// </summary>
        internal XWSelectorEdit bfull1;
        internal XWSelectorEdit bfull2;
        internal TextEdit edName;
        internal TextEdit edPinyin;
        internal DropDownEdit pricetype;
        internal TextEdit edLinkMan;
        internal TextEdit edTel;
        internal TextEdit edPostCode;
        internal MemoEdit edComment;
        internal TabPage calcSet;
        internal VPanel calcInfo;
        internal TextEdit calcFullName;
        internal DropDownEdit calcMode;
        internal DropDownEdit accountUnit;
        internal TabPage billStypeSet;
        internal VPanel VpanelbillStype;
        /// <summary>
        /// The selector editors from acprofit through N57 are only looked up in this method, and
        /// none of them has an event attached here.
        /// </summary>
        internal XWSelectorEdit acprofit;
        internal XWSelectorEdit acprofitto;
        internal XWSelectorEdit acexchangelos;
        internal XWSelectorEdit aclimit;
        internal XWSelectorEdit N11;
        internal XWSelectorEdit N45;
        internal XWSelectorEdit N160;
        internal XWSelectorEdit N141;
        internal XWSelectorEdit N12;
        internal XWSelectorEdit N46;
        internal XWSelectorEdit N34;
        internal XWSelectorEdit N6;
        internal XWSelectorEdit N161;
        internal XWSelectorEdit N145;
        internal XWSelectorEdit N400;
        internal XWSelectorEdit N401;
        internal XWSelectorEdit N167;
        internal XWSelectorEdit N168;
        internal XWSelectorEdit N170;
        internal XWSelectorEdit N172;
        internal XWSelectorEdit N116;
        internal XWSelectorEdit N115;
        internal XWSelectorEdit N128;
        internal XWSelectorEdit N129;
        internal XWSelectorEdit N189;
        internal XWSelectorEdit N190;
        internal XWSelectorEdit N148;
        internal XWSelectorEdit N150;
        internal XWSelectorEdit N149;
        internal XWSelectorEdit N151;
        internal XWSelectorEdit N4;
        internal XWSelectorEdit N66;
        internal XWSelectorEdit N404_jie;
        internal XWSelectorEdit N404_dai;
        internal XWSelectorEdit N405;
        internal XWSelectorEdit N181;
        internal XWSelectorEdit N312;
        internal XWSelectorEdit N423;
        internal XWSelectorEdit N424;
        internal XWSelectorEdit N426;
        internal XWSelectorEdit N36_client;
        internal XWSelectorEdit N93;
        internal XWSelectorEdit N36_server;
        internal XWSelectorEdit N414;
        internal XWSelectorEdit N85;
        internal XWSelectorEdit N84;
        internal XWSelectorEdit N212;
        internal XWSelectorEdit N213;
        internal XWSelectorEdit N57;
        /// <summary>
        /// The custom tab holds two panels, a spacer and btnAddCustom, whose Click runs
        /// doAddCustom.
        /// </summary>
        internal TabPage tbCostom;
        internal VPanel vpCostom;
        internal VPanel VpanelCostom;
        internal Button btnAddCustom;
        internal HSpacer hsCustom;
        internal Button btnOk;
        internal CloseButton closeBtn;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // Each lookup passes a string equal to the field name. Renaming a control therefore
            // means changing both the string here and the field.
            this.typeid = base.GetControl<HiddenField>("typeid");
            this.edParId = base.GetControl<HiddenField>("edParId");
            this.edAction = base.GetControl<HiddenField>("edAction");
            this.pageControl = base.GetControl<PageControl>("pageControl");
            this.tabBaseinfo = base.GetControl<TabPage>("tabBaseinfo");
            this.baseinfo = base.GetControl<VPanel>("baseinfo");
            this.edUserCode = base.GetControl<TextEdit>("edUserCode");
            this.edFullName = base.GetControl<TextEdit>("edFullName");
            this.bfull1 = base.GetControl<XWSelectorEdit>("bfull1");
            this.bfull2 = base.GetControl<XWSelectorEdit>("bfull2");
            this.edName = base.GetControl<TextEdit>("edName");
            this.edPinyin = base.GetControl<TextEdit>("edPinyin");
            this.pricetype = base.GetControl<DropDownEdit>("pricetype");
            this.edLinkMan = base.GetControl<TextEdit>("edLinkMan");
            this.edTel = base.GetControl<TextEdit>("edTel");
            this.edPostCode = base.GetControl<TextEdit>("edPostCode");
            this.edComment = base.GetControl<MemoEdit>("edComment");
            this.calcSet = base.GetControl<TabPage>("calcSet");
            this.calcInfo = base.GetControl<VPanel>("calcInfo");
            this.calcFullName = base.GetControl<TextEdit>("calcFullName");
            this.calcMode = base.GetControl<DropDownEdit>("calcMode");
            this.accountUnit = base.GetControl<DropDownEdit>("accountUnit");
            this.billStypeSet = base.GetControl<TabPage>("billStypeSet");
            this.VpanelbillStype = base.GetControl<VPanel>("VpanelbillStype");
            this.acprofit = base.GetControl<XWSelectorEdit>("acprofit");
            this.acprofitto = base.GetControl<XWSelectorEdit>("acprofitto");
            this.acexchangelos = base.GetControl<XWSelectorEdit>("acexchangelos");
            this.aclimit = base.GetControl<XWSelectorEdit>("aclimit");
            // The numbered selectors are fetched one line at a time, not in a loop. Adding one
            // means adding a field, a lookup line here and the control with that name.
            this.N11 = base.GetControl<XWSelectorEdit>("N11");
            this.N45 = base.GetControl<XWSelectorEdit>("N45");
            this.N160 = base.GetControl<XWSelectorEdit>("N160");
            this.N141 = base.GetControl<XWSelectorEdit>("N141");
            this.N12 = base.GetControl<XWSelectorEdit>("N12");
            this.N46 = base.GetControl<XWSelectorEdit>("N46");
            this.N34 = base.GetControl<XWSelectorEdit>("N34");
            this.N6 = base.GetControl<XWSelectorEdit>("N6");
            this.N161 = base.GetControl<XWSelectorEdit>("N161");
            this.N145 = base.GetControl<XWSelectorEdit>("N145");
            this.N400 = base.GetControl<XWSelectorEdit>("N400");
            this.N401 = base.GetControl<XWSelectorEdit>("N401");
            this.N167 = base.GetControl<XWSelectorEdit>("N167");
            this.N168 = base.GetControl<XWSelectorEdit>("N168");
            this.N170 = base.GetControl<XWSelectorEdit>("N170");
            this.N172 = base.GetControl<XWSelectorEdit>("N172");
            this.N116 = base.GetControl<XWSelectorEdit>("N116");
            this.N115 = base.GetControl<XWSelectorEdit>("N115");
            this.N128 = base.GetControl<XWSelectorEdit>("N128");
            this.N129 = base.GetControl<XWSelectorEdit>("N129");
            this.N189 = base.GetControl<XWSelectorEdit>("N189");
            this.N190 = base.GetControl<XWSelectorEdit>("N190");
            this.N148 = base.GetControl<XWSelectorEdit>("N148");
            this.N150 = base.GetControl<XWSelectorEdit>("N150");
            this.N149 = base.GetControl<XWSelectorEdit>("N149");
            this.N151 = base.GetControl<XWSelectorEdit>("N151");
            this.N4 = base.GetControl<XWSelectorEdit>("N4");
            this.N66 = base.GetControl<XWSelectorEdit>("N66");
            this.N404_jie = base.GetControl<XWSelectorEdit>("N404_jie");
            this.N404_dai = base.GetControl<XWSelectorEdit>("N404_dai");
            this.N405 = base.GetControl<XWSelectorEdit>("N405");
            this.N181 = base.GetControl<XWSelectorEdit>("N181");
            this.N312 = base.GetControl<XWSelectorEdit>("N312");
            this.N423 = base.GetControl<XWSelectorEdit>("N423");
            this.N424 = base.GetControl<XWSelectorEdit>("N424");
            this.N426 = base.GetControl<XWSelectorEdit>("N426");
            this.N36_client = base.GetControl<XWSelectorEdit>("N36_client");
            this.N93 = base.GetControl<XWSelectorEdit>("N93");
            this.N36_server = base.GetControl<XWSelectorEdit>("N36_server");
            this.N414 = base.GetControl<XWSelectorEdit>("N414");
            this.N85 = base.GetControl<XWSelectorEdit>("N85");
            this.N84 = base.GetControl<XWSelectorEdit>("N84");
            this.N212 = base.GetControl<XWSelectorEdit>("N212");
            this.N213 = base.GetControl<XWSelectorEdit>("N213");
            this.N57 = base.GetControl<XWSelectorEdit>("N57");
            this.tbCostom = base.GetControl<TabPage>("tbCostom");
            this.vpCostom = base.GetControl<VPanel>("vpCostom");
            this.VpanelCostom = base.GetControl<VPanel>("VpanelCostom");
            this.btnAddCustom = base.GetControl<Button>("btnAddCustom");
            this.hsCustom = base.GetControl<HSpacer>("hsCustom");
            this.btnOk = base.GetControl<Button>("btnOk");
            this.closeBtn = base.GetControl<CloseButton>("closeBtn");
            // The cast throws InvalidCastException if Action is another type, before any handler
            // is attached.
            StypeEditAction action = (StypeEditAction) this.Action;
            // doLoaded is attached to the base form's Loaded event rather than to a single
            // control.
            base.Loaded += new EventHandler(action.doLoaded);
            // The same _fullNameExit method handles KeyDown, whose delegate carries KeyEventArgs,
            // and Change, a plain EventHandler. This compiles because C# delegate conversion lets
            // a method taking EventArgs stand in for one taking KeyEventArgs. The method therefore
            // gets both events as EventArgs and sees no typed key data unless it casts.
            this.edFullName.KeyDown += new EventHandler<System.Windows.Input.KeyEventArgs>(action._fullNameExit);
            this.edFullName.Change += new EventHandler(action._fullNameExit);
            // EnterPress passes EnterPressEventArgs, and each of the two selectors gets its own
            // handler.
            this.bfull1.EnterPress += new EventHandler<EnterPressEventArgs>(action.doBEnterPress);
            this.bfull2.EnterPress += new EventHandler<EnterPressEventArgs>(action.doGEnterPress);
            // calcMode and accountUnit each send their Change event to a separate handler,
            // AfterChange and OnAccounUnitChange.
            this.calcMode.Change += new EventHandler(action.AfterChange);
            this.accountUnit.Change += new EventHandler(action.OnAccounUnitChange);
            this.btnAddCustom.Click += new EventHandler(action.doAddCustom);
            // btnOk's Click runs doOk, and closeBtn gets no handler in this method.
            this.btnOk.Click += new EventHandler(action.doOk);
        }
    }
}
