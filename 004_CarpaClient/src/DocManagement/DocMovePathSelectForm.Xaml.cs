/*
 * Finds the tree view and one button, keeps the tree as an internal field, and makes the button's
 * click run doConfirm on the DocMovePathSelectAction; the tree itself gets no handler here.
 */
using System;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;

namespace CarpaClient.DocManagement
{
    public class DocMovePathSelectForm : Form
    {
        protected override void InitializeAction()
        {
            this.tree = base.GetControl<Galbenia.Windows.Controls.TreeView>("tree");
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            DocMovePathSelectAction _action_local = (DocMovePathSelectAction)this.Action;
            __button1.Click += _action_local.doConfirm;
        }
        
        internal Galbenia.Windows.Controls.TreeView tree;
    }
}
