/*
 * Connects a form's named layout controls to the event handlers of its ArApCx_LineAction.
 * InitializeAction looks up every control by its string name and keeps four of them in internal
 * fields. It then subscribes seven buttons, three grid row events and the form's Loading event to
 * methods on the action.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Utils;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using CarpaServer.Common;

namespace CarpaClient.Account
{
    public class ArApCx_LineForm : Form
    {
        internal Label lblTitle;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal ReportAction report;

        protected override void InitializeAction()
        {
            this.lblTitle = base.GetControl<Label>("lblTitle");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.report = base.GetControl<ReportAction>("report");
            // These names must match the layout's control names exactly. The seven buttons stay
            // local because they are used only for the wiring below.
            Button btnSort = base.GetControl<Button>("__button1");
            Button btnConfig = base.GetControl<Button>("__button2");
            Button btnFilter = base.GetControl<Button>("__button3");
            Button btnFcDetail = base.GetControl<Button>("__button4");
            Button btnDetail = base.GetControl<Button>("__button5");
            Button btnStop = base.GetControl<Button>("__button6");
            Button btnBTypeDetail = base.GetControl<Button>("__button7");

            // The cast throws InvalidCastException if the form's Action is any other type, so the
            // form must be paired with this action class.
            ArApCx_LineAction action = (ArApCx_LineAction)this.Action;
            this.Loading += action.doFormLoading;
            // A row double-click and btnDetail both run doShowDetail, so that handler is reached
            // from two different senders.
            this.grid.RowDoubleClick += action.doShowDetail;
            this.grid.RowMouseEnter += action.doRowMouseEnter;
            this.grid.RowRendering += action.doRending;
            btnSort.Click += action.doSort;
            btnConfig.Click += action.doConfig;
            btnFilter.Click += action.doFilter;
            btnFcDetail.Click += action.doShowFcDetail;
            btnDetail.Click += action.doShowDetail;
            btnStop.Click += action.doShowStop;
            btnBTypeDetail.Click += action.doShowBtypeDetail;
        }
    }
}
