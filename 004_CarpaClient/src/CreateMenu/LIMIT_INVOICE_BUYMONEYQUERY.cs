/*
 * Runs InVoiceHkConditionInputAction modally after writing type "buy" into its PageParams. No
 * inputtype is set, unlike the other invoice query menus.
 */
namespace CarpaClient.CreateMenu
{
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using CarpaClient.Invoice;
    using CarpaClient.Plug;

    public class LIMIT_INVOICE_BUYMONEYQUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(InVoiceHkConditionInputAction), new object[0]);
            action.PageParams["type"] = "buy";
            action.ExecuteModal();
        }
    }
}
