/*
 * Binds Type, search and grid by name and routes filtering and confirming through
 * VoucherTypeSelectorAction, each reachable in more than one way.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Common;

namespace CarpaClient.Common
{
    public class VoucherTypeSelectorForm : Form
    {
        internal HiddenField Type;
        internal TextEdit search;
        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.Type = base.GetControl<HiddenField>("Type");
            this.search = base.GetControl<TextEdit>("search");
            Button __button1 = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            Button __button2 = base.GetControl<Button>("__button2");
            VoucherTypeSelectorAction action = (VoucherTypeSelectorAction) base.Action;
            // Enter in search and __button1's Click both call doFilter, so pressing Enter does the
            // same as the first button.
            this.search.EnterPress += action.doFilter;
            __button1.Click += action.doFilter;
            // Enter on a row, a row double-click and __button2's Click all go to doConfirm, giving
            // keyboard, mouse and button routes to one handler.
            this.grid.RowEnterPress += action.doConfirm;
            this.grid.RowDoubleClick += action.doConfirm;
            __button2.Click += action.doConfirm;
        }
    }
}
