/*
 * Opens the AdditionReCommGoodsPtype report straight in MDI, without an input dialog, building its
 * parameters from the menu's flag and mode plus the current user.
 */
namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 新增商品情况表
    /// </summary>
    class TAdditionReCommGoods_Ptype : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            var flag = ExecuteParam.GetValue<int>("flag");
            var mode = ExecuteParam.GetValue<int>("mode");

            var param = new Carpa.Collections.HashObject();
            param["flag"] = flag;
            param["mode"] = mode;
            // mode 0 maps to cmode "S"; every other mode, such as 1, maps to "C".
            param["cmode"] = mode == 0 ? "S" : "C";
            param["btypeid"] = "";
            param["operator"] = CarpaClient.UserInfo.UserID;

            var action = new CarpaClient.Report.AdditionReCommGoodsPtype();
            action.PageParams = param;
            action.ExecuteMDI();
        }
    }
}
