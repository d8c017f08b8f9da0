/*
 * Binds a personal menu tree to BBS_PersonalLeftMenuAction. Node clicks go to DoTreeNodeClick, and
 * each node being rendered is passed with TreeNodeRenderingEventArgs to DoTreeNodeRendering.
 */
using System;

namespace CarpaClient.NewOA
{
    public class BBS_PersonalLeftMenuForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.TreeView personalView;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.personalView = this.GetControl<Galbenia.Windows.Controls.TreeView>("personalView");

            BBS_PersonalLeftMenuAction act = (BBS_PersonalLeftMenuAction)this.Action;
            this.personalView.TreeNodeClick += new EventHandler(act.DoTreeNodeClick);
            this.personalView.TreeNodeRendering += new EventHandler<Galbenia.Windows.Controls.TreeNodeRenderingEventArgs>(act.DoTreeNodeRendering);
        }
    }
}
