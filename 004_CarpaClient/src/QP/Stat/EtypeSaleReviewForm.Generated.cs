/*
 * Fetches a report label, grid, print button, spacer and query button into fields for
 * EtypeSaleReviewAction, and connects only the query button's click to doQuery.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Stat
{
    public class EtypeSaleReviewForm : Form
    {
        internal Label repLabel;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;
        internal Button Query;

        protected override void InitializeAction()
        {
            repLabel = GetControl<Label>("repLabel");
            grid = GetControl<XWGrid>("grid");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            printPannel = GetControl<HSpacer>("printPannel");
            Query = GetControl<Button>("Query");
            EtypeSaleReviewAction action = (EtypeSaleReviewAction)Action;
            // This is the only subscription in the method; the grid and print button get no
            // handlers here.
            Query.Click += new EventHandler(action.doQuery);
        }
    }
}
