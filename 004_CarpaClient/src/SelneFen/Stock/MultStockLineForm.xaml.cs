/*
 * Connects the multi-stock line form to a MultStockLineAction. InitializeAction stores four named
 * controls in the partial class's fields. It then sends grid double-click and mouse-enter events,
 * and the clicks of four buttons that have no fields, to the action's handlers.
 */
using CarpaClient.Stock;
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;

namespace SelneFen.Stock
{
    public partial class MultStockLineForm : Form
    {
        /// <summary>
        /// The constructor body is empty; control lookup and event wiring happen only in
        /// InitializeAction.
        /// </summary>
        public MultStockLineForm()
        {
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.HPanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("HPanel");
            this.strhint = this.GetControl<Galbenia.Windows.Controls.TextLabel>("strhint");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            MultStockLineAction __action = (MultStockLineAction)Action;
            // A row double-click and the __button2 click both call doShowDetail, so either path
            // runs the same handler.
            this.grid.RowDoubleClick += new System.EventHandler(__action.doShowDetail);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(__action.doRowMouseEnter);
            this.GetControl<Galbenia.Windows.Controls.Button>("__button1").Click += new System.EventHandler(__action.doFilter);
            this.GetControl<Galbenia.Windows.Controls.Button>("__button2").Click += new System.EventHandler(__action.doShowDetail);
            this.GetControl<Galbenia.Windows.Controls.Button>("__button3").Click += new System.EventHandler(__action.DoShowGrop);
            this.GetControl<Galbenia.Windows.Controls.Button>("__button4").Click += new System.EventHandler(__action.DoCancelShowGrop);
        }
    }
}
