/*
 * Menu entry that creates a Te_FinishInitAction through ObjectFactory and opens it modally, with
 * no page parameters set.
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
    public class LIMIT_TELLER_SYSINI : BaseMenu
    {

		public override void ExecuteCreatPage()
		{
			PageAction _act =CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Teller.Te_FinishInitAction));
			_act.ExecuteModal();
                
		}
    }
}
