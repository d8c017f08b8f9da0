using System;
using System.Xml.Serialization;
using System.Windows;

namespace CarpaClient.Other.EShop
{
    public partial class EshopRegisterForm : Galbenia.Windows.Controls.Form
    {
        
        internal Galbenia.Windows.Controls.PasswordEdit Pwd;
        
        internal Galbenia.Windows.Controls.NumberEdit Phone;
        
        internal Galbenia.Windows.Controls.TextEdit Email;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.Pwd = base.GetControl<Galbenia.Windows.Controls.PasswordEdit>("Pwd");
            this.Phone = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Phone");
            this.Email = base.GetControl<Galbenia.Windows.Controls.TextEdit>("Email");
            GraspControls.GraspButton __graspButton1 = base.GetControl<GraspControls.GraspButton>("__graspButton1");
            EshopRegisterAction action = ((EshopRegisterAction)(this.Action));
            this.Pwd.Validate += new System.EventHandler<Galbenia.Windows.Controls.ValidateEventArgs>(action.DoPassWordValidate);
            __graspButton1.Click += new System.EventHandler(action.doSave);
        }
    }
}
