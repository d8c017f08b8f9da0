/*
 * Creates an OrderSelectAction through ObjFty and runs it with ExecuteModal, without setting any
 * page parameters beforehand.
 */
using CarpaClient.Plug;

using Galbenia.Windows.Controls;

using CarpaClient.Belvovel;



namespace CarpaClient.CreateMenu

{
    class LIMIT_BELVOVEL_BUY :BaseMenu 

    {

        public override void ExecuteCreatPage()

        {

            PageAction action = ObjFty.New<OrderSelectAction>();

                    action.ExecuteModal();


        }

    }

}
