/*
 * Menu entry that opens the delivery tree-list input dialog modally, owned by the menu's form,
 * before any report appears.
 */
using CarpaClient.Plug;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
namespace CarpaClient.CreateMenu
{
    public class LIMIT_ERP_POS_TRANS_PTYPE_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(Pos.DeliveryTreeListInputAction));
            action.ExecuteModal(_Form);
        }
    }
}
