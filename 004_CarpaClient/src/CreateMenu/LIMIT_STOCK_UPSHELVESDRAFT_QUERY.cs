/*
 * Creates OnShelvesCaoGaoInputAction through ObjectFactory and runs it with ExecuteModal, without
 * page parameters or an owner form.
 */
using CarpaClient.Plug;
using CarpaClient.Stock;
using Galbenia.Windows.Controls;


namespace CarpaClient.CreateMenu
{
    public class LIMIT_STOCK_UPSHELVESDRAFT_QUERY:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction act = ObjectFactory.Create<PageAction>(typeof(OnShelvesCaoGaoInputAction));

            act.ExecuteModal();
        }
    }
}
