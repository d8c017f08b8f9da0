/*
 * Builds a DepBillAction from its Type and runs it with ExecuteMDI. This is the same pair of calls
 * that LIMIT_DEP makes.
 */
using CarpaClient.Plug;

using CarpaClient.Vch;

using Galbenia.Windows.Controls;





namespace CarpaClient.CreateMenu

{
    /// <summary>

    /// 资产折旧

    /// </summary>

    public class LIMIT_FIXED_DEPRECIATIONBILL : BaseMenu

    {

        public override void ExecuteCreatPage()

        {

            PageAction action = ObjectFactory.Create<PageAction>(typeof(DepBillAction));

            action.ExecuteMDI();



        }



    }

}
