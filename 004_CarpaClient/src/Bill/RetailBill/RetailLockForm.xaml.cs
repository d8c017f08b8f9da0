/*
 * Looks up the lock form's label and its two input controls, then hooks them to a
 * RetailLockAction: the form's Closing event goes to DoClosing, and pressing Enter in the password
 * box calls DoOk.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Label = Galbenia.Windows.Controls.Label;
using Galbenia.Windows.Controls.Primitives;
using System.Net.NetworkInformation;

namespace CarpaClient.Bill.RetailBill
{
	public class RetailLockForm : Form
	{
		#region Control Reference Declaration
		internal Label LockTime;
		internal TextEdit UserName;
		internal PasswordEdit PassWord;
		#endregion
		
		protected override void InitializeAction()
		{
			RetailLockAction action = (RetailLockAction) Action;
			LockTime = GetControl<Label>( "LockTime" );
			UserName = GetControl<TextEdit>( "UserName" );
			PassWord = GetControl<PasswordEdit>( "PassWord" );
			
			this.Closing += action.DoClosing;
			// No button is wired here, so Enter in PassWord is the only submit path this method
			// sets up.
			PassWord.EnterPress += action.DoOk;
		}
	}
}
