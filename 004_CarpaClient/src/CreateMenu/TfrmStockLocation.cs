/*
 * Opens the StockLocation report at once as an MDI page, with no input dialog and fixed
 * parameters: sltypeid "00000@", an empty period, pricemode 1, ucode 0 and the current user as
 * operator.
 */
namespace CarpaClient.CreateMenu
{
    using Carpa.Collections;
    using CarpaClient.Report;
    using System.Windows;
    using System.Windows.Controls;
    using CarpaClient;

    internal class TfrmStockLocation : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject tempValues = new HashObject();

            StockLocation action = new StockLocation();

            tempValues["sltypeid"] = "00000@";
            tempValues["period"] = string.Empty;
            tempValues["pricemode"] = 1;
            tempValues["ucode"] = 0;
            tempValues["operator"] = UserInfo.UserID;

            action.PageParams = tempValues;
            action.ExecuteMDI();
        }
    }
}
