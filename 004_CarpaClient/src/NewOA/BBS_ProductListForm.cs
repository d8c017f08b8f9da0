/*
 * Fetches a grid and four buttons with generated names and routes their events to a
 * BBS_ProductListAction. The buttons go to the select, add, modify and delete handlers, and the
 * grid goes to doDisplay on row mouse enter and to doModify on double click.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Galbenia.Windows.Controls;
using CarpaClient.Common;

namespace CarpaClient.NewOA
{
    partial class BBS_ProductListForm
    {
        internal Galbenia.Windows.Controls.XWGrid grid;

        protected override void InitializeAction()
        {
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button btnSel = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button btnCreate = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button btnModify = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button btnDel = base.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            BBS_ProductListAction action = (BBS_ProductListAction)this.Action;
            // doModify is attached both here and to btnModify's Click, so its signature has to fit
            // both the grid's RowDoubleClick delegate and the button's Click delegate.
            this.grid.RowDoubleClick += action.doModify;
            this.grid.RowMouseEnter += action.doDisplay;
            btnSel.Click += action.doSel;
            btnCreate.Click += action.doAdd;
            btnModify.Click += action.doModify;
            btnDel.Click += action.doDel;
        }

    }
}
