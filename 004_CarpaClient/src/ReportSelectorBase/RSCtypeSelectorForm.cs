/*
 * Binds a filterable grid with a multi-select column and layer buttons to an
 * RSCtypeSelectorAction. InitializeAction looks up each control by key, casts Action, then
 * subscribes the action's handlers. Filtering, row entry, layer changes, data binding, row
 * rendering, checkbox changes and confirmation all go to that one action, which therefore holds
 * any state shared between these events.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using CarpaClient.Common;
using System.Windows.Controls.Primitives;
using CarpaClient.Controls;
using CarpaClient.Utils;

namespace CarpaClient.ReportSelectorBase
{
    public class RSCtypeSelectorForm : Form
    {
        internal TextEdit filter;
        internal FXGrid grid;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;

        #region Initialize Code
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.filter = this.GetControl<TextEdit>("filter");
            Button __button1 = this.GetControl<Button>("__button1");
            this.grid = this.GetControl<FXGrid>("grid");
            // The multi-select column is kept only as a local, since its sole use here is to
            // attach its Change event below.
            MultiSelectColumn __卍grid卍multiSelectColumn1 = this.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.btnPre = this.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<XWNextLayerButton>("btnNext");
            Button __button2 = this.GetControl<Button>("__button2");
            RSCtypeSelectorAction action_ = (RSCtypeSelectorAction)this.Action;
			// doFilter is bound both as EventHandler<EnterPressEventArgs> and, on the next line,
			// as plain EventHandler, so its second parameter must accept EventArgs. Pressing Enter
			// in the filter and clicking __button1 therefore run the same filtering path.
			this.filter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action_.doFilter);
			__button1.Click += new System.EventHandler(action_.doFilter);
			this.grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action_.doGridCellBeginEdit);
			this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action_.doEnterPress);
			this.grid.NonNextLayerDoubleClick += new System.EventHandler(action_.doRowDbClick);
			this.grid.LayerChanging += new System.EventHandler<Galbenia.Windows.Controls.XWGridLayerChangingEventArgs>(action_.DoLayerChanging);
			// doBindHistoryData is attached to BeforeDataBind, so it runs ahead of each bind of
			// the grid.
			this.grid.BeforeDataBind += new System.EventHandler(action_.doBindHistoryData);
			this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action_.doRowRendering);
			__卍grid卍multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action_.doCheckBox);
			// __button2 only confirms the selection; the layer buttons btnPre and btnNext get no
			// handler in this method.
			__button2.Click += new System.EventHandler(action_.doConfirm);
		}
        #endregion
    }
}
