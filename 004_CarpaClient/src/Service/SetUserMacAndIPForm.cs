using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{
    /// <summary>
    /// 设置操作员MAC及IP地址 (Service/SetUserMacAndIP.gaml): the operators in grid, the selected
    /// operator's MAC address and disk number rows in grid1; the button saves all.
    /// </summary>
    public class SetUserMacAndIPForm : Form
    {
        internal XWGrid grid;
        internal XWGrid grid1;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.grid = this.GetControl<XWGrid>("grid");
            this.grid1 = this.GetControl<XWGrid>("grid1");
            Button __button1 = this.GetControl<Button>("__button1");
            SetUserMacAndIPAction action = (SetUserMacAndIPAction)this.Action;
            this.Loaded += new EventHandler(action.onloaded);
            // The old operator's rows are kept before the selection moves, then the new one's shown.
            this.grid.SelectionBeforeChanged += new EventHandler(action.doSelectChanging);
            this.grid.SelectionChanged += new EventHandler(action.doSelectionChanged);
            // A detail row whose MAC address and disk number are both cleared is emptied.
            this.grid1.FindColumn("macaddress").Change += new EventHandler<ColumnChangeEventArgs>(action.doColumnChange);
            this.grid1.FindColumn("harddiskno").Change += new EventHandler<ColumnChangeEventArgs>(action.doColumnChange);
            __button1.Click += new EventHandler(action.doConfirm);
        }
    }
}
