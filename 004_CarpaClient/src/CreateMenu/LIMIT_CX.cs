/*
 * ObjectFactory.Create builds a PromoRuleBillAction from its Type, and the result is run with
 * ExecuteMDI. No parameters or form are passed.
 */
using CarpaClient.Plug;

using CarpaClient.Vch;

using Galbenia.Windows.Controls;



namespace CarpaClient.CreateMenu

{
    /// <summary>

    /// 促销活动

    /// </summary>

    public class LIMIT_CX :BaseMenu 

    {

        public override void ExecuteCreatPage()

        {

            PageAction action = ObjectFactory.Create<PageAction>(typeof(PromoRuleBillAction));

            action.ExecuteMDI();

        }

    }

}
