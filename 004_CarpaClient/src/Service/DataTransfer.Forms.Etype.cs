/*
 * Wires a transfer form that has a source grid and a target grid, each with previous and next
 * layer buttons, plus a hidden database-name field, an option list and two unnamed buttons. The
 * source grid reports selection, the steps before and after data binding, both layer events, row
 * double-clicks and row rendering, and its multi-select column reports check changes. The target
 * grid reports only rendering and selection. The two buttons run doSpecialInfo and doTransfer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using System.Windows.Browser;

namespace CarpaClient.Service
{
    public class DataTransfer_EtypeForm : Form
    {
        internal HiddenField dbName;
        internal XWGrid gridSource;
        internal XWPrevLayerButton sourcePre;
        internal XWNextLayerButton sourceNext;
        internal XWGrid gridTarget;
        internal XWPrevLayerButton targetPre;
        internal XWNextLayerButton targetNext;
        internal RadioButtonList option;

        public DataTransfer_EtypeForm()
        {
        }

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            dbName = this.GetControl<HiddenField>("dbName");
            gridSource = this.GetControl<XWGrid>("gridSource");
            // The column is found by a compound name that contains gridSource. It stays a local
            // because only its Change event is used.
            var multiSelectColumn = this.GetControl<MultiSelectColumn>("__卍gridSource卍multiSelectColumn1");
            sourcePre = this.GetControl<XWPrevLayerButton>("sourcePre");
            sourceNext = this.GetControl<XWNextLayerButton>("sourceNext");
            gridTarget = this.GetControl<XWGrid>("gridTarget");
            targetPre = this.GetControl<XWPrevLayerButton>("targetPre");
            targetNext = this.GetControl<XWNextLayerButton>("targetNext");
            var button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            var button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            option = this.GetControl<RadioButtonList>("option");
            
            

            // The cast throws InvalidCastException if the action is not a
            // DataTransfer_EtypeAction.
            DataTransfer_EtypeAction action = (DataTransfer_EtypeAction)this.Action;

            

            gridSource.SelectionChanged += action.doSelectSource;
            gridSource.AfterDataBind += action.bindAfterSource;
            // The two layer events have separate handlers, doLayerChage for LayerChanging and
            // doLayerChange for LayerChange, so each stage gets its own callback.
            gridSource.LayerChanging += action.doLayerChage;
            gridSource.LayerChange +=  action.doLayerChange;
            gridSource.RowDoubleClick += action.doDoubleSource;
            // bindHistoryData runs before each source bind and bindAfterSource runs after it, so
            // the two bracket every refresh of gridSource.
            gridSource.BeforeDataBind += action.bindHistoryData;
            gridSource.RowRendering += action.doRending;
            multiSelectColumn.Change += action.doCheckBox;

            // Both grids share doRending, so its per-row logic runs for rows in either grid.
            gridTarget.RowRendering += action.doRending;
            gridTarget.SelectionChanged += action.doSelectTarget;

            // button1 and button2 are locals, so their click handlers are the only link to them
            // once this method returns.
            button1.Click += action.doSpecialInfo;
            button2.Click += action.doTransfer;
            

        }
    }
}
