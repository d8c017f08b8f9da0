/*
 * Creates a J_OrderVchConditionInputAction through ObjFty, stores yapisale in its PageParams and
 * runs it with ExecuteModal.
 */
using CarpaClient.Plug;

using Galbenia.Windows.Controls;

using CarpaClient.Vch;
using SelneFen.Vch;



namespace CarpaClient.CreateMenu

{
    class LIMIT_BELVOVEL_SALEORDERBILL_MANAGE :BaseMenu 

    {

        public override void ExecuteCreatPage()

        {

             PageAction action = ObjFty.New<J_OrderVchConditionInputAction>();

            // The key here is type, not billtype, which is the key the Belvovel apply entries
            // write into PageParams.
            action.PageParams["type"] = "yapisale";

            action.ExecuteModal();



        }

    }

}
