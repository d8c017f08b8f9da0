/*
 * Looks up the form's named controls into fields and sends their events to a KWtypeEditAction,
 * which holds all the behaviour. InitializeAction first fetches every control by its string name,
 * then casts the attached Action and subscribes its handlers. The lookups must stay ahead of the
 * subscriptions. Several inputs share a handler: the Confirm button and the first hotkey both run
 * DoConfirmClick, and the ByYourself button and the third hotkey both run DoCustomClick. The
 * Cancel button is fetched but gets no handler here.
 */
using System;

namespace CarpaClient.Base {
    
    
    public class KWtypeEditForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.Label PageTitle;
        
        internal GraspControls.GraspTextEdit Fullname;
        
        internal GraspControls.GraspTextEdit UserCode;
        
        internal GraspControls.GraspTextEdit Name;
        
        internal GraspControls.GraspTextEdit NamePY;
        
        internal Galbenia.Windows.Controls.CheckBox IncreaseNumber;
        
        internal Galbenia.Windows.Controls.VPanel CustomFields;
        
        internal GraspControls.GraspMemoEdit Comment;
        
        internal GraspControls.GraspButton ByYourself;
        
        internal GraspControls.GraspButton Confirm;
        
        internal Galbenia.Windows.Controls.CancelButton Cancel;
        
        /// <summary>
        /// The attribute tells debuggers to step over this method. Each string passed to GetControl
        /// has to match the name the control carries, so renaming a control means changing its
        /// string here as well.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.PageTitle = this.GetControl<Galbenia.Windows.Controls.Label>("PageTitle");
            this.Fullname = this.GetControl<GraspControls.GraspTextEdit>("Fullname");
            this.UserCode = this.GetControl<GraspControls.GraspTextEdit>("UserCode");
            this.Name = this.GetControl<GraspControls.GraspTextEdit>("Name");
            this.NamePY = this.GetControl<GraspControls.GraspTextEdit>("NamePY");
            this.IncreaseNumber = this.GetControl<Galbenia.Windows.Controls.CheckBox>("IncreaseNumber");
            this.CustomFields = this.GetControl<Galbenia.Windows.Controls.VPanel>("CustomFields");
            this.Comment = this.GetControl<GraspControls.GraspMemoEdit>("Comment");
            this.ByYourself = this.GetControl<GraspControls.GraspButton>("ByYourself");
            this.Confirm = this.GetControl<GraspControls.GraspButton>("Confirm");
            this.Cancel = this.GetControl<Galbenia.Windows.Controls.CancelButton>("Cancel");
            // The three hotkeys stay in locals, not fields. Once this method returns, the form
            // itself holds no reference to them, and a handler can reach one only through the
            // sender argument.
            Galbenia.Windows.Controls.Hotkey __hotkey1 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            Galbenia.Windows.Controls.Hotkey __hotkey2 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
            Galbenia.Windows.Controls.Hotkey __hotkey3 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey3");
            // The explicit cast throws InvalidCastException if Action is any other type, so this
            // form works only with a KWtypeEditAction.
            CarpaClient.Base.KWtypeEditAction attachedAction = ((CarpaClient.Base.KWtypeEditAction)(this.Action));
            this.Loaded += new System.EventHandler(attachedAction.DoFormLoaded);
            // Both Change and LostFocus go to DoFullnameChange. It runs on each edit and again
            // when the box loses focus, so calling it twice in a row has to be harmless.
            this.Fullname.Change += new System.EventHandler(attachedAction.DoFullnameChange);
            this.Fullname.LostFocus += new System.EventHandler(attachedAction.DoFullnameChange);
            this.ByYourself.Click += new System.EventHandler(attachedAction.DoCustomClick);
            this.Confirm.Click += new System.EventHandler(attachedAction.DoConfirmClick);
            __hotkey1.Execute += new System.EventHandler(attachedAction.DoConfirmClick);
            __hotkey2.Execute += new System.EventHandler(attachedAction.DoAltC);
            __hotkey3.Execute += new System.EventHandler(attachedAction.DoCustomClick);
        }
    }
}
