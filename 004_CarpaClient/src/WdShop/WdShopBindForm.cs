/*
 * Fetches an account text box and a password editor by name and sends the clicks of two unnamed
 * buttons to login and relogin on a WdShopBindAction. The two editors get no events here.
 */
using System;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using System.Windows;

namespace CarpaClient.WdShop
{
    public class WdShopBindForm:Form
    {
        internal Galbenia.Windows.Controls.TextEdit wdacconunt;
        internal Galbenia.Windows.Controls.PasswordEdit pass;
        
        protected override void InitializeAction()
        {
            this.wdacconunt = base.GetControl<Galbenia.Windows.Controls.TextEdit>("wdacconunt");
            this.pass = base.GetControl<Galbenia.Windows.Controls.PasswordEdit>("pass");
            Galbenia.Windows.Controls.Button o_button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button o_button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            WdShopBindAction action = ((WdShopBindAction)(base.Action));
            // The first button's key maps to login and the second's to relogin, so swapping the
            // keys would swap which button does which.
            o_button1.Click += new System.EventHandler(action.login);
            o_button2.Click += new System.EventHandler(action.relogin);
        }
    }
}
