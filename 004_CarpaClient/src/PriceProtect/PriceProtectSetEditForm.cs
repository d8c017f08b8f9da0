/*
 * Connects an edit form to PriceProtectSetEditAction. It fetches three hidden fields, a page
 * control, a panel with three selector edits, two number edits, three date edits, six labels and
 * three buttons. It then wires Loaded to doInitStype, Enter in oldprice to doShowPrice, __button1
 * to doShowPrice1, __button2 to doConfirm and btnx to doConfirmX. The lookups interleave buttons
 * with editors, but every field is set before any subscription.
 */
#pragma warning disable 1591

namespace CarpaClient.PriceProtect {
    
    
    /// <summary>
    /// PriceProtectSetEditForm
    /// </summary>
    public class PriceProtectSetEditForm : global::Galbenia.Windows.Controls.Form {
        
        internal global::Galbenia.Windows.Controls.HiddenField lx;
        
        internal global::Galbenia.Windows.Controls.HiddenField company;
        
        internal global::Galbenia.Windows.Controls.HiddenField btypeall;
        
        internal global::Galbenia.Windows.Controls.PageControl pControl;
        
        internal global::Galbenia.Windows.Controls.HPanel StypePanel;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit ptypeFullName;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit btypeFullName;
        
        internal global::Galbenia.Windows.Controls.NumberEdit oldprice;
        
        internal global::Galbenia.Windows.Controls.NumberEdit newprice;
        
        internal global::Galbenia.Windows.Controls.DateEdit startdate;
        
        internal global::Galbenia.Windows.Controls.DateEdit enddate;
        
        internal global::Galbenia.Windows.Controls.DateEdit jzdate;
        
        internal global::Galbenia.Windows.Controls.Label t1;
        
        internal global::Galbenia.Windows.Controls.Label t2;
        
        internal global::Galbenia.Windows.Controls.Label t3;
        
        internal global::Galbenia.Windows.Controls.Label t4;
        
        internal global::Galbenia.Windows.Controls.Label t5;
        
        internal global::Galbenia.Windows.Controls.Label t6;
        
        internal global::Galbenia.Windows.Controls.Button btnx;
        
        /// <summary>
        /// InitializeAction
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.lx = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("lx");
            this.company = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("company");
            // The hidden fields get no handler. Because they are internal fields, other code in
            // the assembly can reach them.
            this.btypeall = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("btypeall");
            this.pControl = this.GetControl<global::Galbenia.Windows.Controls.PageControl>("pControl");
            this.StypePanel = this.GetControl<global::Galbenia.Windows.Controls.HPanel>("StypePanel");
            this.stypeFullName = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.ptypeFullName = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("ptypeFullName");
            this.btypeFullName = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("btypeFullName");
            // Enter in oldprice goes to doShowPrice, while __button1, fetched next, goes to a
            // separate handler, doShowPrice1, so the two paths can behave differently.
            this.oldprice = this.GetControl<global::Galbenia.Windows.Controls.NumberEdit>("oldprice");
            global::Galbenia.Windows.Controls.Button @__button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            this.newprice = this.GetControl<global::Galbenia.Windows.Controls.NumberEdit>("newprice");
            // The date edits and the second number edit receive no handlers here.
            this.startdate = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("enddate");
            this.jzdate = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("jzdate");
            global::Galbenia.Windows.Controls.Button @__button2 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
            this.t1 = this.GetControl<global::Galbenia.Windows.Controls.Label>("t1");
            this.t2 = this.GetControl<global::Galbenia.Windows.Controls.Label>("t2");
            this.t3 = this.GetControl<global::Galbenia.Windows.Controls.Label>("t3");
            this.t4 = this.GetControl<global::Galbenia.Windows.Controls.Label>("t4");
            this.t5 = this.GetControl<global::Galbenia.Windows.Controls.Label>("t5");
            this.t6 = this.GetControl<global::Galbenia.Windows.Controls.Label>("t6");
            this.btnx = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnx");
            // The cast throws if Action is not a PriceProtectSetEditAction, before any handler is
            // attached.
            PriceProtectSetEditAction @__binder = ((PriceProtectSetEditAction)(this.Action));
            // doInitStype is attached to Loaded rather than Loading, and it fires only for Loaded
            // events raised after this line.
            this.Loaded += new global::System.EventHandler(@__binder.doInitStype);
            this.oldprice.EnterPress += new global::System.EventHandler<global::Galbenia.Windows.Controls.EnterPressEventArgs>(@__binder.doShowPrice);
            @__button1.Click += new global::System.EventHandler(@__binder.doShowPrice1);
            // There are two confirm handlers: __button2 calls doConfirm and btnx calls doConfirmX.
            // btnx stays reachable as a field, while __button2 exists only as a local.
            @__button2.Click += new global::System.EventHandler(@__binder.doConfirm);
            this.btnx.Click += new global::System.EventHandler(@__binder.doConfirmX);
        }
    }
}
#pragma warning restore 1591
