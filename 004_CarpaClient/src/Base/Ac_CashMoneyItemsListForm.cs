/*
 * Sets up the cash-money items list form: a layered grid plus add, copy, edit, category and delete
 * buttons, all driven by Ac_CashMoneyItemsListAction. InitializeAction first fills every internal
 * field from the control of the same name, then casts Action and attaches handlers. Grid layer
 * changes, row hover and row double-click each go to their own handler, and each of the five
 * buttons maps to its own handler.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base {
    public class Ac_CashMoneyItemsListForm : Form {
        internal Label typePath;
        internal XWGrid grid;
        internal ReportAction Ac_CashMoneyItems;
        internal HSpacer printPannel;
        internal XWNextLayerButton layername;
        internal Button btnAddNew;
        internal Button btnCopy;
        internal Button btnEdit;
        internal Button btnCatetory;
        internal Button btnDelete;

        protected override void InitializeAction() {
            typePath = GetControl<Label>("typePath");
            grid = GetControl<XWGrid>("grid");
            // Stored, like printPannel and layername, with no handler attached in this method.
            Ac_CashMoneyItems = GetControl<ReportAction>("Ac_CashMoneyItems");
            printPannel = GetControl<HSpacer>("printPannel");
            layername = GetControl<XWNextLayerButton>("layername");
            btnAddNew = GetControl<Button>("btnAddNew");
            btnCopy = GetControl<Button>("btnCopy");
            btnEdit = GetControl<Button>("btnEdit");
            btnCatetory = GetControl<Button>("btnCatetory");
            btnDelete = GetControl<Button>("btnDelete");
            Ac_CashMoneyItemsListAction action = (Ac_CashMoneyItemsListAction)Action;
            grid.LayerChange += action.doLayerChanged;
            grid.RowMouseEnter += action.doRowMouseEnter;
            grid.RowDoubleClick += action.RowDoubleClick;
            btnAddNew.Click += action.doAdd;
            btnCopy.Click += action.doReplicate;
            btnEdit.Click += action.doEdit;
            btnCatetory.Click += action.doCategory;
            btnDelete.Click += action.doDelete;
        }
    }
}
