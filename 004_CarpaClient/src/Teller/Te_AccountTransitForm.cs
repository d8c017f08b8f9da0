/*
 * Connects a form's named controls to a Te_AccountTransitAction, with most of the wiring on the
 * grid's individual columns. Four hidden fields and a title label are fetched into internal fields
 * and get no events of their own. Nine columns are fetched by key. The first selector column goes
 * to doChangeAccountNumber, and the other eight, covering dates, drop-downs, selectors, text and
 * numbers, all report edits through doRowEditChange. The grid's CellBeginEdit hook reaches the
 * action when a cell starts editing, and three buttons send edit, delete and save to their
 * handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;

namespace CarpaClient.Teller
{
    public class Te_AccountTransitForm:Form
    {
        internal Galbenia.Windows.Controls.HiddenField Stype;
        internal Galbenia.Windows.Controls.HiddenField Type;
        internal Galbenia.Windows.Controls.HiddenField initDate;
        internal Galbenia.Windows.Controls.HiddenField IsUse;
        internal Galbenia.Windows.Controls.Label FormTitle;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.ReportAction Te_AccountTransit;
        internal Galbenia.Windows.Controls.Button btnEdit;
        internal Galbenia.Windows.Controls.Button btnDelete;
        internal Galbenia.Windows.Controls.Button btnSave;
        
        /// <summary>
        /// Columns are fetched by key and each stays a local, because only its events are used once
        /// this method returns.
        /// </summary>
        protected override void InitializeAction()
        {
            this.Stype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("Stype");
            this.Type = base.GetControl<Galbenia.Windows.Controls.HiddenField>("Type");
            this.initDate = base.GetControl<Galbenia.Windows.Controls.HiddenField>("initDate");
            this.IsUse = base.GetControl<Galbenia.Windows.Controls.HiddenField>("IsUse");
            this.FormTitle = base.GetControl<Galbenia.Windows.Controls.Label>("FormTitle");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // This selector column is the only one bound to doChangeAccountNumber instead of the
            // shared row handler.
            Galbenia.Windows.Controls.XWSelectorColumn o_xWSelectorColumn1 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍grid卍xWSelectorColumn1");
            Galbenia.Windows.Controls.DateColumn o_dateColumn1 = base.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍grid卍dateColumn1");
            Galbenia.Windows.Controls.DropDownColumn o_dropDownColumn1 = base.GetControl<Galbenia.Windows.Controls.DropDownColumn>("__卍grid卍dropDownColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn o_xWSelectorColumn2 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍grid卍xWSelectorColumn2");
            Galbenia.Windows.Controls.XWSelectorColumn o_xWSelectorColumn3 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍grid卍xWSelectorColumn3");
            Galbenia.Windows.Controls.DropDownColumn o_dropDownColumn2 = base.GetControl<Galbenia.Windows.Controls.DropDownColumn>("__卍grid卍dropDownColumn2");
            Galbenia.Windows.Controls.TextColumn o_textColumn1 = base.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍grid卍textColumn1");
            Galbenia.Windows.Controls.NumberColumn o_numberColumn1 = base.GetControl<Galbenia.Windows.Controls.NumberColumn>("__卍grid卍numberColumn1");
            Galbenia.Windows.Controls.NumberColumn o_numberColumn2 = base.GetControl<Galbenia.Windows.Controls.NumberColumn>("__卍grid卍numberColumn2");
            this.Te_AccountTransit = base.GetControl<Galbenia.Windows.Controls.ReportAction>("Te_AccountTransit");
            this.btnEdit = base.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
            this.btnDelete = base.GetControl<Galbenia.Windows.Controls.Button>("btnDelete");
            this.btnSave = base.GetControl<Galbenia.Windows.Controls.Button>("btnSave");
            // If base.Action is of a different type, this cast throws before any column is wired.
            Te_AccountTransitAction action = ((Te_AccountTransitAction)(base.Action));
            // CellBeginEdit is a grid-wide hook, unlike the per-column Change subscriptions that
            // follow it.
            this.grid.CellBeginEdit += new System.EventHandler<DataGridCellBeginEditEventArgs>(action.doCellBeginEdit);
            o_xWSelectorColumn1.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doChangeAccountNumber);
            // doRowEditChange serves eight columns of different kinds, so the sender it receives
            // may be a date, drop-down, selector, text or number column, and it must not assume
            // which.
            o_dateColumn1.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doRowEditChange);
            o_dropDownColumn1.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doRowEditChange);
            o_xWSelectorColumn2.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doRowEditChange);
            o_xWSelectorColumn3.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doRowEditChange);
            o_dropDownColumn2.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doRowEditChange);
            o_textColumn1.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doRowEditChange);
            o_numberColumn1.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doRowEditChange);
            // This number column has two hooks: its Change shares the row handler, and its
            // EnterPress goes to doFdebitEnterPress with the typed Enter-press args.
            o_numberColumn1.EnterPress += new System.EventHandler<NumberColumnEnterPressEventArgs>(action.doFdebitEnterPress);
            o_numberColumn2.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doRowEditChange);
            // Edit, delete and save are three separate clicks, and nothing here orders them, so
            // any sequence between editing and saving rests with the action.
            this.btnEdit.Click += new System.EventHandler(action.doEdit);
            this.btnDelete.Click += new System.EventHandler(action.doDelete);
            this.btnSave.Click += new System.EventHandler(action.doSave);
        }
    }
}
