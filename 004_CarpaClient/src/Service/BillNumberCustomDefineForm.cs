/*
 * Looks up the controls of a bill number settings form and hands its user events to one
 * BillNumberCustomDefineAction. Nine category buttons share a single handler, doChangeCategory.
 * The grid passes row double-clicks, data binding and cell rendering to the action. Five unnamed
 * buttons cover clearing, settings, applying, clearing all and configuration. The HiddenField
 * currentType, the currentCategory label and the five lable fields are only fetched here and get
 * no handlers in this method.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{
    public class BillNumberCustomDefineForm : Form
    {
        internal HiddenField currentType;
        internal Button limit_menu_sale;
        internal Button limit_menu_buy;
        internal Button limit_menu_stock;
        internal Button limit_menu_repair;
        internal Button limit_menu_come;
        internal Button limit_menu_finance;
        internal Button limit_menu_repair1;
        internal Button other;
        internal Button limit_menu_fixe;
        internal Label currentCategory;
        internal XWGrid grid;
        internal TextLabel lable1;
        internal TextLabel lable2;
        internal TextLabel lable3;
        internal TextLabel lable4;
        internal TextLabel lable5;

        protected override void InitializeAction()
        {
            currentType = GetControl<HiddenField>("currentType");
            limit_menu_sale = GetControl<Button>("limit_menu_sale");
            limit_menu_buy = GetControl<Button>("limit_menu_buy");
            limit_menu_stock = GetControl<Button>("limit_menu_stock");
            limit_menu_repair = GetControl<Button>("limit_menu_repair");
            limit_menu_come = GetControl<Button>("limit_menu_come");
            limit_menu_finance = GetControl<Button>("limit_menu_finance");
            limit_menu_repair1 = GetControl<Button>("limit_menu_repair1");
            other = GetControl<Button>("other");
            limit_menu_fixe = GetControl<Button>("limit_menu_fixe");
            currentCategory = GetControl<Label>("currentCategory");
            grid = GetControl<XWGrid>("grid");
            // These five buttons are found by their generated keys and held only as locals. Their
            // local names follow the handlers they are wired to below.
            Button clearButton = GetControl<Button>("__button1");
            Button settingsButton = GetControl<Button>("__button2");
            Button applyButton = GetControl<Button>("__button3");
            Button clearAllButton = GetControl<Button>("__button4");
            Button configButton = GetControl<Button>("__button5");
            lable1 = GetControl<TextLabel>("lable1");
            lable2 = GetControl<TextLabel>("lable2");
            lable3 = GetControl<TextLabel>("lable3");
            lable4 = GetControl<TextLabel>("lable4");
            lable5 = GetControl<TextLabel>("lable5");
            BillNumberCustomDefineAction action = (BillNumberCustomDefineAction)Action;
            // All nine category buttons, including other and limit_menu_fixe, subscribe to the
            // same handler. Adding a category button takes both a field lookup above and a
            // subscription line here.
            limit_menu_sale.Click += action.doChangeCategory;
            limit_menu_buy.Click += action.doChangeCategory;
            limit_menu_stock.Click += action.doChangeCategory;
            limit_menu_repair.Click += action.doChangeCategory;
            limit_menu_come.Click += action.doChangeCategory;
            limit_menu_finance.Click += action.doChangeCategory;
            limit_menu_repair1.Click += action.doChangeCategory;
            other.Click += action.doChangeCategory;
            limit_menu_fixe.Click += action.doChangeCategory;
            // Double-clicking a grid row and pressing the settings button both run showSettings,
            // so the two ways into the settings view share one code path.
            grid.RowDoubleClick += action.showSettings;
            grid.AfterDataBind += action.doAfter;
            grid.CellRendering += action.doCellRendering;
            clearButton.Click += action.doClear;
            settingsButton.Click += action.showSettings;
            applyButton.Click += action.applyto;
            clearAllButton.Click += action.clearall;
            configButton.Click += action.config;
        }

        public BillNumberCustomDefineForm()
        {
        }
    }
}
