/*
 * Builds a DepBillAction from its Type and runs it with ExecuteMDI. LIMIT_FIXED_DEPRECIATIONBILL
 * makes exactly the same calls, so both entries open the same action.
 */
using CarpaClient.Plug;

using CarpaClient.Service;

using CarpaClient.Vch;

using Carpa.Collections;

using Galbenia.Windows.Controls;



namespace CarpaClient.CreateMenu

{
    /// <summary>

    /// 费用计提

    /// </summary>

    public class LIMIT_DEP : BaseMenu

    {

        public override void ExecuteCreatPage()

        {

            PageAction action = ObjectFactory.Create<PageAction>(typeof(DepBillAction));

            action.ExecuteMDI();



        }



    }

}
