/*
 * Opens the SelneFen AdditionReCommBtype report in MDI without asking for input, passing flag and
 * mode from ExecuteParam, the current user, and cmode "S" when mode is 0 or "C" otherwise.
 */
namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 新增客户情况表
    /// </summary>
    class TAdditionReComm_Btype : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            var flag = ExecuteParam.GetValue<int>("flag");
            var mode = ExecuteParam.GetValue<int>("mode");

            var param = new Carpa.Collections.HashObject();
            param["flag"] = flag;
            param["mode"] = mode;
            param["cmode"] = mode == 0 ? "S" : "C";
            param["operator"] = CarpaClient.UserInfo.UserID;

            var action = new SelneFen.Report.AdditionReCommBtype();
            action.PageParams = param;
            action.ExecuteMDI();

        }
    }
}
