/*
 * Opens WLCancelAfterVerificationAction as an MDI page by calling ExecuteMDI on the PageAction
 * from ObjectFactory. Neither ActionFormEvent nor _Form is used.
 */
using Galbenia.Windows.Controls;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using CarpaClient.Vch;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_AUDITEDSALEBILL:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(WLCancelAfterVerificationAction)).ExecuteMDI();
        }
    }
}
