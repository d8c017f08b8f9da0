/*
 * Binds a form with a date, start and end buttons, a grid and previous and next buttons to a
 * KaiZhangAction. InitializeAction fetches each control by name. It then routes the two buttons to
 * doStart and doEndStart, and sends the grid's cell-rendering, after-bind, selection, double-click
 * and row-number events to the action. A check-box column's Change event goes to doSaveChange3,
 * and btnPrev and btnNext go to the layer handlers.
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

namespace CarpaClient.Service
{
    public class KaiZhangForm : Form
    {

        internal DateEdit startdate;
        internal Button btnStart;
        internal Button btnEnd;
        /// <summary>
        /// This form's grid field and its lookup name are both Grid with a capital G.
        /// </summary>
        internal XWGrid Grid;
        internal Button btnPrev;
        internal Button btnNext;


        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.startdate  = this.GetControl<DateEdit>("startdate");
            this.btnStart  = this.GetControl<Button>("btnStart");
            this.btnEnd  = this.GetControl<Button>("btnEnd");
            this.Grid  = this.GetControl<XWGrid>("Grid");
            // checkBoxColumn1 is held only in a local, so doSaveChange3 is the form's only link to
            // it after setup.
            Galbenia.Windows.Controls.CheckBoxColumn checkBoxColumn1 = this.GetControl<CheckBoxColumn>("__卍Grid卍checkBoxColumn1");
            this.btnPrev  = this.GetControl<Button>("btnPrev");
            this.btnNext  = this.GetControl<Button>("btnNext");
            KaiZhangAction action = (KaiZhangAction) this.Action;
this.btnStart.Click += new System.EventHandler(action.doStart);
// btnEnd's click goes to doEndStart, not to a method named after the button.
this.btnEnd.Click += new System.EventHandler(action.doEndStart);
// OnCellRendering receives DataGridCellRenderingEventArgs each time the grid raises CellRendering.
this.Grid.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.OnCellRendering);
this.Grid.AfterDataBind += new System.EventHandler(action.OnAfterDataBind);
this.Grid.SelectionChanged += new System.EventHandler(action.OnSelectionChanged);
this.Grid.RowDoubleClick += new System.EventHandler(action.OnRowDoubleClick);
this.Grid.GetRowNo += new System.EventHandler<Galbenia.Windows.Controls.DataGridGetRowNoEventArgs>(action.doGetRowNo);
checkBoxColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doSaveChange3);
// btnPrev and btnNext are plain Buttons, so layer movement here depends entirely on OnPrevLayer
// and OnNextLayer.
this.btnPrev.Click += new System.EventHandler(action.OnPrevLayer);
this.btnNext.Click += new System.EventHandler(action.OnNextLayer);
        }

    }
}
