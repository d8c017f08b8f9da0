/*
 * Menu entry that runs a Newjs_CommissionConditionInputAction modally with a new PageParams hash
 * holding type "SJ" and ifLine "0". It uses a different action class from SB and SK and does not
 * set bflag.
 */
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using CarpaClient.Commission;
using Carpa.Collections;
namespace CarpaClient.CreateMenu
{
    public class LIMIT_COMMISSION_SJ_STAT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject temp = new HashObject();
            PageAction oAction = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(Newjs_CommissionConditionInputAction));
            temp.Add("type", "SJ");
            temp.Add("ifLine", "0");
            oAction.PageParams = temp;
            oAction.ExecuteModal();
        }
    }
}
