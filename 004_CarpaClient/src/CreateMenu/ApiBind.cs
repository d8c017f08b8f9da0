/*
 * Overrides ExecuteCreatPage to create a BindAction through ObjFty and run it with ExecuteModal.
 */
using CarpaClient.Belvovel;

namespace CarpaClient.CreateMenu
{
    class ApiBind:BaseMenu
    {

        public override void ExecuteCreatPage()
        {
           
            ObjFty.New<BindAction>().ExecuteModal();
        }
    }
}
