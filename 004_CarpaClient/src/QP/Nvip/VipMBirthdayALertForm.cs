/*
 * Binds the VIP birthday alert form to a VipMBirthdayALertAction. The search and send-message
 * buttons are wired to doSearch and doSendMessage. The grid is internal, and btnPrint is looked up
 * without a handler.
 */
namespace CarpaClient.QP.Nvip
{
	using System.Windows;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	using Carpa;
	using CarpaClient.Utils;
	
	public class VipMBirthdayALertForm : Form
	{
        internal XWGrid grid;
        XWPrintButton btnPrint;
        Button btnSearch;
        Button btnSendMessage;
        protected override void InitializeAction()
        {
            grid = GetControl<XWGrid>("grid");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            btnSearch = GetControl<Button>("btnSearch");
            btnSendMessage = GetControl<Button>("btnSendMessage");
            VipMBirthdayALertAction actionInstance = (VipMBirthdayALertAction)Action;
			btnSearch.Click += actionInstance.doSearch;
			btnSendMessage.Click += actionInstance.doSendMessage;
        }
	}
}
