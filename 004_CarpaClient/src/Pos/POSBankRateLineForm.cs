using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Pos
{
    /// <summary>
    /// 银行卡费率 list (POSBankRateLineAction, menu LIMIT_POS_BANKRATE_LINE): the rate grid, with
    /// its buttons in the order the action declares their handlers: new, copy-new, edit, delete,
    /// query, enable, disable.
    /// </summary>
    public class POSBankRateLineForm : Form
    {
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            grid = GetControl<XWGrid>("grid");
            Button newButton = GetControl<Button>("__button1");
            Button copyButton = GetControl<Button>("__button2");
            Button updateButton = GetControl<Button>("__button3");
            Button deleteButton = GetControl<Button>("__button4");
            Button queryButton = GetControl<Button>("__button5");
            Button startButton = GetControl<Button>("__button6");
            Button stopButton = GetControl<Button>("__button7");
            POSBankRateLineAction action = (POSBankRateLineAction)Action;
            newButton.Click += action.donewadd;
            copyButton.Click += action.docopyadd;
            updateButton.Click += action.doupdate;
            grid.RowDoubleClick += action.doupdate;
            deleteButton.Click += action.dodelete;
            queryButton.Click += action.doquery;
            startButton.Click += action.dostart;
            stopButton.Click += action.dostop;
        }
    }
}
