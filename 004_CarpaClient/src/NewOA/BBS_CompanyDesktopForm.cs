/*
 * Gives three tree views the same pair of BBS_CompanyDesktopAction handlers, one for node
 * rendering and one for node clicks.
 */
namespace CarpaClient.NewOA
{
    using System;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;

    public class BBS_CompanyDesktopForm : Form
    {
        internal TreeView tree1;
        internal TreeView tree2;
        internal TreeView tree3;

        protected override void InitializeAction()
        {
            tree1 = base.GetControl<TreeView>("tree1");
            tree2 = base.GetControl<TreeView>("tree2");
            tree3 = base.GetControl<TreeView>("tree3");
            BBS_CompanyDesktopAction _this = (BBS_CompanyDesktopAction)base.Action;
            // All three trees share these handlers on one action instance. A change to
            // DoTreeNodeRendering or DoTreeNodeClick therefore affects every tree, and a new tree
            // needs both subscriptions added.
            tree1.TreeNodeRendering += _this.DoTreeNodeRendering;
            tree1.TreeNodeClick += _this.DoTreeNodeClick;
            tree2.TreeNodeRendering += _this.DoTreeNodeRendering;
            tree2.TreeNodeClick += _this.DoTreeNodeClick;
            tree3.TreeNodeRendering += _this.DoTreeNodeRendering;
            tree3.TreeNodeClick += _this.DoTreeNodeClick;
        }
    }
}
