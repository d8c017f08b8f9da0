/*
 * Connects a form's label, grid and confirm button to a BillSerialDealAction. Grid row deletions,
 * row mouse-overs and the confirm click each go to their own handler on that action.
 */
using System;
using Galbenia.Windows.Controls;
namespace CarpaClient.Vch
{
    public class BillSerialDealForm : Form
    {
        internal Galbenia.Windows.Controls.Label SerialCount;
        internal Galbenia.Windows.Controls.XWGrid Grid;
        internal Galbenia.Windows.Controls.Button DoConfirm;

        protected override void InitializeAction()
        {
            this.SerialCount = this.GetControl<Galbenia.Windows.Controls.Label>("SerialCount");
            this.Grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
            this.DoConfirm = this.GetControl<Galbenia.Windows.Controls.Button>("DoConfirm");
            BillSerialDealAction execAction = (BillSerialDealAction)this.Action;
            this.Grid.RowDeleted += new EventHandler(execAction.doGridRowDeleted);
            this.Grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(execAction.DoRowMouseEnter);
            // The button field is named DoConfirm while its handler is doConfirm, so the two names
            // differ only by letter case.
            this.DoConfirm.Click += new System.EventHandler(execAction.doConfirm);
        }
    }
}
