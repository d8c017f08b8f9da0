/*
 * Overrides ExecuteCreatPage to create a RegisterAction through ObjFty and run it with
 * ExecuteModal.
 */
using CarpaClient.Belvovel;

namespace CarpaClient.CreateMenu
{
    class MerchantRegister:BaseMenu
    {

        public override void ExecuteCreatPage()
        {
            ObjFty.New<RegisterAction>().ExecuteModal() ;

        }
    }
}
