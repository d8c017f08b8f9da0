/*
 * Overrides ExecuteCreatPage to create a BindbtypeAction through ObjFty and run it with
 * ExecuteMDI.
 */
using CarpaClient.Belvovel;

namespace CarpaClient.CreateMenu
{
    class Bindbtype:BaseMenu
    {

        public override void ExecuteCreatPage()
        {
            ObjFty.New<BindbtypeAction>().ExecuteMDI();
        }
    }
}
