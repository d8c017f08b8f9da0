using System;
using System.Xml.Serialization;
using System.Windows.Controls;

namespace CarpaClient.Finance
{
    public partial class AcFtypeEditForm : Galbenia.Windows.Controls.Form
    {
        
        internal GraspControls.GraspTextEdit FullName;
        
        internal GraspControls.GraspTextEdit UserCode;
        
        internal GraspControls.GraspTextEdit PinyinCode;
        
        internal GraspControls.GraspTextEdit Name;
        
        internal GraspControls.GraspDropDownEdit FDC;
        
        internal Galbenia.Windows.Controls.CheckBox CbBtype;
        
        internal Galbenia.Windows.Controls.CheckBox CbCash;
        
        internal Galbenia.Windows.Controls.CheckBox CbEtype;
        
        internal Galbenia.Windows.Controls.CheckBox CbBank;
        
        internal Galbenia.Windows.Controls.CheckBox CbDtype;
        
        internal Galbenia.Windows.Controls.CheckBox CbCashFlow;
        
        internal Galbenia.Windows.Controls.MemoEdit Comment;
        
        internal GraspControls.GraspButton Confirm;
        
        internal Galbenia.Windows.Controls.CancelButton Cancel;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.FullName = base.GetControl<GraspControls.GraspTextEdit>("FullName");
            this.UserCode = base.GetControl<GraspControls.GraspTextEdit>("UserCode");
            this.PinyinCode = base.GetControl<GraspControls.GraspTextEdit>("PinyinCode");
            this.Name = base.GetControl<GraspControls.GraspTextEdit>("Name");
            this.FDC = base.GetControl<GraspControls.GraspDropDownEdit>("FDC");
            this.CbBtype = base.GetControl<Galbenia.Windows.Controls.CheckBox>("CbBtype");
            this.CbCash = base.GetControl<Galbenia.Windows.Controls.CheckBox>("CbCash");
            this.CbEtype = base.GetControl<Galbenia.Windows.Controls.CheckBox>("CbEtype");
            this.CbBank = base.GetControl<Galbenia.Windows.Controls.CheckBox>("CbBank");
            this.CbDtype = base.GetControl<Galbenia.Windows.Controls.CheckBox>("CbDtype");
            this.CbCashFlow = base.GetControl<Galbenia.Windows.Controls.CheckBox>("CbCashFlow");
            this.Comment = base.GetControl<Galbenia.Windows.Controls.MemoEdit>("Comment");
            this.Confirm = base.GetControl<GraspControls.GraspButton>("Confirm");
            this.Cancel = base.GetControl<Galbenia.Windows.Controls.CancelButton>("Cancel");
            Galbenia.Windows.Controls.Hotkey __hotkey1 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            Galbenia.Windows.Controls.Hotkey __hotkey2 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
            AcFtypeEditAction action = ((AcFtypeEditAction)(this.Action));
            this.Loaded += new System.EventHandler(action.DoFormLoaded);
            this.FullName.Change += new System.EventHandler(action.DoFullnameChanged);
            this.FullName.LostFocus += new System.EventHandler(action.DoFullnameChanged);
            this.UserCode.Change += new System.EventHandler(action.DoUsercodeChanged);
            this.UserCode.KeyDown += new System.EventHandler<System.Windows.Input.KeyEventArgs>(action.DoKeyDown);
            this.Confirm.Click += new System.EventHandler(action.DoConfirmClick);
            __hotkey1.Execute += new System.EventHandler(action.DoConfirmClick);
            __hotkey2.Execute += new System.EventHandler(action.DoAltC);
        }
    }
}
