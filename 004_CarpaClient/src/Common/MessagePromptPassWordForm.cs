/*
 * Looks up the password prompt's named controls and sends both the password box's Enter key and
 * the OK button's click to handlers on the form's action.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common {
	public class MessagePromptPassWordForm : Galbenia.Windows.Controls.Form{
		internal PasswordEdit PassWordEdit;
		internal TextEdit Comment;
		internal Galbenia.Windows.Controls.Button btnOk;
		 
		protected override void  InitializeAction()
		{ 
		 PassWordEdit = GetControl<PasswordEdit>("PassWordEdit");
		 Comment = GetControl<TextEdit>("Comment");
		 btnOk = GetControl<Galbenia.Windows.Controls.Button>("btnOk");
		 // The direct cast throws InvalidCastException unless the form's Action is a
		 // MessagePromptPassWordAction, so this form can only run with that action.
		 MessagePromptPassWordAction action = (MessagePromptPassWordAction)Action;
		 PassWordEdit.EnterPress += new EventHandler<EnterPressEventArgs>(action.doPassWordEditEntrerPress);
		 btnOk.Click += new EventHandler(action.doOk);
		}

		public MessagePromptPassWordForm()
		{
		}
		}
}
