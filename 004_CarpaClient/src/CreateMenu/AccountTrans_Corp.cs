/*
 * Menu entry that creates a Te_AccountInTransitAction through ObjectFactory, sets two page
 * parameters, and opens it modally.
 */
using System.Windows;
using Carpa.Silverlight.Action;
using CarpaClient.Plug;
using CarpaClient.Utils;
using Galbenia.Windows.Controls;
using CarpaClient;

namespace CarpaClient.CreateMenu
{
    public class AccountTrans_Corp : BaseMenu
    {

		public override void ExecuteCreatPage()
		{
			PageAction _act =CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Teller.Te_AccountInTransitAction));
            // Both PageParams entries are set before ExecuteModal, so the action has them when its
            // page opens.
            _act.PageParams["type"] = 1;
            _act.PageParams["stypeid"] = "00001";
			_act.ExecuteModal();
		}
    }
}
