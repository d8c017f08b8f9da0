/*
 * Drives the account selector form through AcAccountSelectorAction: form Closing and Loaded,
 * filtering, tree navigation, grid selection and adding each reach a handler. A query starts from
 * Enter in the filter box or from the __button1 control, and both are bound to doQuery. Selection
 * likewise has two triggers, both bound to doBtnSelectClick: a grid double-click that does not
 * open a next layer, and the __button2 control.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;

namespace CarpaClient.Common {
    public class AcAccountSelectorForm : Form {
        internal TextEdit filter;
        internal TreeView tree;
        internal XWGrid grid;
        internal Button Add;

        protected override void InitializeAction() {
            filter = GetControl<TextEdit>("filter");
            Button queryButton = GetControl<Button>("__button1");
            tree = GetControl<TreeView>("tree");
            grid = GetControl<XWGrid>("grid");
            Add = GetControl<Button>("Add");
            Button selectButton = GetControl<Button>("__button2");
            AcAccountSelectorAction action = (AcAccountSelectorAction)Action;
            Closing += action.thCloseing;
            Loaded += action.doFormLoaded;
            filter.EnterPress += action.doQuery;
            queryButton.Click += action.doQuery;
            tree.SelectionChanged += action.doTreeViewChange;
            grid.NonNextLayerDoubleClick += action.doBtnSelectClick;
            grid.AfterDataBind += action.doGridAfterDataBind;
            Add.Click += action.doAdd;
            selectButton.Click += action.doBtnSelectClick;
        }
    }
}
