/*
 * Creates StockDistributingQueryAction through ObjectFactory and runs it with ExecuteModal,
 * without parameters or an owner form.
 */
using CarpaClient.Plug;
using CarpaClient.Stock;
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_SERIALSTOCK_SEARCH:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction act = ObjectFactory.Create<PageAction>(typeof(StockDistributingQueryAction));

            act.ExecuteModal();
        }
    }
}
