/*
 * Wires the tax info selector to TaxInfoSelectorAction. onLoading runs on the form's Loading
 * event. Filtering runs on Enter in the filter box or from the __button1 control. A row
 * double-click calls doRowDblClick, while the __button2 control calls doBtnSelectClick.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common {
    public class TaxInfoSelectorForm : Form {
        internal TextEdit filter;
        internal XWGrid grid;

        protected override void InitializeAction() {
            filter = GetControl<TextEdit>("filter");
            Button filterButton = GetControl<Button>("__button1");
            grid = GetControl<XWGrid>("grid");
            Button selectButton = GetControl<Button>("__button2");
            TaxInfoSelectorAction action = (TaxInfoSelectorAction)Action;
            Loading += action.onLoading;
            filter.EnterPress += action.doFilter;
            filterButton.Click += action.doFilter;
            grid.RowDoubleClick += action.doRowDblClick;
            selectButton.Click += action.doBtnSelectClick;
        }
    }
}
