/*
 * Binds a data transfer form to DataTransferAction. The source and target grids each have their
 * own layer navigation buttons. The source grid carries most of the handlers: selection, before
 * and after data binding, layer changes, double-click, row drawing and a multi-select column's
 * checkbox change. The target grid shares the row-drawing handler and has its own selection
 * handler, and two buttons run doSpecialInfo and doTransfer.
 */
using SelneFen.Tray;
namespace CarpaClient.Service
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Windows.Resources;
    

    public class DataTransferForm : Form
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
            this.dbName = base.GetControl<HiddenField>("dbName");
            this.gridSource = base.GetControl<XWGrid>("gridSource");
            // The multi-select column is looked up by a generated name that contains gridSource;
            // this string must match the name the column has in the layout.
            MultiSelectColumn multiSelectColumn1 = base.GetControl<MultiSelectColumn>("__卍gridSource卍multiSelectColumn1");
            this.sourcePre = base.GetControl<XWPrevLayerButton>("sourcePre");
            this.sourceNext = base.GetControl<XWNextLayerButton>("sourceNext");
            this.gridTarget = base.GetControl<XWGrid>("gridTarget");
            this.targetPre = base.GetControl<XWPrevLayerButton>("targetPre");
            this.targetNext = base.GetControl<XWNextLayerButton>("targetNext");
            Button __button1 = base.GetControl<Button>("__button1");
            Button __button2 = base.GetControl<Button>("__button2");
            this.option = base.GetControl<RadioButtonList>("option");
            // var still yields DataTransferAction, so the cast throws InvalidCastException for any
            // other action type.
            var action = (DataTransferAction)base.Action;
            this.gridSource.SelectionChanged += new EventHandler(action.doSelectSource);
            this.gridSource.AfterDataBind += new EventHandler(action.bindAfterSource);
            // LayerChanging and LayerChange go to two distinct handlers that take different
            // argument types: XWGridLayerChangingEventArgs and XWGridLayerChangeEventArgs.
            this.gridSource.LayerChanging += new EventHandler<XWGridLayerChangingEventArgs>(action.doLayerChage);
            this.gridSource.LayerChange += new EventHandler<XWGridLayerChangeEventArgs>(action.doLayerChange);
            this.gridSource.RowDoubleClick += new EventHandler(action.doDoubleSource);
            this.gridSource.BeforeDataBind += new EventHandler(action.bindHistoryData);
            this.gridSource.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.doRending);
            multiSelectColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.doCheckBox);
            // doRending is attached to both grids, so it receives row-rendering calls from both
            // the source grid and the target grid.
            this.gridTarget.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.doRending);
            this.gridTarget.SelectionChanged += new EventHandler(action.doSelectTarget);
            __button1.Click += new EventHandler(action.doSpecialInfo);
            __button2.Click += new EventHandler(action.doTransfer);
        }

    }

}
