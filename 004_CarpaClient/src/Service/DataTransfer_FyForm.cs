/*
 * Sets up a two-grid transfer screen for DataTransfer_FyAction. It has a source grid with layer
 * buttons and a multi-select column, a target grid with its own layer buttons, a hidden dbName
 * field, an option list and two buttons. InitializeAction fetches every control by name, then
 * subscribes eight source-side handlers, two target-side ones and the two button clicks.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.Service {
    public class DataTransfer_FyForm:Form {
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
            // The multi-select column is looked up as a separately named control and held in a
            // local. Only its Change subscription, sent to doCheckBox with ColumnChangeEventArgs,
            // keeps it referenced from this class.
            Galbenia.Windows.Controls.MultiSelectColumn __卍gridSource卍multiSelectColumn1 = base.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍gridSource卍multiSelectColumn1");
            this.sourcePre = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("sourcePre");
            this.sourceNext = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("sourceNext");
            this.gridTarget = base.GetControl<Galbenia.Windows.Controls.XWGrid>("gridTarget");
            this.targetPre = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("targetPre");
            this.targetNext = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("targetNext");
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            this.option = base.GetControl<Galbenia.Windows.Controls.RadioButtonList>("option");
            DataTransfer_FyAction action = ((DataTransfer_FyAction)(this.Action));
            this.gridSource.SelectionChanged += new System.EventHandler(action.doSelectSource);
            this.gridSource.AfterDataBind += new System.EventHandler(action.bindAfterSource);
            // LayerChanging and LayerChange go to two different handlers, doLayerChage and
            // doLayerChange, with different argument types. Swapping them would not compile, since
            // each delegate needs its own event-args type.
            this.gridSource.LayerChanging += new System.EventHandler<Galbenia.Windows.Controls.XWGridLayerChangingEventArgs>(action.doLayerChage);
            this.gridSource.LayerChange += new System.EventHandler<Galbenia.Windows.Controls.XWGridLayerChangeEventArgs>(action.doLayerChange);
            this.gridSource.RowDoubleClick += new System.EventHandler(action.doDoubleSource);
            // BeforeDataBind is subscribed after AfterDataBind, but subscription order across
            // different events does not decide which runs first. The grid raises them in its own
            // sequence.
            this.gridSource.BeforeDataBind += new System.EventHandler(action.bindHistoryData);
            this.gridSource.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRending);
            __卍gridSource卍multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheckBox);
            // Both grids' RowRendering events share doRending, so that one handler renders rows of
            // either grid, and any change to it affects both.
            this.gridTarget.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRending);
            // The target grid gets only rendering and selection handlers. Layer changes,
            // double-clicks and check-box changes are wired on the source side alone.
            this.gridTarget.SelectionChanged += new System.EventHandler(action.doSelectTarget);
            // __button1 triggers doSpecialInfo and __button2 triggers doTransfer. Both buttons
            // live only in locals.
            __button1.Click += new System.EventHandler(action.doSpecialInfo);
            __button2.Click += new System.EventHandler(action.doTransfer);
        }
    }
}
