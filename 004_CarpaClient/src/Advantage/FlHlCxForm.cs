/*
 * Binds FlHlCxForm's labels, grid and print button to fields by name and routes events to
 * FlHlCxAction. The form's Loading event, the grid's double-click and mouse-enter events, and two
 * buttons each get a handler.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Utils;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using CarpaServer.Common;

namespace CarpaClient.Advantage
{
    public class FlHlCxForm : Form
    {
        internal Label titletext;
        internal Label startdate;
        internal Label enddate;
        internal TextLabel stype;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;

        protected override void InitializeAction()
        {
            this.titletext = base.GetControl<Label>("titletext");
            this.startdate = base.GetControl<Label>("startdate");
            this.enddate = base.GetControl<Label>("enddate");
            this.stype = base.GetControl<TextLabel>("stype");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            Button btnFilter = base.GetControl<Button>("__button1");
            Button btnDetail = base.GetControl<Button>("__button2");

            FlHlCxAction action = (FlHlCxAction)this.Action;
            // Loading is subscribed here, inside InitializeAction, so the handler is in place
            // before the form raises that event.
            this.Loading += action.doLoading;
            this.grid.RowDoubleClick += action.doShowDetail;
            this.grid.RowMouseEnter += action.doRowMouseEnter;
            btnFilter.Click += action.doFilter;
            // This button and the row double-click both call doShowDetail.
            btnDetail.Click += action.doShowDetail;
        }
    }
}
