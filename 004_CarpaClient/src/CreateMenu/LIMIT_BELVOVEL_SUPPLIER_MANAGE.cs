/*
 * Creates a BtypeRelationInputAction through ObjFty and runs it with ExecuteModal. No page
 * parameters are set between the two calls.
 */
using CarpaClient.Plug;

using Galbenia.Windows.Controls;

using CarpaClient.Belvovel;



namespace CarpaClient.CreateMenu

{
    class LIMIT_BELVOVEL_SUPPLIER_MANAGE :BaseMenu 

    {

        public override void ExecuteCreatPage()

        {

            PageAction action = ObjFty.New<BtypeRelationInputAction>();

          
            action.ExecuteModal();



        }

    }

}
