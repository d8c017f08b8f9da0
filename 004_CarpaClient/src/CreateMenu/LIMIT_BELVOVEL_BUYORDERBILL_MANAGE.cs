/*
 * Creates a BelvovelSaleBackApplyInputAction through ObjFty, stores billtype in its PageParams and
 * then runs it with ExecuteModal.
 */
using CarpaClient.Belvovel;

using CarpaClient.Plug;

using Galbenia.Windows.Controls;



namespace CarpaClient.CreateMenu

{
    class LIMIT_BELVOVEL_BUYORDERBILL_MANAGE : BaseMenu

    {

        public override void ExecuteCreatPage()

        {


            PageAction action = ObjFty.New<BelvovelSaleBackApplyInputAction>();

            // The value buy is what separates this entry from the buybackapply and salebackapply
            // entries, which open the same action.
            action.PageParams["billtype"] = "buy";
            
            action.ExecuteModal();
        }

    }

}
