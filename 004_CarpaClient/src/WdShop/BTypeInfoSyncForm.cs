/*
 * Fetches a grid and two buttons by name and wires the clicks to BtypeInfoSyncAction. The unnamed
 * button calls doUpload and btnDelete calls doDelete.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using System.Diagnostics;

namespace CarpaClient.WdShop
{
    public class BtypeInfoSyncForm : Form
    {
        [DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            // The grid is stored but not subscribed.
            this.grid = base.GetControl<XWGrid>("grid");
            Button __button1 = base.GetControl<Button>("__button1");
            this.btnDelete = base.GetControl<Button>("btnDelete");

            BtypeInfoSyncAction action = (BtypeInfoSyncAction) base.Action;

            __button1.Click += new EventHandler(action.doUpload);
            this.btnDelete.Click += new EventHandler(action.doDelete);
        }
        
        internal XWGrid grid;

        internal Button btnDelete;
    }
}
