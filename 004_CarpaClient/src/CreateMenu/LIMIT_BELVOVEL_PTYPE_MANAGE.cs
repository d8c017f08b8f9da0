/*
 * Creates a PtypeRelationInputAction through ObjFty, holds it as a PageAction and runs it with
 * ExecuteModal without page parameters.
 */
using CarpaClient.Plug;

using Galbenia.Windows.Controls;

using CarpaClient.Belvovel;



namespace CarpaClient.CreateMenu

{
    class LIMIT_BELVOVEL_PTYPE_MANAGE : BaseMenu

    {

        public override void ExecuteCreatPage()

        {

            PageAction action = ObjFty.New<PtypeRelationInputAction>();

            action.ExecuteModal();

        }

    }

}
