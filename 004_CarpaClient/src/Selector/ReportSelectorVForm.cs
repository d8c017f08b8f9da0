/*
 * Connects a selector form to a ReportSelectorVAction. After fetching its controls by name,
 * InitializeAction routes search, grid and button events to the action. Enter in the search box
 * and the search button both go to doSearch. The grid's data-binding, double-click, row-number,
 * Enter-key, selection and key-down events each reach their own handler, and a multi-select column
 * reports its changes to doCheckSelect. Four buttons go to the previous-layer, next-layer, add and
 * OK handlers.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Controls;
using Carpa;

namespace CarpaClient.Selector
{
    public class ReportSelectorVForm : Form
    {

        /// <summary>
        /// typeid and fullname are HiddenField controls with no events wired here. Other code
        /// reaches them only through these fields.
        /// </summary>
        internal HiddenField typeid;
        internal HiddenField fullname;
        internal HPanel hpSearch;
        internal TextEdit txtSearch;
        internal Button btnSearch;
        internal XWGrid grid;
        internal CheckBox IsPrint;
        internal Label labIsPrint;
        internal Button btnPrev;
        internal Button btnNext;
        internal Button btnAdd;
        internal Button btnOk;


        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.typeid  = this.GetControl<HiddenField>("typeid");
            this.fullname  = this.GetControl<HiddenField>("fullname");
            this.hpSearch  = this.GetControl<HPanel>("hpSearch");
            this.txtSearch  = this.GetControl<TextEdit>("txtSearch");
            this.btnSearch  = this.GetControl<Button>("btnSearch");
            this.grid  = this.GetControl<XWGrid>("grid");
            // multiSelectColumn1 is only a local. Its Change subscription to doCheckSelect is the
            // form's one link to it.
            Galbenia.Windows.Controls.MultiSelectColumn multiSelectColumn1 = this.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.IsPrint  = this.GetControl<CheckBox>("IsPrint");
            this.labIsPrint  = this.GetControl<Label>("labIsPrint");
            this.btnPrev  = this.GetControl<Button>("btnPrev");
            this.btnNext  = this.GetControl<Button>("btnNext");
            this.btnAdd  = this.GetControl<Button>("btnAdd");
            this.btnOk  = this.GetControl<Button>("btnOk");
            ReportSelectorVAction action = (ReportSelectorVAction) this.Action;
// The Enter key in txtSearch and a click on btnSearch both route to doSearch, though the first
// event passes EnterPressEventArgs and the second plain EventArgs.
this.txtSearch.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doSearch);
this.btnSearch.Click += new System.EventHandler(action.doSearch);
// doBindHistoryData is tied to BeforeDataBind, so it runs ahead of the grid's binding rather than
// after it.
this.grid.BeforeDataBind += new System.EventHandler(action.doBindHistoryData);
// The grid's NonNextLayerDoubleClick event, not a plain row double-click, is the one routed to
// doRowDblClick.
this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doRowDblClick);
this.grid.GetRowNo += new System.EventHandler<Galbenia.Windows.Controls.DataGridGetRowNoEventArgs>(action.doGetRowNo);
// RowEnterPress passes CancelEventArgs, whose Cancel flag doRowEnterPress can set.
this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doRowEnterPress);
this.grid.SelectionChanged += new System.EventHandler(action.doSelectionChanged);
this.grid.RowKeyDown += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowKeyDownEventArgs>(action.OnRowKeyDown);
multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheckSelect);
// btnPrev and btnNext are plain Buttons, so moving between layers happens only through OnPrevLayer
// and OnNextLayer.
this.btnPrev.Click += new System.EventHandler(action.OnPrevLayer);
this.btnNext.Click += new System.EventHandler(action.OnNextLayer);
this.btnAdd.Click += new System.EventHandler(action.doAdd);
this.btnOk.Click += new System.EventHandler(action.doOk);
        }

    }
}
