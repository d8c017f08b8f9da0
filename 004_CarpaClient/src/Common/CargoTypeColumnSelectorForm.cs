/*
 * Sets up a search box and grid. Pressing Enter in search or clicking __button1 runs doFilter.
 * Pressing Enter on a row, double-clicking a row or clicking __button2 runs doConfirm on the
 * CargoTypeColumnSelectorAction.
 */
using System;
using System.ComponentModel;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;

namespace CarpaClient.Common
{
    public class CargoTypeColumnSelectorForm : Form
    {
        internal TextEdit search;

        internal XWGrid grid;

        [global::System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.search = base.GetControl<TextEdit>("search");
            Button button__button = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            Button button__button2 = base.GetControl<Button>("__button2");
            CargoTypeColumnSelectorAction action = (CargoTypeColumnSelectorAction)base.Action;
            this.search.EnterPress += new EventHandler<EnterPressEventArgs>(action.doFilter);
            button__button.Click += new EventHandler(action.doFilter);
            // RowEnterPress supplies CancelEventArgs from System.ComponentModel, so doConfirm must
            // accept that type. The handler can read and set the event's Cancel flag.
            this.grid.RowEnterPress += new EventHandler<CancelEventArgs>(action.doConfirm);
            this.grid.RowDoubleClick += new EventHandler(action.doConfirm);
            button__button2.Click += new EventHandler(action.doConfirm);
        }
    }
}
