/*
 * Wires the stock inventory main form by storing its named controls in fields and routing grid and
 * button events to PosStockInventoryMainAction. Grid hover and double-click, plus three buttons,
 * all end in that action's methods.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;


namespace CarpaClient.QP.Pose
{
    public class PosStockInventoryMainForm:Form
    {
        internal HiddenField BillMark;
        internal XWGrid grid;
        internal Button PassBtn;
        internal Button detailBtn;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.BillMark = this.GetControl<HiddenField>("BillMark");
            this.grid = this.GetControl<XWGrid>("grid");
            // __button1 lives only in this local, so after initialization it is reachable only
            // through the doInput handler attached below.
            Button button1 = this.GetControl<Button>("__button1");
            this.PassBtn = this.GetControl<Button>("PassBtn");
            this.detailBtn = this.GetControl<Button>("detailBtn");
            PosStockInventoryMainAction action = (PosStockInventoryMainAction)this.Action;
            // Row hover uses the generic EventHandler with DataGridRowMouseEnterEventArgs, so
            // doRowMouseEnter must accept that argument type.
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.grid.RowDoubleClick += new EventHandler(action.doRowDBClick);
            button1.Click += new EventHandler(action.doInput);
            this.PassBtn.Click += new EventHandler(action.doPassVch);
            this.detailBtn.Click += new EventHandler(action.doShowDetail);
        }
    }
}
