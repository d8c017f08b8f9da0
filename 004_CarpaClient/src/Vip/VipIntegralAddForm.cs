/*
 * Builds a VIP integral entry form. A hidden field, card-number and holder-name text boxes, four
 * number editors and an OK button are looked up by name into fields. The only handler attached is
 * on btnOk's Click, which calls doConfirm on VipIntegralAddAction. No Change handler is attached
 * to the number editors here, so editing them triggers nothing in this form.
 */
#pragma warning disable 1591

namespace CarpaClient.Vip {
    
    
    /// <summary>
    /// VipIntegralAddForm
    /// </summary>
    public class VipIntegralAddForm : global::Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// A HiddenField with no event wired, stored alongside the visible editors.
        /// </summary>
        internal global::Galbenia.Windows.Controls.HiddenField hideteVipinfo;
        
        internal global::Galbenia.Windows.Controls.TextEdit edtCardNo;
        
        internal global::Galbenia.Windows.Controls.TextEdit edtHolderName;
        
        /// <summary>
        /// These are four NumberEdit fields, unlike the two TextEdits above. Each is only stored
        /// here, with no handler of its own.
        /// </summary>
        internal global::Galbenia.Windows.Controls.NumberEdit edtConsume;
        
        internal global::Galbenia.Windows.Controls.NumberEdit edtIntegralConsume;
        
        internal global::Galbenia.Windows.Controls.NumberEdit edtIntegral;
        
        internal global::Galbenia.Windows.Controls.NumberEdit edtNewIntegral;
        
        internal global::Galbenia.Windows.Controls.Button btnOk;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.hideteVipinfo = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("hideteVipinfo");
            this.edtCardNo = this.GetControl<global::Galbenia.Windows.Controls.TextEdit>("edtCardNo");
            this.edtHolderName = this.GetControl<global::Galbenia.Windows.Controls.TextEdit>("edtHolderName");
            this.edtConsume = this.GetControl<global::Galbenia.Windows.Controls.NumberEdit>("edtConsume");
            this.edtIntegralConsume = this.GetControl<global::Galbenia.Windows.Controls.NumberEdit>("edtIntegralConsume");
            this.edtIntegral = this.GetControl<global::Galbenia.Windows.Controls.NumberEdit>("edtIntegral");
            this.edtNewIntegral = this.GetControl<global::Galbenia.Windows.Controls.NumberEdit>("edtNewIntegral");
            // btnOk is kept in a field, unlike the local search buttons on other forms, so other
            // types in the assembly can reach it.
            this.btnOk = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnOk");
            // A direct cast: an Action of another type throws InvalidCastException before btnOk is
            // wired.
            VipIntegralAddAction __action = ((VipIntegralAddAction)(this.Action));
            this.btnOk.Click += __action.doConfirm;
        }
    }
}

#pragma warning restore 1591
