/*
 * Menu entry that creates a TeBankStatementCheckRelevanceAction through ObjectFactory and shows
 * its page.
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
    public class LIMIT_TELLER_BANKDEPOSITRECONCILIATION : BaseMenu
    {

		public override void ExecuteCreatPage()
		{
			PageAction _act =CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Teller.TeBankStatementCheckRelevanceAction));
			// The other menu entries here call ExecuteModal, but this one opens its page with
			// ExecuteMDI.
			_act.ExecuteMDI();
		}
    }
}
