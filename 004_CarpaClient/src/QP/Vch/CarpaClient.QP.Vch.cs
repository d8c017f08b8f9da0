#pragma warning disable 1591

namespace CarpaClient.QP.Vch {
    
    
    /// <summary>
    /// QP_SaleAndRepairInputForm
    /// </summary>
    public class QP_SaleAndRepairInputForm : global::Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// Input form with a hidden value, a start/end date pair, four XWSelectorEdit pickers
        /// inside or beside the HStype panel, and a SelectorEdit with its own handlers. The fields
        /// are internal, so other code in the same assembly can read them. No event is attached to
        /// btypelx in this class, so its value is only set or read from outside this method.
        /// </summary>
        internal global::Galbenia.Windows.Controls.HiddenField btypelx;
        
        /// <summary>
        /// The two date editors have no handlers here. Nothing in this class ties tenddate to
        /// tstartdate, so any rule between the two dates lives outside this form.
        /// </summary>
        internal global::Galbenia.Windows.Controls.DateEdit tstartdate;
        
        internal global::Galbenia.Windows.Controls.DateEdit tenddate;
        
        internal global::Galbenia.Windows.Controls.HPanel HStype;
        
        /// <summary>
        /// The four XWSelectorEdit fields are fetched but have no subscriptions in this class. Only
        /// sbillType and the confirm button raise events into the action.
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit btypeFullName;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit ptypeFullName;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit etypeFullName;
        
        /// <summary>
        /// sbillType is the only editor here with handlers. Its button click goes to doBillSelect,
        /// and its SelectorSelected event goes to doBillSelectSelected with a
        /// SelectorSelectedEventArgs.
        /// </summary>
        internal global::Galbenia.Windows.Controls.SelectorEdit sbillType;
        
