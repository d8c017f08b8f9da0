/*
 * Menu entry that builds a hash with inputType "G" and bflag "1". It hands that hash, a new
 * QueryTypeBuyInputAction and the inherited _Form to ActionFormEvent.doExecuteModal.
 */
using CarpaClient;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient.Buy;
using CarpaClient.Stat;
using SelneFen.Stat;
namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 商品统计
    /// </summary>
    public class LIMIT_GOODS_BUY_STAT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject temp = new HashObject();
            temp["inputType"] = "G";
            temp["bflag"] = "1";
            // The parameters are passed as an argument here rather than set on PageParams, and
            // LIMIT_SUPPLY_BUY_STAT differs only in inputType.
            new ActionFormEvent().doExecuteModal(CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(QueryTypeBuyInputAction)), temp, _Form);
        }
    }
}
