/*
 * Connects a form with two text boxes, an editable grid and a save button to BarCodeAddAction.
 * Grid input reaches the action at two points: when a cell begins editing, and when any of three
 * columns, an XW number column, a plain number column and a drop-down column, raises Change. The
 * save button's Click runs doAdd.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stock
{
    public class BarCodeAddForm : Form
    {
        protected override void InitializeAction()
        {
            this.userCode = (global::Galbenia.Windows.Controls.TextEdit)base.GetControl("userCode");
            this.fullName = (global::Galbenia.Windows.Controls.TextEdit)base.GetControl("fullName");
            this.Grid = (global::Galbenia.Windows.Controls.XWGrid)base.GetControl("Grid");
            // The three column locals have different concrete types, so each cast must match the
            // type of the control under that name, or the method throws before any handler is
            // attached.
            global::Galbenia.Windows.Controls.XWNumberColumn 卍Grid卍xWNumberColumn1 = (global::Galbenia.Windows.Controls.XWNumberColumn)base.GetControl("__卍Grid卍xWNumberColumn1");
            global::Galbenia.Windows.Controls.NumberColumn 卍Grid卍numberColumn1 = (global::Galbenia.Windows.Controls.NumberColumn)base.GetControl("__卍Grid卍numberColumn1");
            global::Galbenia.Windows.Controls.DropDownColumn 卍Grid卍dropDownColumn1 = (global::Galbenia.Windows.Controls.DropDownColumn)base.GetControl("__卍Grid卍dropDownColumn1");
            this.btnSave = (global::Galbenia.Windows.Controls.Button)base.GetControl("btnSave");
            this.hsCustom = (global::Galbenia.Windows.Controls.HSpacer)base.GetControl("hsCustom");
            // The action is cast only after every lookup, so a control type mismatch surfaces
            // before an action type mismatch.
            BarCodeAddAction action = ((BarCodeAddAction)(this.Action));
            this.Grid.CellBeginEdit += new System.EventHandler<global::Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.docellbegin);
            // The start and end number columns each get their own handler, OnStartNumChange and
            // OnEndNumChange, so a change in one column never runs the other's code through these
            // subscriptions.
            卍Grid卍xWNumberColumn1.Change += new EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.OnStartNumChange);
            卍Grid卍numberColumn1.Change += new EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.OnEndNumChange);
            // The drop-down column's handler uses the same ColumnChangeEventArgs signature as the
            // number-column handlers.
            卍Grid卍dropDownColumn1.Change += new EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.drpdColunmChange);
            this.btnSave.Click += new System.EventHandler(action.doAdd);
        }

        #region Generated Fields

        internal global::Galbenia.Windows.Controls.TextEdit userCode;

        internal global::Galbenia.Windows.Controls.TextEdit fullName;

        internal global::Galbenia.Windows.Controls.XWGrid Grid;

        internal global::Galbenia.Windows.Controls.Button btnSave;

        internal global::Galbenia.Windows.Controls.HSpacer hsCustom;

        #endregion
    }
}
