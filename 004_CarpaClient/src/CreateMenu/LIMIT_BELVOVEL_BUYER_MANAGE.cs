/*
 * Creates a BindbtypeInputAction through ObjFty and runs it with ExecuteModal. BindbtypeInput
 * makes exactly the same two calls.
 */
using CarpaClient.Plug;

using Galbenia.Windows.Controls;

using CarpaClient.Belvovel;



namespace CarpaClient.CreateMenu

{
    class LIMIT_BELVOVEL_BUYER_MANAGE :BaseMenu

    {

        public override void ExecuteCreatPage()

        {

            PageAction action = ObjFty.New<BindbtypeInputAction>();

            action.ExecuteModal();
        }

    }

}
