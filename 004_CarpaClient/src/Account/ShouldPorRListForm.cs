/*
 * Binds a filter drop-down and a grid, and sends three button clicks to ShouldPorRListAction:
 * ShowData, CheckAccount and ShowDetail.
 */
using System;

using Galbenia.Windows;
using Galbenia.Windows.Controls;

using CarpaClient.Controls;

namespace CarpaClient.Account
{
    public class ShouldPorRListForm : Form
    {
        internal DropDownEdit Filter;
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            Filter = GetControl<DropDownEdit>("Filter");
            // The buttons are kept as locals; only Filter and grid are held in internal fields.
            Button button1 = GetControl<Button>("__button1");
            grid = GetControl<XWGrid>("grid");
            Button button2 = GetControl<Button>("__button2");
            Button button3 = GetControl<Button>("__button3");
            ShouldPorRListAction Action = (ShouldPorRListAction)base.Action;
            button1.Click += new EventHandler(Action.ShowData);
            button2.Click += new EventHandler(Action.CheckAccount);
            button3.Click += new EventHandler(Action.ShowDetail);
        }
    }
} 
