/*
 * Sets up a two-grid transfer form for DataTransfer_DtypeAction. The layered source grid has a
 * multi-select column, and both the source and target grids have previous and next layer buttons.
 * The form also holds two action buttons and an option list. Source-grid selection, binding, layer
 * moves, double-clicks and rendering, check-column changes and target selection all go to the
 * action.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{
	public class DataTransfer_DtypeForm:Form
	{
		internal HiddenField dbName;
		internal XWGrid gridSource;
		internal XWPrevLayerButton sourcePre;
		internal XWNextLayerButton sourceNext;
		internal XWGrid gridTarget;
		internal XWPrevLayerButton targetPre;
		internal XWNextLayerButton targetNext;
		internal RadioButtonList option;

		protected override void InitializeAction()
		{
			this.dbName = this.GetControl<HiddenField>("dbName");
			this.gridSource = this.GetControl<XWGrid>("gridSource");
			// The multi-select column is fetched as its own control because its Change event is
			// raised by the column, not by the grid.
			MultiSelectColumn __卍gridSource卍multiSelectColumn1 = this.GetControl<MultiSelectColumn>("__卍gridSource卍multiSelectColumn1");
			this.sourcePre = this.GetControl<XWPrevLayerButton>("sourcePre");
			this.sourceNext = this.GetControl<XWNextLayerButton>("sourceNext");
			this.gridTarget = this.GetControl<XWGrid>("gridTarget");
			this.targetPre = this.GetControl<XWPrevLayerButton>("targetPre");
			this.targetNext = this.GetControl<XWNextLayerButton>("targetNext");
			Button __button1 = this.GetControl<Button>("__button1");
			Button __button2 = this.GetControl<Button>("__button2");
			this.option = this.GetControl<RadioButtonList>("option");
			DataTransfer_DtypeAction action = (DataTransfer_DtypeAction)this.Action;
            this.gridSource.SelectionChanged += new System.EventHandler(action.doSelectSource);
            this.gridSource.AfterDataBind += new System.EventHandler(action.bindAfterSource);
            // LayerChanging and LayerChange take different argument types and go to separate
            // handlers, doLayerChage and doLayerChange.
            this.gridSource.LayerChanging += new System.EventHandler<Galbenia.Windows.Controls.XWGridLayerChangingEventArgs>(action.doLayerChage);
            this.gridSource.LayerChange += new System.EventHandler<Galbenia.Windows.Controls.XWGridLayerChangeEventArgs>(action.doLayerChange);
            this.gridSource.RowDoubleClick += new System.EventHandler(action.doDoubleSource);
            // On gridSource, BeforeDataBind goes to bindHistoryData and AfterDataBind goes to
            // bindAfterSource.
            this.gridSource.BeforeDataBind += new System.EventHandler(action.bindHistoryData);
            this.gridSource.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRending);
            __卍gridSource卍multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheckBox);
            // Both grids share doRending, so that handler receives rows from either grid and can
            // only tell them apart by sender.
            this.gridTarget.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRending);
            this.gridTarget.SelectionChanged += new System.EventHandler(action.doSelectTarget);
            __button1.Click += new System.EventHandler(action.doSpecialInfo);
            __button2.Click += new System.EventHandler(action.doTransfer);
		}
	}
}
