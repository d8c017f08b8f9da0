/*
 * Binds a count screen's display-mode radio list, DressGrid and buttons to fields and wires them
 * to PdCountAction. Changing the display mode calls DoChangeDisplayMode, and the grid consults
 * OnCellRendering while rendering cells. The three count buttons all call OnChangeMode.
 */
namespace CarpaClient.Stock.PanDian {
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using CarpaClient.Controls;
    using System;

    public class PdCountForm : Form {
        internal RadioButtonList ddeDisplayMode;
        internal DressGrid Grid;
        internal Button btnAllCount;
        internal Button btnAnyCount;
        internal Button btnTypeCount;
        /// <summary>
        /// btnClose is a CloseButton and is the only control fetched here that gets no handler.
        /// </summary>
        internal CloseButton btnClose;

        protected override void InitializeAction() {
            this.ddeDisplayMode = base.GetControl<RadioButtonList>("ddeDisplayMode");
            this.Grid = base.GetControl<DressGrid>("Grid");
            this.btnAllCount = base.GetControl<Button>("btnAllCount");
            this.btnAnyCount = base.GetControl<Button>("btnAnyCount");
            this.btnTypeCount = base.GetControl<Button>("btnTypeCount");
            this.btnClose = base.GetControl<CloseButton>("btnClose");
            PdCountAction action = (PdCountAction) base.Action;
            this.ddeDisplayMode.Change += new EventHandler(action.DoChangeDisplayMode);
            // CellRendering passes DataGridCellRenderingEventArgs to OnCellRendering, so the
            // action is called per rendered cell rather than once per bind.
            this.Grid.CellRendering += new EventHandler<DataGridCellRenderingEventArgs>(action.OnCellRendering);
            // btnAllCount, btnAnyCount and btnTypeCount share OnChangeMode. Apart from the sender
            // each button supplies, the three subscriptions pass nothing that tells them apart.
            this.btnAllCount.Click += new EventHandler(action.OnChangeMode);
            this.btnAnyCount.Click += new EventHandler(action.OnChangeMode);
            this.btnTypeCount.Click += new EventHandler(action.OnChangeMode);
        }
    }
}
