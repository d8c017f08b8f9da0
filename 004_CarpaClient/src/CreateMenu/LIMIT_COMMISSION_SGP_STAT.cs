/*
 * Menu entry that runs a CommissionBpConditionAction modally with a PageParams hash that holds
 * only type "S". Unlike the SB, SJ and SK entries, it sets no ifLine or bflag.
 */
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using CarpaClient.Commission;
using Carpa.Collections;
namespace CarpaClient.CreateMenu
{
    public class LIMIT_COMMISSION_SGP_STAT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject temp = new HashObject();
            PageAction oAction = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CommissionBpConditionAction));
            temp.Add("type", "S");
            oAction.PageParams = temp;
            oAction.ExecuteModal();
        }
    }
}
