namespace CarpaClient.Crm
{
    using Galbenia.Windows.Controls;
    using System;

    public class TransferForm : Form
    {
        internal HiddenField crmID;
        internal HiddenField pageParam;
        internal HiddenField pageIndex;
        internal HiddenField PUBLIC_MAN_BTY;
        internal HiddenField PUBLIC_MAN_BTY2;
        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.crmID = base.GetControl<Galbenia.Windows.Controls.HiddenField>("crmID");
            this.pageParam = base.GetControl<Galbenia.Windows.Controls.HiddenField>("pageParam");
            this.pageIndex = base.GetControl<Galbenia.Windows.Controls.HiddenField>("pageIndex");
            this.PUBLIC_MAN_BTY = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PUBLIC_MAN_BTY");
            this.PUBLIC_MAN_BTY2 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PUBLIC_MAN_BTY2");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            TransferAction action = (TransferAction) base.Action;
            __button1.Click += new EventHandler(action.doTransfer);
        }
    }
}
