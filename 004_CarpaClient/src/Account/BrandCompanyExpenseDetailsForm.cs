/*
 * Connects the expense details report to BrandCompanyExpenseDetailsAction. The grid, the report
 * action control and the details button are fetched by name, and both a grid row double-click and
 * a btnDetails click run doShowBill.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Galbenia.XiWa;
using Visifire.Charts;

namespace CarpaClient.Account
{
    public class BrandCompanyExpenseDetailsForm : Form
    {
        internal CarpaClient.Controls.RFGrid grid;
        internal ReportAction BrandCompanyExpenseDetails;
        internal Button btnDetails;

        protected override void InitializeAction()
        {
            grid = this.GetControl<CarpaClient.Controls.RFGrid>("grid");
            BrandCompanyExpenseDetails = this.GetControl<ReportAction>("BrandCompanyExpenseDetails");
            btnDetails = this.GetControl<Button>("btnDetails");
            BrandCompanyExpenseDetailsAction action = (BrandCompanyExpenseDetailsAction)Action;

            // Two entry points lead to one handler, so any change to doShowBill affects both the
            // double-click path and the button path.
            this.grid.RowDoubleClick += action.doShowBill;
            this.btnDetails.Click += action.doShowBill;

        }
    }

}
