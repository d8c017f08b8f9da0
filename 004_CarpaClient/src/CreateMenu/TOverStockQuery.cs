/*
 * Shows the frmQryOverStockChooseAction modal page and, once it raises Ok, opens an OverStockQuery
 * report in MDI that is given the chooser's PageParams, with the current user set as operator.
 */
using CarpaClient.Report.ReportPage;

using SelneFen.Report.ReportPage;
namespace CarpaClient.CreateMenu
{
    internal class TOverStockQuery : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            var chooseAction = new frmQryOverStockChooseAction();
            chooseAction.Form.Ok += (serder1, e1) =>
                {
                    var action = new CarpaClient.Report.OverStockQuery();
                    action.PageParams = chooseAction.PageParams;
                    action.PageParams["operator"] = CarpaClient.UserInfo.UserID;
                    action.ExecuteMDI();
                };
            chooseAction.ExecuteModal();
        }
    }
}
