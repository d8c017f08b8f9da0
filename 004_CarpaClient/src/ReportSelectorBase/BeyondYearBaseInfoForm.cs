/*
 * Connects a filterable, layered selection grid to BeyondYearBaseInfoAction. After fetching the
 * filter box, the grid, its checkbox column and the layer buttons, InitializeAction sends form
 * load, filtering, cell editing, row Enter and double-click, layer changes, pre-bind data loading,
 * checkbox changes and confirmation to the action.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;

namespace CarpaClient.ReportSelectorBase
{
    public class BeyondYearBaseInfoForm : Form {
        
        internal global::Galbenia.Windows.Controls.TextEdit filter;
        
        internal global::Galbenia.Windows.Controls.XWGrid grid;
        
        internal global::Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        
        internal global::Galbenia.Windows.Controls.XWNextLayerButton btnNext;

        /// <summary>
        /// Fields are assigned before any subscription, since filter.EnterPress and the grid events
        /// are attached through those fields and a null field would throw NullReferenceException.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.filter = this.GetControl<global::Galbenia.Windows.Controls.TextEdit>("filter");
            global::Galbenia.Windows.Controls.Button _button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
            global::Galbenia.Windows.Controls.MultiSelectColumn _卍grid卍multiSelectColumn1 = this.GetControl<global::Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.btnPre = this.GetControl<global::Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<global::Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            global::Galbenia.Windows.Controls.Button _button2 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
            CarpaClient.ReportSelectorBase.BeyondYearBaseInfoAction action = ((CarpaClient.ReportSelectorBase.BeyondYearBaseInfoAction)(this.Action));
            this.Loaded += new System.EventHandler(action.doFormLoaded);
            // Filtering runs through doFilter both when Enter is pressed in the filter box and
            // when the first unnamed button is clicked, so the two paths share one implementation.
            this.filter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doFilter);
            _button1.Click += new System.EventHandler(action.doFilter);
            this.grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            // RowEnterPress supplies CancelEventArgs, so doEnterPress can set Cancel on the event.
            this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doEnterPress);
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doRowDbClick);
            this.grid.LayerChanging += new System.EventHandler<Galbenia.Windows.Controls.XWGridLayerChangingEventArgs>(action.DoLayerChanging);
            this.grid.BeforeDataBind += new System.EventHandler(action.doBindHistoryData);
            _卍grid卍multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheckBox);
            // The second unnamed button confirms through doConfirm; it is fetched after the layer
            // buttons, and its handler is attached last.
            _button2.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
