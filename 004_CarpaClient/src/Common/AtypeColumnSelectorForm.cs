/*
 * Connects a filterable, layered selection grid with a multi-select column to an
 * AtypeColumnSelectorAction. Filtering runs from Enter in the text box or from the first unnamed
 * button, and both call doFilter. The grid calls doBindHistoryData before binding. Row Enter and
 * double-click go to two different handlers, doRowDblClick and doRowDbl_Click. The three add
 * buttons each have their own handler, and the second unnamed button calls doBtnSelectClick.
 */
using System;
using System.Windows;
using System.ComponentModel;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;

namespace CarpaClient.Common
{
    /// <summary>
    /// 类别列表列选择界面
    /// </summary>
    public class AtypeColumnSelectorForm : Form
    {
        internal HiddenField mAty;
        internal TextEdit filter;
        internal XWGrid grid;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;
        internal Button btnAdd;
        internal HSpacer HSpacerAdd;
        internal Button btnAddLeaf;
        internal Button btnAddType;

        #region Component Initialization

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.mAty = GetControl<HiddenField>("mAty");
            this.filter = GetControl<TextEdit>("filter");
            Button button1 = GetControl<Button>("__button1");
            this.grid = GetControl<XWGrid>("grid");
            // The multi-select column is looked up by a composite name that includes the grid's
            // name, and it is kept only as a local for wiring its Change event.
            MultiSelectColumn multiSelectColumn1 = GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.btnPre = GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = GetControl<XWNextLayerButton>("btnNext");
            this.btnAdd = GetControl<Button>("btnAdd");
            this.HSpacerAdd = GetControl<HSpacer>("HSpacerAdd");
            this.btnAddLeaf = GetControl<Button>("btnAddLeaf");
            this.btnAddType = GetControl<Button>("btnAddType");
            Button button2 = GetControl<Button>("__button2");
            AtypeColumnSelectorAction action = (AtypeColumnSelectorAction)this.Action;

            // This form subscribes to Loading, where the other forms here use Loaded.
            this.Loading += new EventHandler(action.DoFormLoading);
            this.filter.EnterPress += new EventHandler<EnterPressEventArgs>(action.doFilter);
            button1.Click += new EventHandler(action.doFilter);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            // Enter on a row and double-click go to two methods with near-identical names, so any
            // change to row confirmation must check both.
            this.grid.RowEnterPress += new EventHandler<CancelEventArgs>(action.doRowDblClick);
            this.grid.RowDoubleClick += new EventHandler(action.doRowDbl_Click);
            // BeforeDataBind lets doBindHistoryData act before the grid binds its data.
            this.grid.BeforeDataBind += new EventHandler(action.doBindHistoryData);
            // Change on the multi-select column carries ColumnChangeEventArgs to doCheckSelect.
            multiSelectColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.doCheckSelect);
            this.btnAdd.Click += new EventHandler(action.doAddAtype);
            this.btnAddLeaf.Click += new EventHandler(action.doAddLeaf);
            this.btnAddType.Click += new EventHandler(action.doAddType);
            button2.Click += new EventHandler(action.doBtnSelectClick);
        }
        #endregion
    }
}
