/*
 * Binds a merchant-name editor and a password editor to fields. It then sends the Click of the one
 * unnamed button to DoOk on the form's Action, which must be a Belvovel_ModifyPwdAction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
namespace  CarpaClient.Belvovel{public  class Belvovel_ModifyPwdForm : Form{
	internal Galbenia.Windows.Controls.TextEdit merchantname; 
	internal Galbenia.Windows.Controls.PasswordEdit pwd; 
	protected override void InitializeAction() 
	{
	    this.merchantname = base.GetControl<Galbenia.Windows.Controls.TextEdit>("merchantname");
	    this.pwd = base.GetControl<Galbenia.Windows.Controls.PasswordEdit>("pwd");
	    // Kept in a local, so the button cannot be reached through the form afterwards; only its
	    // Click subscription outlives this method.
	    Galbenia.Windows.Controls.Button _button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
	    Belvovel_ModifyPwdAction action = (Belvovel_ModifyPwdAction)this.Action;
	    _button1.Click += new EventHandler(action.DoOk);
	}
}
}