        /// <summary>
        /// Override of the base Form hook that wires this form to its action. DebuggerNonUserCode
        /// makes the debugger step over it, so a breakpoint belongs in the action handlers instead.
        /// The fetches come first, then the cast, then the subscriptions. Reordering them so a +=
        /// runs before its field is assigned would dereference null.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            // Each control is fetched by a string literal that matches the field name. Renaming a
            // field in code does not change the literal, so both must be renamed together, or the
            // lookup will use the old name.
            this.btypelx = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("btypelx");
            this.tstartdate = base.GetControl<global::Galbenia.Windows.Controls.DateEdit>("tstartdate");
            this.tenddate = base.GetControl<global::Galbenia.Windows.Controls.DateEdit>("tenddate");
            this.HStype = base.GetControl<global::Galbenia.Windows.Controls.HPanel>("HStype");
            this.stypeFullName = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.btypeFullName = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("btypeFullName");
            this.ptypeFullName = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("ptypeFullName");
            this.etypeFullName = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("etypeFullName");
            this.sbillType = base.GetControl<global::Galbenia.Windows.Controls.SelectorEdit>("sbillType");
            // __button1 is kept only as a local and is never stored on the form. The Click
            // subscription below is its only tie to the action, so nothing else in this class can
            // reach it afterwards.
            global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            // The explicit cast requires Action to be a QP_SaleAndRepairInputAction. Any other
            // type throws InvalidCastException here, before any handler is attached. If Action is
            // null, the cast yields null, and the first += throws NullReferenceException while
            // building the delegate from action.doBillSelect.
            global::CarpaClient.QP.Vch.QP_SaleAndRepairInputAction action = ((global::CarpaClient.QP.Vch.QP_SaleAndRepairInputAction)(this.Action));
            ((global::Galbenia.Windows.Controls.Primitives.ButtonEditBase)(this.sbillType)).ButtonClick += new global::System.EventHandler(action.doBillSelect);
            // The ButtonClick subscription just before this goes through a cast to ButtonEditBase,
            // so that event is looked up on that base type. SelectorSelected, by contrast, is
            // taken from SelectorEdit directly. The two handlers are separate methods, so the
            // button press and the completed selection reach the action as two distinct calls.
            this.sbillType.SelectorSelected += new global::System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.doBillSelectSelected);
            ((global::Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new global::System.EventHandler(action.doConfirm);
        }
    }
    
    /// <summary>
    /// QP_SaleAndRepairDetailForm
    /// </summary>
    public class QP_SaleAndRepairDetailForm : global::Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// Detail form holding a hidden checkValue and one XWGrid. The grid feeds three events to
        /// the action, and a single button shares one of the grid's handlers. checkValue has no
        /// handler here, so it is only set or read from elsewhere.
        /// </summary>
        internal global::Galbenia.Windows.Controls.HiddenField checkValue;
        
        /// <summary>
        /// The grid is stored as an XWGrid, but two of its three subscriptions go through a cast to
        /// DataGrid. Only NonNextLayerDoubleClick is reached through the XWGrid type itself.
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWGrid grid;
        
        /// <summary>
        /// Wires the grid's row rendering, mouse-enter and double-click events, plus the button
        /// click, to the detail action. DebuggerNonUserCode keeps the debugger from stepping into
        /// it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.checkValue = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("checkValue");
            this.grid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
            // The button is held only as a local. Its Click subscription is its sole connection to
            // the action.
            global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            // The cast demands a QP_SaleAndRepairDetailAction: a different Action type throws
            // InvalidCastException, and a null one fails on the first += below.
            global::CarpaClient.QP.Vch.QP_SaleAndRepairDetailAction action = ((global::CarpaClient.QP.Vch.QP_SaleAndRepairDetailAction)(this.Action));
            ((global::Galbenia.Windows.Controls.DataGrid)(this.grid)).RowRendering += new global::System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRowRendering);
            // doShowBill is subscribed twice in this method: here for a double-click on the grid,
            // and again for __button1's Click. Both user paths end in the same method, and the
            // sender is whatever each event passes. doRowRendering gets a
            // DataGridRowRenderingEventArgs for each rendered row, and doRowMouseEnter gets a
            // DataGridRowMouseEnterEventArgs.
            this.grid.NonNextLayerDoubleClick += new global::System.EventHandler(action.doShowBill);
            ((global::Galbenia.Windows.Controls.DataGrid)(this.grid)).RowMouseEnter += new global::System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            ((global::Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new global::System.EventHandler(action.doShowBill);
        }
    }
}

namespace CarpaClient.WdShop {
    
    
    /// <summary>
    /// PayBarcodeForm
    /// </summary>
    public class PayBarcodeForm : global::Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// Form with two hidden values, a code panel containing an image, a tip panel and two
        /// buttons. Unlike the other forms here, it also hooks its own Loaded and Closing events.
        /// The hidden fields have no handlers here and are only reached through the internal
        /// fields.
        /// </summary>
        internal global::Galbenia.Windows.Controls.HiddenField enCodeString;
        
        internal global::Galbenia.Windows.Controls.HiddenField hidPreorderid;
        
        /// <summary>
        /// code and tip are VPanel fields and img is an Image, all without subscriptions in this
        /// class. Storing them as fields lets same-assembly code change what they show.
        /// </summary>
        internal global::Galbenia.Windows.Controls.VPanel code;
        
        internal global::Galbenia.Windows.Controls.Image img;
        
        internal global::Galbenia.Windows.Controls.VPanel tip;
        
