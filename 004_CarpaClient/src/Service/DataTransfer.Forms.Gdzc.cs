/*
 * Sets up a transfer form with a source grid and a target grid, each with layer navigation
 * buttons, plus a hidden database-name field and an option list. Events on the source grid cover
 * selection, data binding before and after, layer changing and changed, row double-click and
 * rendering, and check changes in its multi-select column. The target grid gets rendering and
 * selection handlers only. Two unnamed buttons run doSpecialInfo and doTransfer.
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
    public class DataTransfer_GdzcForm : Form
    {
        internal HiddenField dbName;
        internal XWGrid gridSource;
        internal XWPrevLayerButton sourcePre;
        internal XWNextLayerButton sourceNext;
        internal XWGrid gridTarget;
        internal XWPrevLayerButton targetPre;
        internal XWNextLayerButton targetNext;
        internal RadioButtonList option;

        public DataTransfer_GdzcForm()
        {
        }

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            dbName = this.GetControl<HiddenField>("dbName");
            gridSource = this.GetControl<XWGrid>("gridSource");
            // The multi-select column is looked up by a compound name that includes gridSource and
            // is kept only to hook its Change event.
            var multiSelectColumn = this.GetControl<MultiSelectColumn>("__卍gridSource卍multiSelectColumn1");
            sourcePre = this.GetControl<XWPrevLayerButton>("sourcePre");
            sourceNext = this.GetControl<XWNextLayerButton>("sourceNext");
            gridTarget = this.GetControl<XWGrid>("gridTarget");
            targetPre = this.GetControl<XWPrevLayerButton>("targetPre");
            targetNext = this.GetControl<XWNextLayerButton>("targetNext");
            var button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            var button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            option = this.GetControl<RadioButtonList>("option");
            
            

            // The cast throws InvalidCastException unless the attached action is a
            // DataTransfer_GdzcAction.
            DataTransfer_GdzcAction action = (DataTransfer_GdzcAction)this.Action;

            

            gridSource.SelectionChanged += action.doSelectSource;
            gridSource.AfterDataBind += action.bindAfterSource;
            // LayerChanging goes to doLayerChage and LayerChange goes to doLayerChange, two
            // distinct handlers, one for each event.
            gridSource.LayerChanging += action.doLayerChage;
            gridSource.LayerChange +=  action.doLayerChange;
            gridSource.RowDoubleClick += action.doDoubleSource;
            // BeforeDataBind calls bindHistoryData and AfterDataBind calls bindAfterSource, so
            // both run around every bind of the source grid.
            gridSource.BeforeDataBind += action.bindHistoryData;
            gridSource.RowRendering += action.doRending;
            multiSelectColumn.Change += action.doCheckBox;

            // doRending is attached to both grids, so its per-row work applies to source and
            // target rows alike.
            gridTarget.RowRendering += action.doRending;
            gridTarget.SelectionChanged += action.doSelectTarget;

            // The buttons are locals, so nothing outside this method holds them once their click
            // handlers are attached.
            button1.Click += action.doSpecialInfo;
            button2.Click += action.doTransfer;
            

        }
    }
}
