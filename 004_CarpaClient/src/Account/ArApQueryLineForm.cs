/*
 * Connects the ArAp query line form's controls to an ArApQueryLineAction. InitializeAction first
 * looks up each control by key. It then hooks the grid summary, the pager's page change and the
 * two unnamed buttons (query and detail) to handlers taken from each control's Action.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
    public class ArApQueryLineForm : Form
    {
        internal Galbenia.Windows.Controls.Label lblTitle;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.DataPager pgCustomer;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.ReportAction Print;

        protected override void InitializeAction()
        {
            this.lblTitle = GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            this.grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.pgCustomer = GetControl<Galbenia.Windows.Controls.DataPager>("pgCustomer");
            this.btnPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.Print = GetControl<Galbenia.Windows.Controls.ReportAction>("Print");
            // The two unnamed buttons stay in locals, not fields, because the form only needs them
            // to attach their Click handlers below.
            Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button button2 = GetControl<Galbenia.Windows.Controls.Button>("__button2");
            // Each handler comes from the control's Action cast with as; if that Action is not an
            // ArApQueryLineAction, the cast yields null and forming the delegate throws
            // NullReferenceException.
            this.grid.SummaryLoaded += (this.grid.Action as ArApQueryLineAction).DoSummaryLoaded;           
            this.pgCustomer.PageIndexChanged += (this.pgCustomer.Action as ArApQueryLineAction).doCustomerPageIndexChanged;
            button1.Click += (button1.Action as ArApQueryLineAction).doQuery;
            button2.Click += (button2.Action as ArApQueryLineAction).doShowDetail;
        }
    }
}
