/*
 * Looks up the controls of a batch-revise form from its XML layout and connects four of them to a
 * BatchReviseBtypeLineAction. Most editors are declared right after an HPanel field, and each
 * panel and editor is looked up under its own name. InitializeAction first resolves every field,
 * then casts the form's Action and subscribes handlers. These cover a change of the field
 * drop-down, changes of two of the radio lists, and the OK click. The other editors, including the
 * number edits, the memo and the selector edits, get no subscription in this method.
 */
namespace CarpaClient.Base {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    
    
    /// <summary>
    /// BatchReviseBtypeLineForm
    /// </summary>
    public class BatchReviseBtypeLineForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// Each string passed to GetControl must match that control's name in the XML layout, so
        /// renaming a control there means changing the matching string here.
        /// </summary>
        internal Galbenia.Windows.Controls.HPanel revisedField;
        
        internal Galbenia.Windows.Controls.DropDownEdit reviseFieldDrp;
        
        internal Galbenia.Windows.Controls.VPanel detailVP;
        
        internal Galbenia.Windows.Controls.HPanel areaText;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit areatypeid;
        
        internal Galbenia.Windows.Controls.HPanel etypeText;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit etypeName;

        internal Galbenia.Windows.Controls.HPanel buypriceText;

        internal Galbenia.Windows.Controls.DropDownEdit buypriceDrp;

        internal Galbenia.Windows.Controls.HPanel salepriceText;

        internal Galbenia.Windows.Controls.DropDownEdit salepriceDrp;

        internal Galbenia.Windows.Controls.HPanel limitdateText;

        /// <summary>
        /// Three RadioButtonList fields exist, but only isUseLimitRbtn and isUseRbtn get Change
        /// handlers below; priceTrackRbtn is looked up without one.
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButtonList isUseLimitRbtn;

        internal Galbenia.Windows.Controls.HPanel limitdatenumText;

        /// <summary>
        /// limitdatenum, alertdatenum, billdatenum, monthdaynum and discountNum are NumberEdit
        /// controls, and none of them gets a handler in InitializeAction.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit limitdatenum;

        internal Galbenia.Windows.Controls.HPanel alertdateText;

        internal Galbenia.Windows.Controls.NumberEdit alertdatenum;

        internal Galbenia.Windows.Controls.HPanel billdateText;

        internal Galbenia.Windows.Controls.NumberEdit billdatenum;

        internal Galbenia.Windows.Controls.HPanel monthdayText;

        internal Galbenia.Windows.Controls.RadioButtonList isUseRbtn;

        internal Galbenia.Windows.Controls.HPanel monthdaynumText;

        internal Galbenia.Windows.Controls.NumberEdit monthdaynum;

        internal Galbenia.Windows.Controls.HPanel pricetrackText;

        internal Galbenia.Windows.Controls.RadioButtonList priceTrackRbtn;

        internal Galbenia.Windows.Controls.HPanel discountText;

        internal Galbenia.Windows.Controls.NumberEdit discountNum;

        internal Galbenia.Windows.Controls.HPanel commentText;

        internal Galbenia.Windows.Controls.MemoEdit comment;

        internal Galbenia.Windows.Controls.VPanel labelVP;
        
        internal Galbenia.Windows.Controls.Button btnOk;
        
        /// <summary>
        /// closebtn is a CloseButton, a different type from btnOk, and InitializeAction attaches no
        /// handler to it.
        /// </summary>
        internal Galbenia.Windows.Controls.CloseButton closebtn;
        
        /// <summary>
        /// Marked as non-user code, so a debugger steps over this wiring by default.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        // 从 XML 中初始化布局。
        protected override void InitializeAction() {
            // All lookups finish before the handler block, which is required because the
            // subscriptions below dereference reviseFieldDrp, isUseLimitRbtn, isUseRbtn and btnOk.
            this.revisedField = this.GetControl<Galbenia.Windows.Controls.HPanel>("revisedField");
            this.reviseFieldDrp = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("reviseFieldDrp");
            this.detailVP = this.GetControl<Galbenia.Windows.Controls.VPanel>("detailVP");
            this.areaText = this.GetControl<Galbenia.Windows.Controls.HPanel>("areaText");
            this.areatypeid = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("areatypeid");
            this.etypeText = this.GetControl<Galbenia.Windows.Controls.HPanel>("etypeText");
            this.etypeName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etypeName");
            this.buypriceText = this.GetControl<Galbenia.Windows.Controls.HPanel>("buypriceText");
            this.buypriceDrp = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("buypriceDrp");
            this.salepriceText = this.GetControl<Galbenia.Windows.Controls.HPanel>("salepriceText");
            this.salepriceDrp = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("salepriceDrp");
            this.limitdateText = this.GetControl<Galbenia.Windows.Controls.HPanel>("limitdateText");
            this.isUseLimitRbtn = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("isUseLimitRbtn");
            this.limitdatenumText = this.GetControl<Galbenia.Windows.Controls.HPanel>("limitdatenumText");
            this.limitdatenum = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("limitdatenum");
            this.alertdateText = this.GetControl<Galbenia.Windows.Controls.HPanel>("alertdateText");
            this.alertdatenum = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("alertdatenum");
            this.billdateText = this.GetControl<Galbenia.Windows.Controls.HPanel>("billdateText");
            this.billdatenum = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("billdatenum");
            this.monthdayText = this.GetControl<Galbenia.Windows.Controls.HPanel>("monthdayText");
            this.isUseRbtn = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("isUseRbtn");
            this.monthdaynumText = this.GetControl<Galbenia.Windows.Controls.HPanel>("monthdaynumText");
            this.monthdaynum = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("monthdaynum");
            this.pricetrackText = this.GetControl<Galbenia.Windows.Controls.HPanel>("pricetrackText");
            this.priceTrackRbtn = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("priceTrackRbtn");
            this.discountText = this.GetControl<Galbenia.Windows.Controls.HPanel>("discountText");
            this.discountNum = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("discountNum");
            this.commentText = this.GetControl<Galbenia.Windows.Controls.HPanel>("commentText");
            this.comment = this.GetControl<Galbenia.Windows.Controls.MemoEdit>("comment");
            this.labelVP = this.GetControl<Galbenia.Windows.Controls.VPanel>("labelVP");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            this.closebtn = this.GetControl<Galbenia.Windows.Controls.CloseButton>("closebtn");
            // The form's Action must be a BatchReviseBtypeLineAction, or the cast throws
            // InvalidCastException and no handler is attached.
            BatchReviseBtypeLineAction action = ((BatchReviseBtypeLineAction)(this.Action));
            // Each += appends a subscription, so running InitializeAction a second time on the
            // same form would call every handler twice per event.
            this.reviseFieldDrp.Change += new System.EventHandler(action.doFieldChange);
            // Each radio list gets its own action method rather than a shared one, so the two can
            // react differently to a change.
            this.isUseLimitRbtn.Change += new System.EventHandler(action.doLimitdateChange);
            this.isUseRbtn.Change += new System.EventHandler(action.doMonthdayChange);
            this.btnOk.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
