/*
 * Binds a grid and a message editor and attaches a single button that sends an invite through the
 * action object.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.NewOA
{
    // 表单类：BBS_PersonalInvite
	public class BBS_PersonalInviteForm : Form
	{
        internal global::Galbenia.Windows.Controls.XWGrid grid;

        /// <summary>
        /// The grid and the message editor get no handlers; they are held in fields so their
        /// contents stay reachable after setup.
        /// </summary>
        internal global::Galbenia.Windows.Controls.MemoEdit message;

        protected override void InitializeAction()
        {
			this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
			this.message = this.GetControl<global::Galbenia.Windows.Controls.MemoEdit>("message");
			global::Galbenia.Windows.Controls.Button btn__button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            BBS_PersonalInviteAction action = (BBS_PersonalInviteAction)this.Action;
            btn__button1.Click += action.doSendInvite;
        }
	}
}
