/*
 * Menu entry that opens the Service/FixedAssetsInit.gaml page modally, passing a parameter hash
 * whose flag is 1 to that page.
 */
using CarpaClient.Account;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using Carpa.Collections;

namespace CarpaClient.CreateMenu 
{
    public class LIMIT_PRICE_UNINI : BaseMenu 
    {
        public override void ExecuteCreatPage() 
        {
            IHashObject param = new HashObject();
            param["flag"] = 1;
            Galbenia.Windows.Controls.PageManager.ShowModal("~/Service/FixedAssetsInit.gaml", param);
        }
    }
}
