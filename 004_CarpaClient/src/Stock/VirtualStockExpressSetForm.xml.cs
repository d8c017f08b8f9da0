/*
 * Wires an expression editor made of a list box of items, a memo holding the expression and six
 * generic buttons. List double-clicks go to doAddItems, and the buttons run add, subtract, clear,
 * check, default and save handlers on the action.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using CarpaServer.Proxy;
using CarpaClient.Utils;

namespace CarpaClient.Stock
{
    public class VirtualStockExpressSetForm : Form
    {
        internal HiddenField VirtualQtySql;
        internal ListBox Items;
        internal MemoEdit Express;

        protected override void InitializeAction()
        {
            VirtualQtySql = GetControl<HiddenField>("VirtualQtySql");
            Items = GetControl<ListBox>("Items");
            Express = GetControl<MemoEdit>("Express");
            Button addButton = GetControl<Button>("__button1");
            Button subtractButton = GetControl<Button>("__button2");
            Button clearButton = GetControl<Button>("__button3");
            Button checkButton = GetControl<Button>("__button4");
            Button defaultButton = GetControl<Button>("__button5");
            Button saveButton = GetControl<Button>("__button6");
            VirtualStockExpressSetAction action = (VirtualStockExpressSetAction)Action;
            // Only DoubleClick is subscribed on Items, so single clicks in the list reach no
            // handler from this method.
            Items.DoubleClick += action.doAddItems;
            addButton.Click += action.doAddAdd;
            subtractButton.Click += action.doAddsubtract;
            clearButton.Click += action.doClearExpress;
            checkButton.Click += action.doCheckExpress;
            defaultButton.Click += action.doSetDefaultExpress;
            // doSave is attached only to the sixth button; checking via __button4 is a separate
            // handler, and this method ties no check to saving.
            saveButton.Click += action.doSave;
        }
    }
}
