/*
 * ObjectFactory.Create builds a CountDownAcBalanceConditionAction from its Type and returns it as
 * a PageAction. That action is then run with ExecuteModal.
 */
using CarpaClient.Plug;

using Galbenia.Windows.Controls;

using CarpaClient.SA;



namespace CarpaClient.CreateMenu

{
    public class LIMIT_CROSSACCOUNT_ACCOUNTBALANCE_QUERY : BaseMenu

    {

        public override void ExecuteCreatPage()

        {

           PageAction pa= ObjectFactory.Create<PageAction>(typeof(CountDownAcBalanceConditionAction));

            pa.ExecuteModal();

        }

    }

}
