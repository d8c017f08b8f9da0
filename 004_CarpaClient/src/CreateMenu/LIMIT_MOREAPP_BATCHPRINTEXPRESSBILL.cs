/*
 * ObjectFactory.Create builds an ExpressPrintAllSelectAction from its Type and returns it as a
 * PageAction. That action is then run with ExecuteModal.
 */
using CarpaClient.Plug;

using Galbenia.Windows.Controls;

using CarpaClient.Vch;



namespace CarpaClient.CreateMenu

{
    public class LIMIT_MOREAPP_BATCHPRINTEXPRESSBILL : BaseMenu

    {

        public override void ExecuteCreatPage()

        {

            PageAction action =ObjectFactory.Create<PageAction>(typeof(ExpressPrintAllSelectAction));

            action.ExecuteModal();

        }

    }

}