        /// <summary>
        /// Subscribes the action to the form's lifecycle events and to two button clicks. The order
        /// in which the controls are fetched does not affect wiring, because every subscription
        /// runs after all the fetches.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.enCodeString = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("enCodeString");
            this.hidPreorderid = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("hidPreorderid");
            this.code = base.GetControl<global::Galbenia.Windows.Controls.VPanel>("code");
            this.img = base.GetControl<global::Galbenia.Windows.Controls.Image>("img");
            // Both buttons are kept as locals, so after this method they are reachable only
            // through the handlers attached to their Click events.
            global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            this.tip = base.GetControl<global::Galbenia.Windows.Controls.VPanel>("tip");
            global::Galbenia.Windows.Controls.Button __button2 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
            // Casting to PayBarcodeAction fails with InvalidCastException for any other Action
            // type. With a null Action, the Loaded subscription just after it throws
            // NullReferenceException.
            global::CarpaClient.WdShop.PayBarcodeAction action = ((global::CarpaClient.WdShop.PayBarcodeAction)(this.Action));
            // Loaded and Closing are the form's own events rather than a control's, so
            // doFormLoaded and doFormClosing receive the form's lifecycle, not user input on a
            // field.
            this.Loaded += new global::System.EventHandler(action.doFormLoaded);
            // Closing passes a System.ComponentModel.CancelEventArgs. Setting its Cancel property
            // is the standard way for a Closing handler to ask that the close be stopped. The
            // first button goes to doCheckPreOrderStatus and the second to doComfirm.
            this.Closing += new global::System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClosing);
            ((global::Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new global::System.EventHandler(action.doCheckPreOrderStatus);
            ((global::Galbenia.Windows.Controls.Primitives.ButtonBase)(__button2)).Click += new global::System.EventHandler(action.doComfirm);
        }
    }
    
    /// <summary>
    /// JcOrderBillInputForm
    /// </summary>
    public class JcOrderBillInputForm : global::Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// Query form with a scheme area, a date range, an XWSelectorEdit picker and four drop-down
        /// filters. Only btnOk is wired here, to doConfirm.
        /// </summary>
        internal global::Galbenia.Windows.Controls.VPanel schemePanel;
        
        /// <summary>
        /// SchemeGrid, saveAsScheme, delectScheme, showScheme and defaultScheme are all fetched
        /// into fields, but none gets a subscription in this method. Any behaviour they have is
        /// attached elsewhere.
        /// </summary>
        internal global::Galbenia.Windows.Controls.DataGrid SchemeGrid;
        
        internal global::Galbenia.Windows.Controls.Button saveAsScheme;
        
        internal global::Galbenia.Windows.Controls.Button delectScheme;
        
        /// <summary>
        /// showScheme is a SpeedButton rather than a Button, so it is fetched with its own type
        /// argument. A mismatched type argument would fetch the wrong control kind.
        /// </summary>
        internal global::Galbenia.Windows.Controls.SpeedButton showScheme;
        
        internal global::Galbenia.Windows.Controls.DateEdit strStartDate;
        
        internal global::Galbenia.Windows.Controls.DateEdit strEndDate;
        
        /// <summary>
        /// vstype is a VSpacer kept as a field with no handler. Holding it makes it reachable for
        /// layout changes from other same-assembly code.
        /// </summary>
        internal global::Galbenia.Windows.Controls.VSpacer vstype;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit ptypeFullName;
        
        /// <summary>
        /// The four DropDownEdit fields spglzt, sczt, sfdmf and dmzfzt have no Change handlers
        /// here. Their selections are therefore read only when some handler, such as doConfirm,
        /// looks at them.
        /// </summary>
        internal global::Galbenia.Windows.Controls.DropDownEdit spglzt;
        
        internal global::Galbenia.Windows.Controls.DropDownEdit sczt;
        
        internal global::Galbenia.Windows.Controls.DropDownEdit sfdmf;
        
        internal global::Galbenia.Windows.Controls.DropDownEdit dmzfzt;
        
        internal global::Galbenia.Windows.Controls.Button defaultScheme;
        
        /// <summary>
        /// btnOk is stored as a field, unlike the __button locals used by the other forms. It is
        /// the only control in this form that gets an event subscription.
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button btnOk;
        
        /// <summary>
        /// Fetches the fifteen controls into fields, casts Action to JcOrderBillInputAction, and
        /// attaches doConfirm to btnOk's Click.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.schemePanel = base.GetControl<global::Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<global::Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<global::Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = base.GetControl<global::Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = base.GetControl<global::Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.strStartDate = base.GetControl<global::Galbenia.Windows.Controls.DateEdit>("strStartDate");
            this.strEndDate = base.GetControl<global::Galbenia.Windows.Controls.DateEdit>("strEndDate");
            this.vstype = base.GetControl<global::Galbenia.Windows.Controls.VSpacer>("vstype");
            this.ptypeFullName = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("ptypeFullName");
            this.spglzt = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("spglzt");
            this.sczt = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("sczt");
            this.sfdmf = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("sfdmf");
            this.dmzfzt = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("dmzfzt");
            this.defaultScheme = base.GetControl<global::Galbenia.Windows.Controls.Button>("defaultScheme");
            this.btnOk = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnOk");
            // A different Action type throws InvalidCastException here, and a null Action throws
            // on the single subscription that follows.
            global::CarpaClient.WdShop.JcOrderBillInputAction action = ((global::CarpaClient.WdShop.JcOrderBillInputAction)(this.Action));
            ((global::Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnOk)).Click += new global::System.EventHandler(action.doConfirm);
        }
    }
}

