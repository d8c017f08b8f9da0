/*
 * Menu entry that chooses between two actions by AppUtilsClient.produceName. The value "V1" runs
 * saleQueryInputAction modally with two numeric parameters, and any other value runs
 * J_BuyReportAction modally with none.
 */
using CarpaClient;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient.Buy;
using CarpaClient.Sale;
namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 采购流水账
    /// </summary>
    public class LIMIT_BUY_REPORT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // This is an exact, case-sensitive string comparison, so a null or differently cased
            // produceName falls through to the else branch.
            if (CarpaClient.AppUtilsClient.produceName == "V1")
            {

                PageAction oAction = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(saleQueryInputAction));
                // saleflag and buyType are stored as the integers 3 and 1, not as strings like the
                // values set in the sibling menu files.
                oAction.PageParams["saleflag"] = 3;
                oAction.PageParams["buyType"] = 1;
                oAction.ExecuteModal();
            }
            else
                CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(J_BuyReportAction)).ExecuteModal();
        }
    }
}
