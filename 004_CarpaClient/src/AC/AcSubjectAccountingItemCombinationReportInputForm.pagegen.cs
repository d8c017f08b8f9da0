/*
 * Fills this form's control fields by name and subscribes the matching action's handlers, all
 * inside InitializeAction. The controls fall into three groups: a scheme area; four fixed rows and
 * five custom rows that each pair a check box with a SpinEdit; and a block of drop-downs and
 * option check boxes. All nine row check boxes share doCheckClick, while Stype, Fyear, dropFrom,
 * dropTo and btnOk each get their own handler. Every lookup runs before the first subscription, so
 * all fields are already set when the handlers are attached.
 */
namespace CarpaClient.AC {
    /// <summary>
    /// Each field holds a page control whose name is exactly the string used to fetch it in
    /// InitializeAction. The fields are internal, so other code in this assembly can reach these
    /// controls.
    /// </summary>
    public class AcSubjectAccountingItemCombinationReportInputForm : Galbenia.Windows.Controls.Form {
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.XWSelectorEdit Stype;
        /// <summary>
        /// SubjectStype is an HPanel holding the first fixed row. The other fixed rows have no
        /// panel field of their own.
        /// </summary>
        internal Galbenia.Windows.Controls.HPanel SubjectStype;
        internal Galbenia.Windows.Controls.CheckBox StypeCheck;
        internal Galbenia.Windows.Controls.SpinEdit StypeOrder;
        internal Galbenia.Windows.Controls.XWSelectorEdit stype1;
        /// <summary>
        /// Each fixed row repeats the layout CheckBox, SpinEdit, selector. DtypeCheck, EtypeCheck
        /// and BtypeCheck differ from StypeCheck only in having no DataBind handler.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox DtypeCheck;
        internal Galbenia.Windows.Controls.SpinEdit DtypeOrder;
        internal Galbenia.Windows.Controls.XWSelectorEdit SDepartment;
        internal Galbenia.Windows.Controls.CheckBox EtypeCheck;
        internal Galbenia.Windows.Controls.SpinEdit EtypeOrder;
        internal Galbenia.Windows.Controls.XWSelectorEdit SStaf;
        internal Galbenia.Windows.Controls.CheckBox BtypeCheck;
        internal Galbenia.Windows.Controls.SpinEdit BtypeOrder;
        internal Galbenia.Windows.Controls.XWSelectorEdit Scustomerc;
        /// <summary>
        /// The five custom rows are numbered 1 to 5, and each has an HPanel, CheckBox, SpinEdit, a
        /// name TextLabel and a selector. Any change to a row's control names must keep the numeric
        /// suffix, since each lookup string below spells it out.
        /// </summary>
        internal Galbenia.Windows.Controls.HPanel CustomItem1;
        internal Galbenia.Windows.Controls.CheckBox CustomItemCheck1;
        internal Galbenia.Windows.Controls.SpinEdit CustomItemOrder1;
        internal Galbenia.Windows.Controls.TextLabel CustomItemName1;
        internal Galbenia.Windows.Controls.XWSelectorEdit CustomItemSelector1;
        internal Galbenia.Windows.Controls.HPanel CustomItem2;
        internal Galbenia.Windows.Controls.CheckBox CustomItemCheck2;
        internal Galbenia.Windows.Controls.SpinEdit CustomItemOrder2;
        internal Galbenia.Windows.Controls.TextLabel CustomItemName2;
        internal Galbenia.Windows.Controls.XWSelectorEdit CustomItemSelector2;
        internal Galbenia.Windows.Controls.HPanel CustomItem3;
        internal Galbenia.Windows.Controls.CheckBox CustomItemCheck3;
        internal Galbenia.Windows.Controls.SpinEdit CustomItemOrder3;
        internal Galbenia.Windows.Controls.TextLabel CustomItemName3;
        internal Galbenia.Windows.Controls.XWSelectorEdit CustomItemSelector3;
        internal Galbenia.Windows.Controls.HPanel CustomItem4;
        internal Galbenia.Windows.Controls.CheckBox CustomItemCheck4;
        internal Galbenia.Windows.Controls.SpinEdit CustomItemOrder4;
        internal Galbenia.Windows.Controls.TextLabel CustomItemName4;
        internal Galbenia.Windows.Controls.XWSelectorEdit CustomItemSelector4;
        internal Galbenia.Windows.Controls.HPanel CustomItem5;
        internal Galbenia.Windows.Controls.CheckBox CustomItemCheck5;
        internal Galbenia.Windows.Controls.SpinEdit CustomItemOrder5;
        internal Galbenia.Windows.Controls.TextLabel CustomItemName5;
        internal Galbenia.Windows.Controls.XWSelectorEdit CustomItemSelector5;
        /// <summary>
        /// The remaining fields form the option block: one selector, the DropDownEdits
        /// AccountCurrency, Fyear, dropFrom and dropTo, three option check boxes and two buttons.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Atype;
        /// <summary>
        /// AccountCurrency is a DropDownEdit like Fyear but gets no Change handler in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit AccountCurrency;
        internal Galbenia.Windows.Controls.DropDownEdit Fyear;
        internal Galbenia.Windows.Controls.DropDownEdit dropFrom;
        internal Galbenia.Windows.Controls.DropDownEdit dropTo;
        /// <summary>
        /// ContainAllVoucher, ShowAll and ShowSummary are plain check boxes with no handler in this
        /// method, unlike the nine row boxes.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox ContainAllVoucher;
        internal Galbenia.Windows.Controls.CheckBox ShowAll;
        internal Galbenia.Windows.Controls.CheckBox ShowSummary;
        internal Galbenia.Windows.Controls.Button defaultScheme;
        internal Galbenia.Windows.Controls.Button btnOk;