namespace CarpaClient.Stock {
    
    
    /// <summary>
    /// PhysicalInventoryConfigForm
    /// </summary>
    public class PhysicalInventoryConfigForm : global::Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// Configuration form with two groups of checkboxes. Each group has a master box:
        /// ckCheckInAll over 21 ckbox_rk_ boxes, and ckCheckOutAll over 25 ckbox_ck_ boxes. The
        /// master boxes use a ToggleButton Click, while all 46 individual boxes share doClick
        /// through their Change event.
        /// </summary>
        internal global::Galbenia.Windows.Controls.CheckBox ckCheckInAll;
        
        /// <summary>
        /// The numeric suffixes on the ckbox_rk_ and ckbox_ck_ names are kept as they stand.
        /// Several suffixes, such as 16, 17, 21, 160, 161 and 420, appear in both groups, but each
        /// name is a separate field and a separate control.
        /// </summary>
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_rk_34;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_rk_45;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_rk_46;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_rk_215;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_rk_14;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_rk_17;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_rk_21;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_rk_16;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_rk_126;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_rk_142;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_rk_144;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_rk_161;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_rk_160;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_rk_174;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_rk_188;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_rk_201;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_rk_400;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_rk_403;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_rk_420;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_rk_71;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_rk_88;
        
        /// <summary>
        /// ckCheckOutAll plays for the ck group the role ckCheckInAll plays for the rk group. Its
        /// Click goes to doCheckOutAll rather than to doClick.
        /// </summary>
        internal global::Galbenia.Windows.Controls.CheckBox ckCheckOutAll;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_ck_11;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_ck_12;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_ck_305;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_ck_6;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_ck_9;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_ck_17;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_ck_21;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_ck_16;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_ck_139;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_ck_140;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_ck_146;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_ck_161;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_ck_160;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_ck_173;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_ck_168;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_ck_166;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_ck_172;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_ck_183;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_ck_187;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_ck_202;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_ck_402;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_ck_401;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_ck_420;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_ck_87;
        
        internal global::Galbenia.Windows.Controls.CheckBox ckbox_ck_72;
        
