/*
 * Menu entry whose ExecuteCreatPage opens the Base/Ac_CurrencyManner.gaml page through
 * PageManager.ShowPage as an ordinary, non-modal page.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Base;
using CarpaClient.Plug;
using CarpaClient.Utils;
using Carpa.Collections;


namespace CarpaClient.CreateMenu
{
    public class Ac_CurrencyManner : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageManager.ShowPage("~/Base/Ac_CurrencyManner.gaml");
        }
    }
}
