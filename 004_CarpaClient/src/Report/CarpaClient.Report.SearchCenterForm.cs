/*
 * Fetches a label, a page control with a type dropdown and a tree, a query tab with a name box, an
 * unnamed search button, a list and an image, plus the bottom buttons. It then sends their events
 * to a SearchCenterAction from SelneFen.Report. The tree and the list each send single clicks and
 * double clicks to separate handlers. The unnamed button runs DoSearch. Type's Change runs
 * DoTypeChange, and Closing passes a CancelEventArgs to DoCloseing, so the close can be cancelled
 * there. Execute and Help run DoExecute and DoHelp, while Close is fetched but gets no handler
 * here.
 */
using System;
using SelneFen.Report;

namespace CarpaClient.Report {
    
    
    public class SearchCenterForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.Label FromLable;
        
        internal Galbenia.Windows.Controls.PageControl PageControl;
        
        internal Galbenia.Windows.Controls.DropDownEdit Type;
        
        internal Galbenia.Windows.Controls.TreeView Tree;
        
        internal Galbenia.Windows.Controls.TabPage QueryTab;
        
        internal Galbenia.Windows.Controls.TextEdit ReportName;
        
        internal Galbenia.Windows.Controls.ListBox TheList;
        
        internal Galbenia.Windows.Controls.Image Image;
        
        internal Galbenia.Windows.Controls.HPanel BottomLeft;
        
        internal GraspControls.GraspButton Execute;
        
        internal GraspControls.GraspButton Help;
        
        internal GraspControls.GraspCancelButton Close;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.FromLable = this.GetControl<Galbenia.Windows.Controls.Label>("FromLable");
            this.PageControl = this.GetControl<Galbenia.Windows.Controls.PageControl>("PageControl");
            this.Type = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Type");
            this.Tree = this.GetControl<Galbenia.Windows.Controls.TreeView>("Tree");
            this.QueryTab = this.GetControl<Galbenia.Windows.Controls.TabPage>("QueryTab");
            this.ReportName = this.GetControl<Galbenia.Windows.Controls.TextEdit>("ReportName");
            // The search button is fetched between ReportName and TheList and kept only in a
            // local, reachable from here on only through its Click subscription.
            GraspControls.GraspButton __graspButton1 = this.GetControl<GraspControls.GraspButton>("__graspButton1");
            this.TheList = this.GetControl<Galbenia.Windows.Controls.ListBox>("TheList");
            this.Image = this.GetControl<Galbenia.Windows.Controls.Image>("Image");
            this.BottomLeft = this.GetControl<Galbenia.Windows.Controls.HPanel>("BottomLeft");
            this.Execute = this.GetControl<GraspControls.GraspButton>("Execute");
            this.Help = this.GetControl<GraspControls.GraspButton>("Help");
            this.Close = this.GetControl<GraspControls.GraspCancelButton>("Close");
            // The cast throws InvalidCastException unless Action is a SearchCenterAction.
            SelneFen.Report.SearchCenterAction attachedAction = ((SelneFen.Report.SearchCenterAction)(this.Action));
            // The Closing handler keeps its name as written, DoCloseing, and takes CancelEventArgs
            // so it can stop the form from closing.
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(attachedAction.DoCloseing);
            this.Type.Change += new System.EventHandler(attachedAction.DoTypeChange);
            // Tree node clicks and double-clicks go to separate handlers. A double-click may also
            // raise the single-click event first, so DoTreeClick has to tolerate being followed by
            // DoTreeDoubleClick.
            this.Tree.TreeNodeClick += new System.EventHandler(attachedAction.DoTreeClick);
            this.Tree.TreeNodeDoubleClick += new System.EventHandler(attachedAction.DoTreeDoubleClick);
            __graspButton1.Click += new System.EventHandler(attachedAction.DoSearch);
            // TheList also splits DoubleClick and Click, with the same ordering concern as the
            // tree.
            this.TheList.DoubleClick += new System.EventHandler(attachedAction.DoListDoubleClick);
            this.TheList.Click += new System.EventHandler(attachedAction.DoListClick);
            this.Execute.Click += new System.EventHandler(attachedAction.DoExecute);
            this.Help.Click += new System.EventHandler(attachedAction.DoHelp);
        }
    }
}