        /// <summary>
        /// Fetches the 48 checkboxes and one button, then subscribes them all. The subscriptions
        /// are in the same order as the fetches. Adding a box takes three matching edits: a field,
        /// a GetControl call and a Change subscription. Without the subscription, doClick is never
        /// called for that box.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            // The master boxes are fetched as CheckBox, but their Click is subscribed through a
            // cast to ToggleButton, while the individual boxes subscribe to Change through a cast
            // to EditBase. So a master reports clicks, and the others report changes of value.
            this.ckCheckInAll = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckCheckInAll");
            this.ckbox_rk_34 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_rk_34");
            this.ckbox_rk_45 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_rk_45");
            this.ckbox_rk_46 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_rk_46");
            this.ckbox_rk_215 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_rk_215");
            this.ckbox_rk_14 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_rk_14");
            this.ckbox_rk_17 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_rk_17");
            this.ckbox_rk_21 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_rk_21");
            this.ckbox_rk_16 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_rk_16");
            this.ckbox_rk_126 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_rk_126");
            this.ckbox_rk_142 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_rk_142");
            this.ckbox_rk_144 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_rk_144");
            this.ckbox_rk_161 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_rk_161");
            this.ckbox_rk_160 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_rk_160");
            this.ckbox_rk_174 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_rk_174");
            this.ckbox_rk_188 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_rk_188");
            this.ckbox_rk_201 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_rk_201");
            this.ckbox_rk_400 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_rk_400");
            this.ckbox_rk_403 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_rk_403");
            this.ckbox_rk_420 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_rk_420");
            this.ckbox_rk_71 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_rk_71");
            this.ckbox_rk_88 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_rk_88");
            // Fetching ckCheckOutAll here starts the second group, mirroring the start of the
            // first group with ckCheckInAll.
            this.ckCheckOutAll = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckCheckOutAll");
            this.ckbox_ck_11 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_ck_11");
            this.ckbox_ck_12 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_ck_12");
            this.ckbox_ck_305 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_ck_305");
            this.ckbox_ck_6 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_ck_6");
            this.ckbox_ck_9 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_ck_9");
            this.ckbox_ck_17 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_ck_17");
            this.ckbox_ck_21 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_ck_21");
            this.ckbox_ck_16 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_ck_16");
            this.ckbox_ck_139 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_ck_139");
            this.ckbox_ck_140 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_ck_140");
            this.ckbox_ck_146 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_ck_146");
            this.ckbox_ck_161 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_ck_161");
            this.ckbox_ck_160 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_ck_160");
            this.ckbox_ck_173 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_ck_173");
            this.ckbox_ck_168 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_ck_168");
            this.ckbox_ck_166 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_ck_166");
            this.ckbox_ck_172 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_ck_172");
            this.ckbox_ck_183 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_ck_183");
            this.ckbox_ck_187 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_ck_187");
            this.ckbox_ck_202 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_ck_202");
            this.ckbox_ck_402 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_ck_402");
            this.ckbox_ck_401 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_ck_401");
            this.ckbox_ck_420 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_ck_420");
            this.ckbox_ck_87 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_ck_87");
            this.ckbox_ck_72 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ckbox_ck_72");
            global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            // The cast requires a PhysicalInventoryConfigAction. Because doClick is shared, it
            // receives the sender to tell the 46 boxes apart; nothing else in the subscription
            // says which box fired. The final button goes to doConfirm.
            global::CarpaClient.Stock.PhysicalInventoryConfigAction action = ((global::CarpaClient.Stock.PhysicalInventoryConfigAction)(this.Action));
            ((global::Galbenia.Windows.Controls.Primitives.ToggleButton)(this.ckCheckInAll)).Click += new global::System.EventHandler(action.doCheckInAll);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_rk_34)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_rk_45)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_rk_46)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_rk_215)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_rk_14)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_rk_17)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_rk_21)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_rk_16)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_rk_126)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_rk_142)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_rk_144)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_rk_161)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_rk_160)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_rk_174)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_rk_188)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_rk_201)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_rk_400)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_rk_403)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_rk_420)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_rk_71)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_rk_88)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.Primitives.ToggleButton)(this.ckCheckOutAll)).Click += new global::System.EventHandler(action.doCheckOutAll);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_ck_11)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_ck_12)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_ck_305)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_ck_6)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_ck_9)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_ck_17)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_ck_21)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_ck_16)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_ck_139)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_ck_140)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_ck_146)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_ck_161)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_ck_160)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_ck_173)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_ck_168)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_ck_166)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_ck_172)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_ck_183)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_ck_187)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_ck_202)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_ck_402)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_ck_401)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_ck_420)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_ck_87)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.EditBase)(this.ckbox_ck_72)).Change += new global::System.EventHandler(action.doClick);
            ((global::Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new global::System.EventHandler(action.doConfirm);
        }
    }
    
    /// <summary>
    /// PhysicalInventoryOutputSummaryInputForm
    /// </summary>
    public class PhysicalInventoryOutputSummaryInputForm : global::Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// Query form with the same scheme controls as the order query form, a start/end date pair,
        /// and a single stypeFullName picker inside stypePanel. Only the unnamed button is wired,
        /// to doConfirm.
        /// </summary>
        internal global::Galbenia.Windows.Controls.VPanel schemePanel;
        
        internal global::Galbenia.Windows.Controls.DataGrid SchemeGrid;
        
        internal global::Galbenia.Windows.Controls.Button saveAsScheme;
        
        internal global::Galbenia.Windows.Controls.Button delectScheme;
        
        internal global::Galbenia.Windows.Controls.SpeedButton showScheme;
        
        /// <summary>
        /// startdate and enddate have no handlers, so nothing in this class checks or links them.
        /// Any relation between the two dates is enforced, if at all, by the action.
        /// </summary>
        internal global::Galbenia.Windows.Controls.DateEdit startdate;
        
        internal global::Galbenia.Windows.Controls.DateEdit enddate;
        
        internal global::Galbenia.Windows.Controls.HPanel stypePanel;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        
        internal global::Galbenia.Windows.Controls.Button defaultScheme;
        
        /// <summary>
        /// Fetches ten fields and one local button, casts Action to
        /// PhysicalInventoryOutputSummaryInputAction, and attaches doConfirm to the button.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.schemePanel = base.GetControl<global::Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<global::Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<global::Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = base.GetControl<global::Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = base.GetControl<global::Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.startdate = base.GetControl<global::Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = base.GetControl<global::Galbenia.Windows.Controls.DateEdit>("enddate");
            this.stypePanel = base.GetControl<global::Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stypeFullName = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.defaultScheme = base.GetControl<global::Galbenia.Windows.Controls.Button>("defaultScheme");
            global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            // A mismatched Action type throws InvalidCastException here. A null Action throws when
            // the button's Click delegate is built.
            global::CarpaClient.Stock.PhysicalInventoryOutputSummaryInputAction action = ((global::CarpaClient.Stock.PhysicalInventoryOutputSummaryInputAction)(this.Action));
            ((global::Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new global::System.EventHandler(action.doConfirm);
        }
    }
}

