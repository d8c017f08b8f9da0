/*
 * Binds a merchant-management form to its BackgroundManageAction. InitializeAction looks up seven
 * controls by string id and stores each in an internal field, then attaches three button Click
 * events to the action. From then on, clicks on btnRegister, btnBind and btnUpdatePwd run
 * OnRegister, OnBind and OnUpdatePwd on the action. The fields are internal, so other types in the
 * same assembly can reach the label and panels directly.
 */
namespace CarpaClient.Belvovel {
    
    
    /// <summary>
    /// BackgroundManageForm
    /// </summary>
    public class BackgroundManageForm : global::Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// Control MerchantName
        /// </summary>
        internal global::Galbenia.Windows.Controls.TextLabel MerchantName;
        
        /// <summary>
        /// Control ContainerNoBindMsg
        /// </summary>
        internal global::Galbenia.Windows.Controls.VPanel ContainerNoBindMsg;
        
        /// <summary>
        /// Control ContainerNoBindBtn
        /// </summary>
        internal global::Galbenia.Windows.Controls.HPanel ContainerNoBindBtn;
        
        /// <summary>
        /// Control btnRegister
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button btnRegister;
        
        /// <summary>
        /// Control btnBind
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button btnBind;
        
        /// <summary>
        /// Control ContainerBindBtn
        /// </summary>
        internal global::Galbenia.Windows.Controls.HPanel ContainerBindBtn;
        
        /// <summary>
        /// Control btnUpdatePwd
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button btnUpdatePwd;
        
        /// <summary>
        /// This attribute marks InitializeAction as non-user code, so a debugger running with Just
        /// My Code steps over it instead of into it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            //------------------------------------------------------------------
            //获取动作。动作名称取自页面中的动作编号。
            //------------------------------------------------------------------
            this.MerchantName = this.GetControl<global::Galbenia.Windows.Controls.TextLabel>("MerchantName");
            // The id string is the lookup key and is independent of the field name. Renaming a
            // field leaves the lookup unchanged, but changing the id string changes which control
            // is found.
            this.ContainerNoBindMsg = this.GetControl<global::Galbenia.Windows.Controls.VPanel>("ContainerNoBindMsg");
            this.ContainerNoBindBtn = this.GetControl<global::Galbenia.Windows.Controls.HPanel>("ContainerNoBindBtn");
            this.btnRegister = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnRegister");
            this.btnBind = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnBind");
            this.ContainerBindBtn = this.GetControl<global::Galbenia.Windows.Controls.HPanel>("ContainerBindBtn");
            this.btnUpdatePwd = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnUpdatePwd");

            //------------------------------------------------------------------
            //关联动作与控件
            //------------------------------------------------------------------
			BackgroundManageAction action = (BackgroundManageAction) this.Action;
            // The wiring comes after all the lookups because it reads this.btnRegister; wiring
            // first would dereference a null field. Each run of InitializeAction adds another
            // subscription, so running it twice would make each click call the handler twice.
            this.btnRegister.Click += action.OnRegister;
            this.btnBind.Click += action.OnBind;
            this.btnUpdatePwd.Click += action.OnUpdatePwd;
        }
    }
}
