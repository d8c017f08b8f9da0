/*
 * Fetches a title label, two image buttons, an account tree, a selector with a name text box, a
 * grid and two numbered buttons. It then routes form loading and closing, tree add and delete,
 * tree selection, name text changes and the two buttons to SetAccountsAction. The Ftype selector
 * and the grid themselves get no handlers in this method.
 */
using System;
using System.ComponentModel;
using Galbenia.Windows.Controls;
using GraspControls;
namespace CarpaClient.Report.finance
{
    public class SetAccountsForm : Form
    {
        internal Label TitleLable;
        internal TreeView AccountTree;
        internal GraspXWSelectorEdit Ftype;
        internal TextEdit FtypeName;
        internal GraspGrid Grid;
        internal VSpacer SecondSpace;
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.TitleLable = this.GetControl<Label>("TitleLable");
            ImageButton imageButton = this.GetControl<ImageButton>("__imageButton1");
            ImageButton imageButton2 = this.GetControl<ImageButton>("__imageButton2");
            this.AccountTree = this.GetControl<TreeView>("AccountTree");
            this.Ftype = this.GetControl<GraspXWSelectorEdit>("Ftype");
            this.FtypeName = this.GetControl<TextEdit>("FtypeName");
            this.Grid = this.GetControl<GraspGrid>("Grid");
            this.SecondSpace = this.GetControl<VSpacer>("SecondSpace");
            GraspButton graspButton = this.GetControl<GraspButton>("__graspButton1");
            GraspButton graspButton2 = this.GetControl<GraspButton>("__graspButton2");
            SetAccountsAction action = (SetAccountsAction)this.Action;
            // Loading is subscribed through this while Closing goes through base; since this class
            // declares neither event, both reach the same form events.
            this.Loading += new EventHandler(action.DoLoading);
            // Closing carries CancelEventArgs, which is why System.ComponentModel is imported;
            // DoClose receives that argument with its Cancel flag.
            base.Closing += new EventHandler<CancelEventArgs>(action.DoClose);
            // __imageButton1 goes to AccountTreeAdd and __imageButton2 to AccountTreeDel, so
            // swapping those names in the layout swaps the two actions.
            imageButton.Click += new EventHandler(action.AccountTreeAdd);
            imageButton2.Click += new EventHandler(action.AccountTreeDel);
            this.AccountTree.SelectionChanged += new EventHandler(action.OnAccountTreeSelectionChanged);
            // FtypeName reacts to TextChanged rather than a Change event, so DoFtypeNameChange
            // fires on text edits in that box.
            this.FtypeName.TextChanged += new EventHandler(action.DoFtypeNameChange);
            // __graspButton1 maps to DoDelete and __graspButton2 to DoSave.
            graspButton.Click += new EventHandler(action.DoDelete);
            graspButton2.Click += new EventHandler(action.DoSave);
        }
    }
}
