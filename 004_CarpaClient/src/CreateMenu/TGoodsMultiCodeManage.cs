/*
 * Menu command that, after the activation check, opens the goods multi-code manager as an MDI
 * page. Its parameter hash is new each time and holds fixed modes, empty goods, unit and new-code
 * ids, and the current user's id.
 */
using CarpaClient;
using CarpaClient.Common;

namespace CarpaClient.CreateMenu
{
    class TGoodsMultiCodeManage : BaseMenu
    { 
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();

            CarpaClient.Other.GoodsMultiCodeManage goodsmulticodemanage = new CarpaClient.Other.GoodsMultiCodeManage();
            Carpa.Collections.IHashObject param = new Carpa.Collections.HashObject();
            param["cmode"] = "N";
            param["mode"] = "S";
            param["gptypeid"] = string.Empty;
            param["btypeid"] = string.Empty;
            param["newcode"] = string.Empty;
            param["operatorid"] = CarpaClient.UserInfo.UserID;
            goodsmulticodemanage.PageParams = param;
            goodsmulticodemanage.ExecuteMDI();
        }
    }
}
