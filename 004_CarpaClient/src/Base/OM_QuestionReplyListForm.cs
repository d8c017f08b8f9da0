/*
 * Looks up a type path label, a grid and a reply button, and sends the reply button's Click to the
 * action handler btnReply. The label and the grid are only stored in fields.
 */
namespace CarpaClient.Base
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	
	
	public class OM_QuestionReplyListForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.Label typePath;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.Button btnReply;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		protected override void InitializeAction()
		{
            this.typePath = base.GetControl<Galbenia.Windows.Controls.Label>("typePath");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnReply = base.GetControl<Galbenia.Windows.Controls.Button>("btnReply");
            var action = (OM_QuestionReplyListAction)this.Action;
			// The handler has the same name as the button field, but it is a method on
			// OM_QuestionReplyListAction.
			this.btnReply.Click += new EventHandler(action.btnReply);
		}
	}
}
