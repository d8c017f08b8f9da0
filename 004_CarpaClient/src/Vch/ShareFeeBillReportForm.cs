/*
 * Binds the date labels, the stype text label, the grid and two buttons. Grid double-click goes to
 * doShowBill, mouse-enter to doRowMouseEnter and cell rendering to doCellRendering. __button1 runs
 * doInput and btnShowRedWord runs doRedWordChange on the ShareFeeBillReportAction.
 */
using System;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;

namespace CarpaClient.Vch
{
    public class ShareFeeBillReportForm : Form
    {
        internal Label startdate;

        internal Label enddate;

        internal TextLabel stype;

        internal XWGrid grid;

        internal Button btnShowRedWord;

        [global::System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.startdate = base.GetControl<Label>("startdate");
            this.enddate = base.GetControl<Label>("enddate");
            this.stype = base.GetControl<TextLabel>("stype");
            this.grid = base.GetControl<XWGrid>("grid");
            Button button__button = base.GetControl<Button>("__button1");
            this.btnShowRedWord = base.GetControl<Button>("btnShowRedWord");
            ShareFeeBillReportAction action = (ShareFeeBillReportAction)base.Action;
            this.grid.RowDoubleClick += new EventHandler(action.doShowBill);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            // doCellRendering takes DataGridCellRenderingEventArgs and must keep that signature.
            // Unlike the other grid handlers, it is tied to rendering rather than to user input.
            this.grid.CellRendering += new EventHandler<DataGridCellRenderingEventArgs>(action.doCellRendering);
            button__button.Click += new EventHandler(action.doInput);
            this.btnShowRedWord.Click += new EventHandler(action.doRedWordChange);
        }
    }
}
