/*
 * Connects a two-grid form to DataTransfer_XjzhAction. InitializeAction looks up a hidden dbName
 * field, source and target XWGrids each with previous-layer and next-layer buttons, the source
 * grid's multi-select column, two buttons and a RadioButtonList, and keeps eight of them in
 * fields. It then routes twelve events to the action. These cover data binding, layers, selection,
 * double-click and row rendering on the source grid, the multi-select column's Change, rendering
 * and selection on the target grid, and both buttons' clicks.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using Carpa.Silverlight.Action;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using System.Windows.Browser;
using System.ComponentModel;

namespace CarpaClient.Service
{
    /// <summary>
    /// Description for DataTransfer_XjzhForm
    /// </summary>
    [ActionContainer(typeof(DataTransfer_XjzhAction))]
    public class DataTransfer_XjzhForm : Form
    {
        internal HiddenField dbName;
        internal XWGrid gridSource;
        internal XWPrevLayerButton sourcePre;
        internal XWNextLayerButton sourceNext;
        internal XWGrid gridTarget;
        internal XWPrevLayerButton targetPre;
        internal XWNextLayerButton targetNext;
        internal RadioButtonList option;

        public DataTransfer_XjzhForm()
        {

        }

        #region Initialize
        /// <summary>
        /// InitializeAction
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {

            
            var _dbName = GetControl<HiddenField>("dbName");
            
            var _gridSource = GetControl<XWGrid>("gridSource");
            
            // The multi-select column is fetched under its own name rather than through
            // gridSource. It is not stored; its only use is the Change subscription to doCheckBox.
            var __卍gridSource卍multiSelectColumn1 = GetControl<MultiSelectColumn>("__卍gridSource卍multiSelectColumn1");
            
            var _sourcePre = GetControl<XWPrevLayerButton>("sourcePre");
            
            var _sourceNext = GetControl<XWNextLayerButton>("sourceNext");
            
            var _gridTarget = GetControl<XWGrid>("gridTarget");
            
            var _targetPre = GetControl<XWPrevLayerButton>("targetPre");
            
            var _targetNext = GetControl<XWNextLayerButton>("targetNext");
            
            var _button1 = GetControl<Button>("__button1");
            
            var _button2 = GetControl<Button>("__button2");
            
            var _option = GetControl<RadioButtonList>("option");
            
            var action = ((DataTransfer_XjzhAction)(Action));
            this.dbName = _dbName;
            this.gridSource = _gridSource;
            this.sourcePre = _sourcePre;
            this.sourceNext = _sourceNext;
            this.gridTarget = _gridTarget;
            this.targetPre = _targetPre;
            this.targetNext = _targetNext;
            this.option = _option;
            _gridSource.SelectionChanged += action.doSelectSource;
            _gridSource.AfterDataBind += action.bindAfterSource;
            // The source grid has two layer events wired to two different methods: LayerChanging
            // goes to doLayerChage and LayerChange goes to doLayerChange.
            _gridSource.LayerChanging += action.doLayerChage;
            _gridSource.LayerChange += action.doLayerChange;
            _gridSource.RowDoubleClick += action.doDoubleSource;
            // BeforeDataBind goes to bindHistoryData, while AfterDataBind, wired above, goes to
            // bindAfterSource. The two bind events of the source grid therefore reach separate
            // action methods.
            _gridSource.BeforeDataBind += action.bindHistoryData;
            _gridSource.RowRendering += action.doRending;
            __卍gridSource卍multiSelectColumn1.Change += action.doCheckBox;
            // Both grids pass RowRendering to the same doRending method, so that handler runs for
            // rows of either grid.
            _gridTarget.RowRendering += action.doRending;
            _gridTarget.SelectionChanged += action.doSelectTarget;
            // Neither unnamed button is kept in a field. __button1 triggers doSpecialInfo and
            // __button2 triggers doTransfer.
            _button1.Click += action.doSpecialInfo;
            _button2.Click += action.doTransfer;
        
        }
        #endregion
    
    }
}