namespace CarpaClient.Vch {
    
    
    /// <summary>
    /// BalanceConnectionInterFaceSetForm
    /// </summary>
    public class BalanceConnectionInterFaceSetForm : global::Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// Edit form for an interface record, with a hidden ID, two text fields, four drop-downs,
        /// two number editors, a comment box and three buttons. The ScaleType and EntryCodeFormat
        /// drop-downs react to changes; the other editors are read through the internal fields.
        /// </summary>
        internal global::Galbenia.Windows.Controls.HiddenField ID;
        
        internal global::Galbenia.Windows.Controls.TextEdit InterFaceCode;
        
        internal global::Galbenia.Windows.Controls.TextEdit InterFaceName;
        
        /// <summary>
        /// Only ScaleType and EntryCodeFormat among the editors have Change handlers, going to
        /// doScaleTypeChange and doEntryCodeChange. SendPrice, SendCode and SendName are plain
        /// drop-downs with no subscription here.
        /// </summary>
        internal global::Galbenia.Windows.Controls.DropDownEdit ScaleType;
        
        internal global::Galbenia.Windows.Controls.DropDownEdit EntryCodeFormat;
        
        internal global::Galbenia.Windows.Controls.DropDownEdit SendPrice;
        
        /// <summary>
        /// QtyDigitLength and MoneyDigitLength are NumberEdit fields with no handlers. Their values
        /// are picked up only when a handler such as doSave reads them.
        /// </summary>
        internal global::Galbenia.Windows.Controls.NumberEdit QtyDigitLength;
        
