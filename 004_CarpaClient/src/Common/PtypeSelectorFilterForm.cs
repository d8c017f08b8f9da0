/*
 * Fetches the grid and the button named "__button1", then sends row double clicks, Enter presses
 * on a row and the button's click to a PtypeSelectorFilterAction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Galbenia.Windows.Controls;
using CarpaClient.Common;

namespace CarpaClient.Common
{
    partial class PtypeSelectorFilterForm
    {
        internal Galbenia.Windows.Controls.XWGrid grid;

        protected override void InitializeAction()
        {
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // Unlike grid, this button is kept only in a local, so the form holds no field for it.
            Galbenia.Windows.Controls.Button btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            PtypeSelectorFilterAction action = (PtypeSelectorFilterAction)this.Action;
            this.grid.RowDoubleClick += action.doRowDblClick;
            this.grid.RowEnterPress += action.doRowEnterPress;
            btnOk.Click += action.doBtnOkClick;
        }

    }
}
