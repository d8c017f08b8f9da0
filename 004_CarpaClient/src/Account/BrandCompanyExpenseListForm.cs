/*
 * Wires the expense list report to BrandCompanyExpenseListAction. It resolves the date and stype
 * labels, the grid, the print button, the report action, the print spacer and two buttons into
 * fields. Only two events are subscribed: btnFilter goes to doFilter and btnDetails to
 * doShowDetailsData.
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
    public class BrandCompanyExpenseListForm : Form
    {
        internal Label lblDate;
        internal Label lblStype;
        internal XWGrid grid;
        /// <summary>
        /// btnPrint, BrandCompanyExpenseList and printPannel get no handler in this method; the
        /// print button has no Click subscription here.
        /// </summary>
        internal XWPrintButton btnPrint;
        internal ReportAction BrandCompanyExpenseList;
        internal HSpacer printPannel;
        internal Button btnFilter;
        internal Button btnDetails;

        protected override void InitializeAction()
        {
            lblDate = this.GetControl<Label>("lblDate");
            lblStype = this.GetControl<Label>("lblStype");
            grid = this.GetControl<XWGrid>("grid");
            btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            BrandCompanyExpenseList = this.GetControl<ReportAction>("BrandCompanyExpenseList");
            printPannel = this.GetControl<HSpacer>("printPannel");
            btnFilter = this.GetControl<Button>("btnFilter");
            btnDetails = this.GetControl<Button>("btnDetails");
            BrandCompanyExpenseListAction action = (BrandCompanyExpenseListAction)Action;

            this.btnFilter.Click += action.doFilter;
            this.btnDetails.Click += action.doShowDetailsData;

        }
    }

}