        internal global::Galbenia.Windows.Controls.NumberEdit MoneyDigitLength;
        
        internal global::Galbenia.Windows.Controls.DropDownEdit SendCode;
        
        internal global::Galbenia.Windows.Controls.DropDownEdit SendName;
        
        internal global::Galbenia.Windows.Controls.TextEdit Comment;
        
        /// <summary>
        /// Export, Save and Cancel are stored as fields rather than locals, and each gets its own
        /// Click handler: doExport, doSave and doCancel.
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button Export;
        
        internal global::Galbenia.Windows.Controls.Button Save;
        
        internal global::Galbenia.Windows.Controls.Button Cancel;
        
        /// <summary>
        /// Subscribes two drop-down changes and three button clicks to
        /// BalanceConnectionInterFaceSetAction, after every control has been fetched.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.ID = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("ID");
            this.InterFaceCode = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("InterFaceCode");
            this.InterFaceName = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("InterFaceName");
            this.ScaleType = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("ScaleType");
            this.EntryCodeFormat = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("EntryCodeFormat");
            this.SendPrice = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("SendPrice");
            this.QtyDigitLength = base.GetControl<global::Galbenia.Windows.Controls.NumberEdit>("QtyDigitLength");
            this.MoneyDigitLength = base.GetControl<global::Galbenia.Windows.Controls.NumberEdit>("MoneyDigitLength");
            this.SendCode = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("SendCode");
            this.SendName = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("SendName");
            this.Comment = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("Comment");
            this.Export = base.GetControl<global::Galbenia.Windows.Controls.Button>("Export");
            this.Save = base.GetControl<global::Galbenia.Windows.Controls.Button>("Save");
            this.Cancel = base.GetControl<global::Galbenia.Windows.Controls.Button>("Cancel");
            // Any other Action type throws InvalidCastException here. A null Action throws
            // NullReferenceException at the ScaleType subscription.
            global::CarpaClient.Vch.BalanceConnectionInterFaceSetAction action = ((global::CarpaClient.Vch.BalanceConnectionInterFaceSetAction)(this.Action));
            ((global::Galbenia.Windows.Controls.EditBase)(this.ScaleType)).Change += new global::System.EventHandler(action.doScaleTypeChange);
            ((global::Galbenia.Windows.Controls.EditBase)(this.EntryCodeFormat)).Change += new global::System.EventHandler(action.doEntryCodeChange);
            ((global::Galbenia.Windows.Controls.Primitives.ButtonBase)(this.Export)).Click += new global::System.EventHandler(action.doExport);
            ((global::Galbenia.Windows.Controls.Primitives.ButtonBase)(this.Save)).Click += new global::System.EventHandler(action.doSave);
            ((global::Galbenia.Windows.Controls.Primitives.ButtonBase)(this.Cancel)).Click += new global::System.EventHandler(action.doCancel);
        }
    }
    
    /// <summary>
    /// CouponOutStockBillForm
    /// </summary>
    public class CouponOutStockBillForm : global::Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// Form holding a single Label field, with no event subscriptions at all.
        /// </summary>
        internal global::Galbenia.Windows.Controls.Label lblTitle;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.lblTitle = base.GetControl<global::Galbenia.Windows.Controls.Label>("lblTitle");
            // No handler is subscribed, yet the cast still requires Action to be a
            // CouponOutStockBillAction: any other type throws InvalidCastException. A null Action
            // passes, since nothing dereferences the result.
            global::CarpaClient.Vch.CouponOutStockBillAction action = ((global::CarpaClient.Vch.CouponOutStockBillAction)(this.Action));
        }
    }
}
#pragma warning restore 1591
