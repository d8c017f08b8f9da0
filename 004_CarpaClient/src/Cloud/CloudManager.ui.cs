/*
 * Binds this form's controls to typed fields and connects their events to handlers on a
 * CloudManagerAction. InitializeAction first resolves each control by its string key through
 * GetControl. It then casts the form's Action to CloudManagerAction and subscribes fourteen
 * handlers: one form event, two grid selection events, one Enter-press event, eight button clicks
 * and two menu-item clicks. The form code shown only routes events, so each key here must match
 * the name GetControl is asked to find.
 */
namespace CarpaClient.Cloud {
    using System;
    using System.Windows;
    using System.Diagnostics;
    using System.Windows.Controls;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    
    public partial class CloudManagerForm : Form {
        
        internal VPanel left;
        
        internal GraspControls.GraspGrid Grid1;
        
        internal GraspControls.GraspTextEdit DogNo;
        
        internal GraspControls.GraspTextEdit RegNo;
        
        internal GraspControls.GraspTextEdit CardNo;
        
        internal GraspControls.GraspTextEdit CompanyName;
        
        internal VPanel Right;
        
        internal GraspControls.GraspGrid Grid2;
        
        internal GraspControls.GraspButton DeletePath;
        
        internal GraspControls.GraspButton btnSave;
        
        internal GraspControls.GraspButton LoginType;
        
        internal GraspControls.GraspButton ModifyPass;
        
        internal GraspControls.GraspButton Active;
        
        /// <summary>
        /// BillAssistant and pmDropDown are only looked up. The two menu items wired below are
        /// fetched by their own keys, not through either field.
        /// </summary>
        internal XWMenuButton BillAssistant;
        
        internal PopupMenu pmDropDown;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.left = this.GetControl<VPanel>("left");
            this.Grid1 = this.GetControl<GraspControls.GraspGrid>("Grid1");
            this.DogNo = this.GetControl<GraspControls.GraspTextEdit>("DogNo");
            this.RegNo = this.GetControl<GraspControls.GraspTextEdit>("RegNo");
            this.CardNo = this.GetControl<GraspControls.GraspTextEdit>("CardNo");
            this.CompanyName = this.GetControl<GraspControls.GraspTextEdit>("CompanyName");
            this.Right = this.GetControl<VPanel>("Right");
            this.Grid2 = this.GetControl<GraspControls.GraspGrid>("Grid2");
            // The unnamed buttons and menu items are held only in locals, so once this method
            // returns, their Click subscriptions are the only link this code keeps to them.
            GraspControls.GraspButton _graspButton1 = this.GetControl<GraspControls.GraspButton>("__graspButton1");
            this.DeletePath = this.GetControl<GraspControls.GraspButton>("DeletePath");
            this.btnSave = this.GetControl<GraspControls.GraspButton>("btnSave");
            this.LoginType = this.GetControl<GraspControls.GraspButton>("LoginType");
            this.ModifyPass = this.GetControl<GraspControls.GraspButton>("ModifyPass");
            GraspControls.GraspButton _graspButton2 = this.GetControl<GraspControls.GraspButton>("__graspButton2");
            GraspControls.GraspButton _graspButton3 = this.GetControl<GraspControls.GraspButton>("__graspButton3");
            this.Active = this.GetControl<GraspControls.GraspButton>("Active");
            this.BillAssistant = this.GetControl<XWMenuButton>("BillAssistant");
            this.pmDropDown = this.GetControl<PopupMenu>("pmDropDown");
            Galbenia.Windows.Controls.MenuItem _menuItem1 = this.GetControl<Galbenia.Windows.Controls.MenuItem>("__menuItem1");
            Galbenia.Windows.Controls.MenuItem _menuItem2 = this.GetControl<Galbenia.Windows.Controls.MenuItem>("__menuItem2");
            // The explicit cast throws InvalidCastException unless the form's Action is a
            // CloudManagerAction. The local named Action hides the inherited member name for the
            // rest of the method.
            CarpaClient.Cloud.CloudManagerAction Action = ((CarpaClient.Cloud.CloudManagerAction)(this.Action));
            // Every subscription uses +=, so running InitializeAction twice on one form would make
            // each handler run twice per event.
            this.Loaded += new System.EventHandler(Action.DoLoaded);
            // Grid1 and Grid2 send selection changes to different handlers, DoRowChanged and
            // DoSelectionChanged, so the two grids react independently.
            this.Grid1.SelectionChanged += new System.EventHandler(Action.DoRowChanged);
            // EnterPress uses the generic EventHandler<EnterPressEventArgs>, so DoEnterPress must
            // accept that argument type.
            this.CompanyName.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(Action.DoEnterPress);
            this.Grid2.SelectionChanged += new System.EventHandler(Action.DoSelectionChanged);
            _graspButton1.Click += new System.EventHandler(Action.DoPubWeb);
            this.DeletePath.Click += new System.EventHandler(Action.DoDelete);
            this.btnSave.Click += new System.EventHandler(Action.DoSave);
            this.LoginType.Click += new System.EventHandler(Action.DoSetLoginType);
            this.ModifyPass.Click += new System.EventHandler(Action.DoModifyPass);
            _graspButton2.Click += new System.EventHandler(Action.DoCreate);
            _graspButton3.Click += new System.EventHandler(Action.DoDeleteAccount);
            this.Active.Click += new System.EventHandler(Action.DoActiveAccount);
            _menuItem1.Click += new System.EventHandler(Action.DoUpdate);
            _menuItem2.Click += new System.EventHandler(Action.DoHy);
        }
        
        public CloudManagerForm() {
        }
    }
}
