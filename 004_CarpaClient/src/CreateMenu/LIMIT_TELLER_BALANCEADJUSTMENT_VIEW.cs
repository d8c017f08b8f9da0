/*
 * Menu entry that creates a BalanceRegulateConditionAction through ObjectFactory and opens it
 * modally.
 */
using System.Windows;
using Carpa.Silverlight.Action;
using CarpaClient.Plug;
using CarpaClient.Utils;
using Galbenia.Windows.Controls;
using CarpaClient;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_TELLER_BALANCEADJUSTMENT_VIEW : BaseMenu
    {

		public override void ExecuteCreatPage()
		{
			PageAction _act =CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Teller.BalanceRegulateConditionAction));
                // isinit is set to 0 before ExecuteModal, so the value is in place when the page
                // opens.
                _act.PageParams["isinit"] = 0;
			_act.ExecuteModal();
		}
    }
}
