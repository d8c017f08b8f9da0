/*
 * Wires a selection grid with a multi-select column, and a confirm button, to
 * SerialSelectorAction. Pressing Enter on a row goes to doRowEnterPress with a CancelEventArgs
 * whose Cancel flag the handler can set. Changes in the check column go to doCheckSelect, and
 * __button1 goes to doBtnOkClick.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    public class SerialSelectorForm : Form
    {
        internal XWGrid grid;

        public SerialSelectorForm()
        {
        }

        protected override void InitializeAction()
        {
            this.grid = this.GetControl<XWGrid>("grid");

            // The column is fetched as a local by its full control name and is used only to attach
            // its Change event.
            MultiSelectColumn __卍grid卍multiSelectColumn1 = this.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            Button __button1 = this.GetControl<Button>("__button1");

            SerialSelectorAction action = (SerialSelectorAction)this.Action;
            this.grid.RowEnterPress += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doRowEnterPress);
            __卍grid卍multiSelectColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.doCheckSelect);
            __button1.Click += new EventHandler(action.doBtnOkClick);
        }
    }
}
