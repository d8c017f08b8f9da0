/*
 * Creates CargoDistributeinputAction through ObjectFactory and runs it with ExecuteModal, without
 * page parameters or an owning form.
 */
using CarpaClient.Plug;
using CarpaClient.Stock;
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_DEPOSITORY_DISTRIBUTING_SEARCH:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction act = ObjectFactory.Create<PageAction>(typeof(CargoDistributeinputAction));

            act.ExecuteModal();
        }
    }
}
