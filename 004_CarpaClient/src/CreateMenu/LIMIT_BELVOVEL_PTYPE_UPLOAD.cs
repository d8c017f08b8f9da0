/*
 * Creates an UploadProducteInputAction through ObjFty, holds it as a PageAction and runs it with
 * ExecuteModal without page parameters.
 */
using CarpaClient.Plug;

using Galbenia.Windows.Controls;

using CarpaClient.Belvovel;



namespace CarpaClient.CreateMenu

{
    class LIMIT_BELVOVEL_PTYPE_UPLOAD :BaseMenu

    {

        public override void ExecuteCreatPage()

        {

            PageAction action = ObjFty.New<UploadProducteInputAction>();

            action.ExecuteModal();

        }

    }

}
