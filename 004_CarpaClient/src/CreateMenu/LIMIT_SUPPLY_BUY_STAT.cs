/*
 * Menu entry that builds a hash with inputType "J" and bflag "1" and passes it, a new
 * QueryTypeBuyInputAction and the inherited _Form to ActionFormEvent.doExecuteModal.
 */
using CarpaClient;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Buy;
using CarpaClient.Stat;
using CarpaClient.Plug;
using SelneFen.Stat;
namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 供应商统计
    /// </summary>
    public class LIMIT_SUPPLY_BUY_STAT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject temp = new HashObject();
            temp["inputType"] = "J";
            temp["bflag"] = "1";
            // This is the same call LIMIT_GOODS_BUY_STAT makes, so the inputType value is what
            // tells the two entries apart.
            new ActionFormEvent().doExecuteModal(CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(QueryTypeBuyInputAction)), temp, _Form);
        }
    }
}
