/*
 * Binds the selector form's controls by name into internal fields, then routes their events to
 * KtypeColumnSelectorAction. Filtering can start two ways, Enter in filter or a click on
 * __button1, and both go to doFilter. A grid double click, Enter on a row and a checkbox change in
 * the multi-select column each have their own handler.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    public class KtypeColumnSelectorForm : Form
    {
        internal HiddenField mKty;
        internal TextEdit filter;
        internal XWGrid grid;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;
        internal Button btnAdd;
        internal HSpacer AddKtypeHSpace;

        protected override void InitializeAction()
        {
            mKty = GetControl<HiddenField>(nameof(mKty));
            filter = GetControl<TextEdit>(nameof(filter));
            Button __button1 = GetControl<Button>(nameof(__button1));
            grid = GetControl<XWGrid>(nameof(grid));
            // Fetched by its literal composite name rather than nameof, since no field carries
            // that name; it stays local and serves only to attach doCheckSelect.
            MultiSelectColumn multiSelectColumn1 = GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            btnPre = GetControl<XWPrevLayerButton>(nameof(btnPre));
            btnNext = GetControl<XWNextLayerButton>(nameof(btnNext));
            btnAdd = GetControl<Button>(nameof(btnAdd));
            AddKtypeHSpace = GetControl<HSpacer>(nameof(AddKtypeHSpace));
            Button __button2 = GetControl<Button>(nameof(__button2));
            KtypeColumnSelectorAction __action = (KtypeColumnSelectorAction)Action;
            Loading += __action.onLoading;
            filter.EnterPress += __action.doFilter;
            __button1.Click += __action.doFilter;
            grid.NonNextLayerDoubleClick += __action.doRowDblClick;
            grid.RowEnterPress += __action.doRowEnterPress;
            multiSelectColumn1.Change += __action.doCheckSelect;
            btnAdd.Click += __action.doAddKtype;
            __button2.Click += __action.doBtnSelectClick;
        }
    }
}
