/*
 * Shows a ChooseConditionAction modal page and, when it raises Ok, hands that action's own
 * PageParams, with the current user added as operator, to a new GoodsBZQQuery report opened in
 * MDI.
 */
using CarpaClient.Report.ReportPage;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 保质期设置
    /// </summary>
    class TGoodsBZQQuery : BaseMenu 
    {
        public override void ExecuteCreatPage()
        {
            var action = new ChooseConditionAction();
            action.Form.Ok += (sender1, e1) =>
            {
                var param = action.PageParams;
                param["operator"] = CarpaClient.UserInfo.UserID;
                var page = new CarpaClient.Report.GoodsBZQQuery();
                page.PageParams = param;
                page.ExecuteMDI();
            };

            action.ExecuteModal();
        }

    }
}
