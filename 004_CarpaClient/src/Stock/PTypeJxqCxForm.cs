/*
 * Fetches the grid, print button, spacer and goodstrack button into fields and binds three button
 * clicks to the form's PTypeJxqCxAction. Two unnamed buttons go to doInput and doSort, and
 * goodstrack goes to doShowPc. The grid and print controls get no handler here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using CarpaClient.Stock;

namespace CarpaClient.Stock
{
    public class PTypeJxqCxForm:Form
    {
        #region [InitializeAction]

        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.Button goodstrack;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            // The unnamed buttons are held only in locals, so the form keeps no reference to them
            // after this method.
            Galbenia.Windows.Controls.Button window7710form2button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.goodstrack = this.GetControl<Galbenia.Windows.Controls.Button>("goodstrack");
            Galbenia.Windows.Controls.Button window7710form2button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            // The cast throws InvalidCastException if Action is another type.
            PTypeJxqCxAction action = ((PTypeJxqCxAction)(this.Action));
            window7710form2button1.Click += new System.EventHandler(action.doInput);
            this.goodstrack.Click += new System.EventHandler(action.doShowPc);
            window7710form2button2.Click += new System.EventHandler(action.doSort);
        }

        #endregion
    }
}
