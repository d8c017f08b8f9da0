/*
 * Creates a BarCodeRelevanceAction through ObjectFactory and shows it with ExecuteMDI instead of
 * modally, with no page parameters.
 */
using CarpaClient.Plug;
using CarpaClient.Stock;
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_BARCODEM_BILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction act = ObjectFactory.Create<PageAction>(typeof(BarCodeRelevanceAction));

            act.ExecuteMDI();
        }
    }
}
