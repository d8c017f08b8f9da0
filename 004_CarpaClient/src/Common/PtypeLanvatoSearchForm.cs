/*
 * Sets up a searchable tree grid screen: a search box, a query button, a LanvatoTreeGrid, and
 * select and expand buttons. All of them forward their events to a PtypeLanvatoSearchAction. Form
 * load, Enter in the search box, and several grid events are wired alongside the button clicks.
 */
namespace CarpaClient.Common {
    using System;
    using Galbenia.Windows.Controls;


    /// <summary>
    /// PtypeLanvatoSearchForm
    /// </summary>	
    public class PtypeLanvatoSearchForm : Form {
        internal HiddenField filter;
        internal TextEdit search;
        internal CarpaClient.Controls.LanvatoTreeGrid grid;
        internal Button btnExpandCurrent;
        internal Button btnExpandAll;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.filter = this.GetControl<HiddenField>("filter");
            this.search = this.GetControl<TextEdit>("search");
            // Controls named with a double underscore are held only in locals, so outside this
            // method they are reachable only through their handlers.
            Button button1 = this.GetControl<Button>("__button1");
            this.grid = this.GetControl<CarpaClient.Controls.LanvatoTreeGrid>("grid");
            Button button2 = this.GetControl<Button>("__button2");
            this.btnExpandCurrent = this.GetControl<Button>("btnExpandCurrent");
            this.btnExpandAll = this.GetControl<Button>("btnExpandAll");
            PtypeLanvatoSearchAction action = (PtypeLanvatoSearchAction)this.Action;
            this.Loaded += new EventHandler(action.doFormLoaded);
            this.search.EnterPress += new EventHandler<EnterPressEventArgs>(action.doFilter);
            button1.Click += new EventHandler(action.doQuery);
            // RowEnterPress passes CancelEventArgs, so doEnterPress can set Cancel, which the grid
            // can read once the event returns.
            this.grid.RowEnterPress += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doEnterPress);
            this.grid.NonNextLayerDoubleClick += new EventHandler(action.doRowDbClick);
            // BeforeDataBind is raised ahead of binding, which gives doBindHistoryData a point to
            // act before rows are bound.
            this.grid.BeforeDataBind += new EventHandler(action.doBindHistoryData);
            this.grid.SelectionChanged += new EventHandler(action.doGridRowSelectChanged);
            button2.Click += new EventHandler(action.doBtnSelectClick);
            this.btnExpandCurrent.Click += new EventHandler(action.doOpenCur);
            this.btnExpandAll.Click += new EventHandler(action.doOpenAll);
        }
    }
    
}
