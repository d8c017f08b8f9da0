/*
 * Menu entry that builds a hash with type "SK", ifLine "0" and bflag "1" and assigns it as the
 * PageParams of a Js_CommissionConditionInputAction run modally. It is the same as
 * LIMIT_COMMISSION_SB_STAT apart from the type value.
 */
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using CarpaClient.Commission;
using Carpa.Collections;
namespace CarpaClient.CreateMenu
{
    public class LIMIT_COMMISSION_SK_STAT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject temp = new HashObject();
            PageAction oAction = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(Js_CommissionConditionInputAction));
            temp.Add("type", "SK");
            temp.Add("ifLine", "0");
            temp.Add("bflag", "1");
            oAction.PageParams = temp;
            oAction.ExecuteModal();
        }
    }
}
