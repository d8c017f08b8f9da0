/*
 * Gives the inventory-to-bill result form a Result memo field and closes it through
 * PosStockInventoryToBillResultAction.doClosed.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;

namespace CarpaClient.QP.Pose
{
    public class PosStockInventoryToBillResultForm:Form
    {
        internal MemoEdit Result;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.Result = this.GetControl<MemoEdit>("Result");
            // The close button is kept only in a local; its Click handler is its sole remaining
            // link.
            CloseButton closeButton1 = this.GetControl<CloseButton>("__closeButton1");
            PosStockInventoryToBillResultAction action = (PosStockInventoryToBillResultAction)this.Action;
            closeButton1.Click += new EventHandler(action.doClosed);
        }
    }
}
