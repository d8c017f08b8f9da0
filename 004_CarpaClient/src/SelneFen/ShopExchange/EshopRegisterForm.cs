/*
 * Binds a registration form to EshopRegisterAction: two password editors, a phone number editor,
 * an email editor and a close button are stored in fields, and the one local button's click goes
 * to doSave.
 */
using System;
using CarpaClient.ShopExchange;
using System.Windows;
using System.Windows.Browser;
using System.Resources;
using Galbenia.Windows.Controls;
namespace SelneFen.ShopExchange
{
    public class EshopRegisterForm : Form
    {
        internal PasswordEdit Pwd;
        
        internal PasswordEdit CheckPwd;
        
        internal NumberEdit Phone;
        
        internal TextEdit Email;
        
        internal CloseButton closebtn;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.Pwd = base.GetControl<PasswordEdit>("Pwd");
            this.CheckPwd = base.GetControl<PasswordEdit>("CheckPwd");
            this.Phone = base.GetControl<NumberEdit>("Phone");
            this.Email = base.GetControl<TextEdit>("Email");
            Galbenia.Windows.Controls.Button __button1;
            EshopRegisterAction __act;
            // __button1 is fetched before closebtn, but only __button1 gets a handler; closebtn
            // gets none in this method.
            __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.closebtn = base.GetControl<CloseButton>("closebtn");
            // A wrong Action type throws InvalidCastException here, so doSave is never attached.
            __act = ((EshopRegisterAction)(this.Action));
            __button1.Click += new System.EventHandler(__act.doSave);
        }
    }
}
