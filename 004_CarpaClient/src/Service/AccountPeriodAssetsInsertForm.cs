/*
 * Binds the asset insert page's label, grid and controls by name and wires them to
 * AccountPeriodAssetsInsertAction. Starting a cell edit calls doDisableNullRow, clicking the
 * row-delete column calls doChangetotal, and the unnamed button (__button1) saves through doSave.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;

namespace CarpaClient.Service
{
    /// <summary>
    /// AccountPeriodAssetsInsert 是一个页面。
    /// </summary>
    public class AccountPeriodAssetsInsertForm : Form
    {
        internal Label InsertLable;
        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            InsertLable = GetControl<Label>("InsertLable");
            grid = GetControl<XWGrid>("grid");
            RowDeleteColumn rowDeleteColumn1 = GetControl<RowDeleteColumn>("__卍grid卍rowDeleteColumn1");
            Button button1 = GetControl<Button>("__button1");
            AccountPeriodAssetsInsertAction action = (AccountPeriodAssetsInsertAction)Action;
            grid.CellBeginEdit += action.doDisableNullRow;
            rowDeleteColumn1.Click += action.doChangetotal;
            button1.Click += action.doSave;
        }

        public AccountPeriodAssetsInsertForm()
        {
        }
    }
}
