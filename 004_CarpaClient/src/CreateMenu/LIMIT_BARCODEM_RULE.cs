/*
 * Builds a BarCodeAction via ObjectFactory and opens it through ExecuteMDI, passing no page
 * parameters and no parent form.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient.Stock;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_BARCODEM_RULE:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction act =ObjectFactory.Create<PageAction>(typeof(BarCodeAction));

            act.ExecuteMDI();
        }
    }
}
