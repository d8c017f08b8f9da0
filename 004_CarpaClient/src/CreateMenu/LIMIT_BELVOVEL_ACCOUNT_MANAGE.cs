/*
 * Creates a BackgroundManageAction through ObjFty, holds it as a PageAction and runs it with
 * ExecuteModal. No page parameters are set.
 */
using CarpaClient.Belvovel;

using CarpaClient.Plug;

using Galbenia.Windows.Controls;



namespace CarpaClient.CreateMenu

{
    class LIMIT_BELVOVEL_ACCOUNT_MANAGE :BaseMenu

    {

        public override void ExecuteCreatPage()

        {

            PageAction action = ObjFty.New<BackgroundManageAction>();

             action.ExecuteModal();


        }

    }

}
