/*
 * Creates an AboutFinancingServicesAction through ObjFty and runs it with ExecuteModal.
 */
using CarpaClient.Other;

namespace CarpaClient.CreateMenu

{
    public class LIMIT_GJS:BaseMenu

    {

        public override void ExecuteCreatPage()

        {

            ObjFty.New<AboutFinancingServicesAction>().ExecuteModal();

        }

    }

}
