/*
 * Wires a summary grid form to BTypeGiveLineAction: a row double-click and the __button1 button
 * both run doShowDetail, hovering a row runs doRowMouseEnter, and two buttons run doHiddenZeroQty
 * and doShowZeroQty. The date labels, print button and its spacer are fetched but get no handler
 * here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.GiveBill
{
    /// <summary>
    /// 往来对账汇总表
    /// </summary>
    public class BTypeGiveLineForm : Form
    {
        internal Galbenia.Windows.Controls.Label startdate;
        internal Galbenia.Windows.Controls.Label enddate;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.Button btnHiddenZero;
        internal Galbenia.Windows.Controls.Button btnShowZero;

        protected override void InitializeAction()
        {
            startdate = base.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            enddate = base.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            btnHiddenZero = base.GetControl<Galbenia.Windows.Controls.Button>("btnHiddenZero");
            btnShowZero = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowZero");
            Galbenia.Windows.Controls.Button detailButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            BTypeGiveLineAction action = (BTypeGiveLineAction)base.Action;
            // doShowDetail is subscribed twice, here and on the button below, so the same handler
            // runs for two different senders.
            grid.RowDoubleClick += action.doShowDetail;
            grid.RowMouseEnter += action.doRowMouseEnter;
            // Hiding and showing are separate handlers, each on its own button, rather than one
            // toggle.
            btnHiddenZero.Click += action.doHiddenZeroQty;
            btnShowZero.Click += action.doShowZeroQty;
            detailButton.Click += action.doShowDetail;
        }
    }
}
