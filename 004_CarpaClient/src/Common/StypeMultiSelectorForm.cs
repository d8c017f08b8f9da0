/*
 * Wires a grid with a selection column for the StypeMultiSelectorAction. Enter in filter and
 * __button1 run doFilter, and changes in the grid's selection column run doSelectColumnChange.
 * __button2, __button3 and __button4 run doSelectAll, doInvert and doConfirm in that order. The
 * selection column and those three buttons are held in locals, not fields, so code outside this
 * method must look them up again to reach them.
 */
using System;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;

namespace CarpaClient.Common
{
    public class StypeMultiSelectorForm : Form
    {
        internal TextEdit filter;

        internal XWGrid grid;

        internal XWPrevLayerButton btnPre;

        internal XWNextLayerButton btnNext;

        [global::System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.filter = base.GetControl<TextEdit>("filter");
            Button button__button = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            // The column is looked up under its own name "__卍grid卍multiSelectColumn1" rather than
            // through the grid. Its Change event passes ColumnChangeEventArgs to the handler, so
            // doSelectColumnChange must accept that type.
            MultiSelectColumn multiSelectColumn__卍grid卍multiSelectColumn = base.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.btnPre = base.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = base.GetControl<XWNextLayerButton>("btnNext");
            Button button__button2 = base.GetControl<Button>("__button2");
            Button button__button3 = base.GetControl<Button>("__button3");
            Button button__button4 = base.GetControl<Button>("__button4");
            StypeMultiSelectorAction action = (StypeMultiSelectorAction)base.Action;
            this.filter.EnterPress += new EventHandler<EnterPressEventArgs>(action.doFilter);
            button__button.Click += new EventHandler(action.doFilter);
            multiSelectColumn__卍grid卍multiSelectColumn.Change += new EventHandler<ColumnChangeEventArgs>(action.doSelectColumnChange);
            button__button2.Click += new EventHandler(action.doSelectAll);
            button__button3.Click += new EventHandler(action.doInvert);
            button__button4.Click += new EventHandler(action.doConfirm);
        }
    }
}
