/*
 * Wires a search view with hidden id fields, labels, a text label, a unit drop-down and a grid to
 * PtypeItemSaleSearchAction. Changing the unit, double-clicking a grid row that is not a
 * next-layer double-click, hovering a row and clicking three unnamed buttons are all routed to the
 * action.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;

namespace CarpaClient.Sale
{
    public class PtypeItemSaleSearchForm : Form {
        
        internal global::Galbenia.Windows.Controls.HiddenField billtypeid;
        
        internal global::Galbenia.Windows.Controls.HiddenField dtypeid;
        
        /// <summary>
        /// startdate and enddate are Label controls here, so this form shows the dates rather than
        /// letting the user edit them.
        /// </summary>
        internal global::Galbenia.Windows.Controls.Label startdate;
        
        internal global::Galbenia.Windows.Controls.Label enddate;
        
        internal global::Galbenia.Windows.Controls.TextLabel stype;
        
        internal global::Galbenia.Windows.Controls.DropDownEdit unit;
        
        internal global::Galbenia.Windows.Controls.XWGrid grid;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.billtypeid = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("billtypeid");
            this.dtypeid = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("dtypeid");
            this.startdate = this.GetControl<global::Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = this.GetControl<global::Galbenia.Windows.Controls.Label>("enddate");
            this.stype = this.GetControl<global::Galbenia.Windows.Controls.TextLabel>("stype");
            this.unit = this.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("unit");
            this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
            // The three unnamed buttons are kept only in locals because they are needed just for
            // attaching Click handlers.
            global::Galbenia.Windows.Controls.Button _button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            global::Galbenia.Windows.Controls.Button _button2 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
            global::Galbenia.Windows.Controls.Button _button3 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button3");
            CarpaClient.Sale.PtypeItemSaleSearchAction action = ((CarpaClient.Sale.PtypeItemSaleSearchAction)(this.Action));
            // Selecting a different unit calls onChangeSelected, the only handler in this form
            // attached to an input control.
            this.unit.Change += new System.EventHandler(action.onChangeSelected);
            // doShowDetail is reached two ways, by a qualifying double-click on the grid and by a
            // click on the third unnamed button, so both run the same detail behavior.
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doShowDetail);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            _button1.Click += new System.EventHandler(action.doQueryCond);
            _button2.Click += new System.EventHandler(action.doGridPagerRefresh);
            _button3.Click += new System.EventHandler(action.doShowDetail);
        }
    }
}
