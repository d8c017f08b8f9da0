/*
 * ObjectFactory.Create builds a WebOfficeAction from its Type and returns it as a PageAction. That
 * action is then run with ExecuteModal.
 */
using CarpaClient.Plug;


using Carpa.Collections;

using Galbenia.Windows.Controls;
using CarpaClient.Test;



namespace CarpaClient.CreateMenu

{
    public class WebOffice:BaseMenu

    {

        public override void ExecuteCreatPage()

        {

            PageAction action = ObjectFactory.Create<PageAction>(typeof(WebOfficeAction));

            action.ExecuteModal();

        }

    }

}
