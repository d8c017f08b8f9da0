/*
 * ObjectFactory.Create builds a RetailBackBillAction from its Type, and the result is run with
 * ExecuteMDI.
 */
using CarpaClient.Plug;

using CarpaClient.Vch;

using Galbenia.Windows.Controls;



namespace CarpaClient.CreateMenu

{
    public class LIMIT_RetailBack:BaseMenu 

    {

        public override void ExecuteCreatPage()

        {

            PageAction action = ObjectFactory.Create<PageAction>(typeof(RetailBackBillAction));

            action.ExecuteMDI();

        }



    }

}
