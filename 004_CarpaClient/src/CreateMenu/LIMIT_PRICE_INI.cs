/*
 * Menu entry that builds a FixedAssetsInitAction through ObjectFactory and shows it with
 * ExecuteModal, rather than opening a gaml path directly as the LIMIT_PRICE_UNINI entry does.
 */
using CarpaClient.Account;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using CarpaClient.Service;
using Carpa.Collections;

namespace CarpaClient.CreateMenu 
{

    public class LIMIT_PRICE_INI : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction pa = ObjectFactory.Create<PageAction>(typeof(FixedAssetsInitAction));
            IHashObject param = new HashObject();
            param["flag"] = 0;
            pa.ExecuteModal();
        }
    }
   
}
