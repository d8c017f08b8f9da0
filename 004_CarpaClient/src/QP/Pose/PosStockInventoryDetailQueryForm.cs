/*
 * Fetches the start date, end date and DrpBillType drop-down into fields, then sends clicks on the
 * single button to doConfirm on the cast PosStockInventoryDetailQueryAction.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Pose
{
    public partial class PosStockInventoryDetailQueryForm : Form
    {
        protected override void InitializeAction()
        {

            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.DrpBillType = base.GetControl<DropDownEdit>("DrpBillType");
            // The button is held only in this local, so the form keeps no field reference to it.
            Button __button1 = base.GetControl<Button>("__button1");

            PosStockInventoryDetailQueryAction _action = (PosStockInventoryDetailQueryAction)this.Action;
            __button1.Click += new EventHandler(_action.doConfirm);
        }
    }
}
