/*
 * Wires a grid and one button to DwHkFxFbAction, so that double-clicking a row and pressing
 * __button1 both run doShowDetail and RowMouseEnter goes to doRowMouseEnter. The btype and hint
 * labels are only stored in fields.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
    public class DwHkFxFbForm : Form
    {
        internal Label btype;
        internal Label hint;
        internal XWGrid grid;

        public DwHkFxFbForm()
        {
        }

        protected override void InitializeAction()
        {
            this.btype = this.GetControl<Label>("btype");
            this.hint = this.GetControl<Label>("hint");
            this.grid = this.GetControl<XWGrid>("grid");

            Button __button1 = this.GetControl<Button>("__button1");

            DwHkFxFbAction action = (DwHkFxFbAction)this.Action;
            this.grid.RowDoubleClick += new EventHandler(action.doShowDetail);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            __button1.Click += new EventHandler(action.doShowDetail);
        }
    }
}
