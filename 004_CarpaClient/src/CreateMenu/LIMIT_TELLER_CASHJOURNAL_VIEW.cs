/*
 * Menu entry that opens TEJournalDetailInputAction modally with iscash set to 1.
 */
using System.Windows;
using Carpa.Silverlight.Action;
using CarpaClient.Plug;
using CarpaClient.Utils;
using Galbenia.Windows.Controls;
using CarpaClient.Teller;
using CarpaClient;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_TELLER_CASHJOURNAL_VIEW : BaseMenu
    {

		public override void ExecuteCreatPage()
		{
			PageAction _act =CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Teller.TEJournalDetailInputAction));
                // This is the same action that LIMIT_TELLER_BANKJOURNAL_VIEW uses with iscash 0,
                // and the value is set before ExecuteModal.
                _act.PageParams["iscash"] = 1;
			_act.ExecuteModal();
		}
    }
}
