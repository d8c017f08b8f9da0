/*
 * Menu entry that creates the ApliyPayConfigAction page through ObjectFactory and opens it with
 * ExecuteModal, unlike the bill query entries that use ExecuteMDI.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient.Vch;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Service;
using SelneFen.Service;
namespace CarpaClient.CreateMenu
{
    public class LIMIT_APLIPAY_CONFIG:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction carpaQuery = ObjectFactory.Create<PageAction>(typeof(ApliyPayConfigAction));
            carpaQuery.ExecuteModal();         
        }

    }
}
