/*
 * Selection form pairing a tree and a grid, with its user events forwarded to a
 * FranchiserPtypeAction. InitializeAction binds the label, tree, grid and close button by name,
 * and fetches four more buttons by generated names into locals. The tree's SelectionChanged, the
 * grid's cell clicks and row double clicks, the form's Closing and KeyDown, and each button click
 * then get their own handler.
 */
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Other
{
    public class FranchiserPtypeForm : Form
    {
        internal Label SelectMen;
        internal TreeView tree;
        internal GraspControls.GraspGrid Grid;
        internal GraspControls.GraspButton btnclose;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            SelectMen = GetControl<Label>("SelectMen");
            tree = GetControl<TreeView>("tree");
            Grid = GetControl<GraspControls.GraspGrid>("Grid");
            GraspControls.GraspButton selectButton = GetControl<GraspControls.GraspButton>("__graspButton1");
            GraspControls.GraspButton selectAllButton = GetControl<GraspControls.GraspButton>("__graspButton2");
            GraspControls.GraspButton clearButton = GetControl<GraspControls.GraspButton>("__graspButton3");
            GraspControls.GraspButton helpButton = GetControl<GraspControls.GraspButton>("__graspButton4");
            btnclose = GetControl<GraspControls.GraspButton>("btnclose");

            FranchiserPtypeAction action = (FranchiserPtypeAction)Action;
            Closing += action.DoFormClosing;
            // KeyDown on the whole form goes to OnCloseESC and Closing goes to DoFormClosing, so
            // both a key press and a close pass through the action.
            KeyDown += action.OnCloseESC;
            tree.SelectionChanged += action.DoTreeChange;
            Grid.CellClick += action.DoCellClick;
            Grid.RowDoubleClick += action.DoGridDoubleClike;
            selectButton.Click += action.DoSelect;
            selectAllButton.Click += action.DoAllSelect;
            clearButton.Click += action.DoClear;
            helpButton.Click += action.DoHelp;
            btnclose.Click += action.DoClose;
        }

        public FranchiserPtypeForm()
        {
        }
    }
}
