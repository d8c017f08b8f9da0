/*
 * Menu entry that, when asked to create its page, makes a PTypeSaleDistributingInputAction through
 * ObjectFactory, stores nflag = "BT" in its PageParams and then opens it as a modal page.
 */
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

using CarpaServer;

using CarpaClient.Plug;
using CarpaClient.Common;
using CarpaClient.Stat;

using SelneFen.Stat;
namespace CarpaClient.CreateMenu
{
    public class LIMIT_BRAND_SALE_DISTRIBUTING_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PTypeSaleDistributingInputAction));
            action.PageParams["nflag"] = "BT";
            action.ExecuteModal();
        }
    }
}