        /// <summary>
        /// The attribute marks this method as non-user code, so the debugger steps over it by
        /// default.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            // Lookups follow field declaration order. Each string must equal the control's name in
            // the page, since that string is the only link between a field and its control.
            this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.Stype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stype");
            this.SubjectStype = this.GetControl<Galbenia.Windows.Controls.HPanel>("SubjectStype");
            this.StypeCheck = this.GetControl<Galbenia.Windows.Controls.CheckBox>("StypeCheck");
            this.StypeOrder = this.GetControl<Galbenia.Windows.Controls.SpinEdit>("StypeOrder");
            // stype1 is a separate selector from Stype, and only Stype has a Change handler below.
            this.stype1 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stype1");
            this.DtypeCheck = this.GetControl<Galbenia.Windows.Controls.CheckBox>("DtypeCheck");
            this.DtypeOrder = this.GetControl<Galbenia.Windows.Controls.SpinEdit>("DtypeOrder");
            this.SDepartment = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("SDepartment");
            this.EtypeCheck = this.GetControl<Galbenia.Windows.Controls.CheckBox>("EtypeCheck");
            this.EtypeOrder = this.GetControl<Galbenia.Windows.Controls.SpinEdit>("EtypeOrder");
            this.SStaf = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("SStaf");
            this.BtypeCheck = this.GetControl<Galbenia.Windows.Controls.CheckBox>("BtypeCheck");
            this.BtypeOrder = this.GetControl<Galbenia.Windows.Controls.SpinEdit>("BtypeOrder");
            this.Scustomerc = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Scustomerc");
            // Custom rows are fetched five controls at a time, panel first, in row order 1 to 5.
            this.CustomItem1 = this.GetControl<Galbenia.Windows.Controls.HPanel>("CustomItem1");
            this.CustomItemCheck1 = this.GetControl<Galbenia.Windows.Controls.CheckBox>("CustomItemCheck1");
            this.CustomItemOrder1 = this.GetControl<Galbenia.Windows.Controls.SpinEdit>("CustomItemOrder1");
            this.CustomItemName1 = this.GetControl<Galbenia.Windows.Controls.TextLabel>("CustomItemName1");
            this.CustomItemSelector1 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("CustomItemSelector1");
            this.CustomItem2 = this.GetControl<Galbenia.Windows.Controls.HPanel>("CustomItem2");
            this.CustomItemCheck2 = this.GetControl<Galbenia.Windows.Controls.CheckBox>("CustomItemCheck2");
            this.CustomItemOrder2 = this.GetControl<Galbenia.Windows.Controls.SpinEdit>("CustomItemOrder2");
            this.CustomItemName2 = this.GetControl<Galbenia.Windows.Controls.TextLabel>("CustomItemName2");
            this.CustomItemSelector2 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("CustomItemSelector2");
            this.CustomItem3 = this.GetControl<Galbenia.Windows.Controls.HPanel>("CustomItem3");
            this.CustomItemCheck3 = this.GetControl<Galbenia.Windows.Controls.CheckBox>("CustomItemCheck3");
            this.CustomItemOrder3 = this.GetControl<Galbenia.Windows.Controls.SpinEdit>("CustomItemOrder3");
            this.CustomItemName3 = this.GetControl<Galbenia.Windows.Controls.TextLabel>("CustomItemName3");
            this.CustomItemSelector3 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("CustomItemSelector3");
            this.CustomItem4 = this.GetControl<Galbenia.Windows.Controls.HPanel>("CustomItem4");
            this.CustomItemCheck4 = this.GetControl<Galbenia.Windows.Controls.CheckBox>("CustomItemCheck4");
            this.CustomItemOrder4 = this.GetControl<Galbenia.Windows.Controls.SpinEdit>("CustomItemOrder4");
            this.CustomItemName4 = this.GetControl<Galbenia.Windows.Controls.TextLabel>("CustomItemName4");
            this.CustomItemSelector4 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("CustomItemSelector4");
            this.CustomItem5 = this.GetControl<Galbenia.Windows.Controls.HPanel>("CustomItem5");
            this.CustomItemCheck5 = this.GetControl<Galbenia.Windows.Controls.CheckBox>("CustomItemCheck5");
            this.CustomItemOrder5 = this.GetControl<Galbenia.Windows.Controls.SpinEdit>("CustomItemOrder5");
            this.CustomItemName5 = this.GetControl<Galbenia.Windows.Controls.TextLabel>("CustomItemName5");
            this.CustomItemSelector5 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("CustomItemSelector5");
            this.Atype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atype");
            this.AccountCurrency = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("AccountCurrency");
            this.Fyear = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Fyear");
            this.dropFrom = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("dropFrom");
            this.dropTo = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("dropTo");
            this.ContainAllVoucher = this.GetControl<Galbenia.Windows.Controls.CheckBox>("ContainAllVoucher");
            this.ShowAll = this.GetControl<Galbenia.Windows.Controls.CheckBox>("ShowAll");
            this.ShowSummary = this.GetControl<Galbenia.Windows.Controls.CheckBox>("ShowSummary");
            this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            // The cast fixes the action type. A non-null Action of another type throws
            // InvalidCastException here, leaving every field set but no event wired.
            AcSubjectAccountingItemCombinationReportInputAction action = (AcSubjectAccountingItemCombinationReportInputAction)base.Action;
            // Stype is the only selector given a Change handler.
            Stype.Change += new System.EventHandler(action.doStypeChange);
            // All nine row check boxes share doCheckClick, so inside that handler only the sender
            // argument tells which box was clicked.
            StypeCheck.Click += new System.EventHandler(action.doCheckClick);
            // doCheckDataBind is attached to StypeCheck alone; the other eight boxes have a Click
            // handler but no DataBind handler.
            StypeCheck.DataBind += new System.EventHandler(action.doCheckDataBind);
            DtypeCheck.Click += new System.EventHandler(action.doCheckClick);
            EtypeCheck.Click += new System.EventHandler(action.doCheckClick);
            BtypeCheck.Click += new System.EventHandler(action.doCheckClick);
            // Custom row check boxes use the same handler as the fixed rows. Adding a sixth row
            // therefore needs one more Click subscription here, besides its fields and lookups.
            CustomItemCheck1.Click += new System.EventHandler(action.doCheckClick);
            CustomItemCheck2.Click += new System.EventHandler(action.doCheckClick);
            CustomItemCheck3.Click += new System.EventHandler(action.doCheckClick);
            CustomItemCheck4.Click += new System.EventHandler(action.doCheckClick);
            CustomItemCheck5.Click += new System.EventHandler(action.doCheckClick);
            // Fyear, dropFrom and dropTo each get a separate Change handler, so a change in one of
            // them runs only its own method.
            Fyear.Change += new System.EventHandler(action.doFyearChange);
            dropFrom.Change += new System.EventHandler(action.doQStarChange);
            dropTo.Change += new System.EventHandler(action.doQEndChange);
            // btnOk's Click goes to doConfirm, the last subscription made.
            btnOk.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
