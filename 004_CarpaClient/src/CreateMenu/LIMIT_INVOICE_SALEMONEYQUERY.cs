/*
 * Runs InVoiceHkConditionInputAction modally after writing type "sale" into its PageParams. No
 * inputtype is set in this menu.
 */
namespace CarpaClient.CreateMenu
{
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using CarpaClient.Invoice;
    using CarpaClient.Plug;

    public class LIMIT_INVOICE_SALEMONEYQUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(InVoiceHkConditionInputAction), new object[0]);
            action.PageParams["type"] = "sale";
            action.ExecuteModal();
        }
    }
}
