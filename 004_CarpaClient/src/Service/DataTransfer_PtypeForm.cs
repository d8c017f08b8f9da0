/*
 * Sets up a two-grid transfer screen for DataTransfer_PtypeAction. It has a source grid with layer
 * buttons and a multi-select column, a target grid with its own layer buttons, a hidden dbName
 * field, an option list and two buttons. Every control is fetched by name first, then eight
 * source-side handlers, two target-side ones and the two button clicks are subscribed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.Service {
    public class DataTransfer_PtypeForm:Form {
        internal Galbenia.Windows.Controls.HiddenField dbName;
        internal Galbenia.Windows.Controls.XWGrid gridSource;
        internal Galbenia.Windows.Controls.XWPrevLayerButton sourcePre;
        internal Galbenia.Windows.Controls.XWNextLayerButton sourceNext;
        internal Galbenia.Windows.Controls.XWGrid gridTarget;
        internal Galbenia.Windows.Controls.XWPrevLayerButton targetPre;
        internal Galbenia.Windows.Controls.XWNextLayerButton targetNext;
        internal Galbenia.Windows.Controls.RadioButtonList option;
        protected override void InitializeAction() {
            this.dbName = base.GetControl<Galbenia.Windows.Controls.HiddenField>("dbName");
            this.gridSource = base.GetControl<Galbenia.Windows.Controls.XWGrid>("gridSource");
            // The multi-select column is fetched as its own named control and kept in a local. Its
            // Change subscription to doCheckBox is the only reference this class holds to it.
            Galbenia.Windows.Controls.MultiSelectColumn __卍gridSource卍multiSelectColumn1 = base.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍gridSource卍multiSelectColumn1");
            this.sourcePre = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("sourcePre");
            this.sourceNext = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("sourceNext");
            this.gridTarget = base.GetControl<Galbenia.Windows.Controls.XWGrid>("gridTarget");
            this.targetPre = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("targetPre");
            this.targetNext = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("targetNext");
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            this.option = base.GetControl<Galbenia.Windows.Controls.RadioButtonList>("option");
            DataTransfer_PtypeAction action = ((DataTransfer_PtypeAction)(this.Action));
            this.gridSource.SelectionChanged += new System.EventHandler(action.doSelectSource);
            this.gridSource.AfterDataBind += new System.EventHandler(action.bindAfterSource);
            // LayerChanging and LayerChange feed two distinct handlers, doLayerChage and
            // doLayerChange, each taking its own event-args type. Exchanging them would fail to
            // compile rather than misroute events.
            this.gridSource.LayerChanging += new System.EventHandler<Galbenia.Windows.Controls.XWGridLayerChangingEventArgs>(action.doLayerChage);
            this.gridSource.LayerChange += new System.EventHandler<Galbenia.Windows.Controls.XWGridLayerChangeEventArgs>(action.doLayerChange);
            this.gridSource.RowDoubleClick += new System.EventHandler(action.doDoubleSource);
            // Subscribing BeforeDataBind after AfterDataBind has no effect on their run order,
            // because they are separate events that the grid raises in its own sequence.
            this.gridSource.BeforeDataBind += new System.EventHandler(action.bindHistoryData);
            this.gridSource.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRending);
            __卍gridSource卍multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheckBox);
            // doRending is attached to both grids' RowRendering, so one handler serves rows from
            // either grid, and editing it changes both.
            this.gridTarget.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRending);
            // The target grid receives only rendering and selection handlers. Layer, double-click
            // and check-box events are wired on the source grid alone.
            this.gridTarget.SelectionChanged += new System.EventHandler(action.doSelectTarget);
            // __button1 runs doSpecialInfo and __button2 runs doTransfer. Neither button is kept
            // in a field.
            __button1.Click += new System.EventHandler(action.doSpecialInfo);
            __button2.Click += new System.EventHandler(action.doTransfer);
        }
    }
}
