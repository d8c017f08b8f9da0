/*
 * Menu entry whose ExecuteCreatPage builds the page action registered for Te_MonthBalanceAction
 * through ObjectFactory and opens it through ExecuteModal, without setting any page parameters.
 */
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using CarpaClient.Teller;
using CarpaClient.AC;


namespace CarpaClient.CreateMenu
{
    public class LIMIT_TELLER_FINALRECONCILIATION : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            var view = ObjectFactory.Create<PageAction>(typeof(Te_MonthBalanceAction));

            view.ExecuteModal();
        }
    }
}
