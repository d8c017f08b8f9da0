/*
 * Binds the member birthday reminder form to a MemberBirthdayRemindAction. The filter button
 * routes to dook and the send-message button to doSendMessage. vipbrithgrid is internal so other
 * types in the assembly can reach it.
 */
namespace CarpaClient.PersonalHomePage
{
	using System.Windows;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	using Carpa;
	using CarpaClient.Utils;
	
	public class MemberBirthdayRemindForm : Form
	{
        internal XWGrid vipbrithgrid;
        Button buttonfilter;
        Button btnSendMessage;
        protected override void InitializeAction()
        {
            vipbrithgrid = GetControl<XWGrid>("vipbrithgrid");
            buttonfilter = GetControl<Button>("buttonfilter");
            btnSendMessage = GetControl<Button>("btnSendMessage");
            MemberBirthdayRemindAction actionInstance = (MemberBirthdayRemindAction)Action;
			buttonfilter.Click += actionInstance.dook;
			btnSendMessage.Click += actionInstance.doSendMessage;
        }
	}
}
