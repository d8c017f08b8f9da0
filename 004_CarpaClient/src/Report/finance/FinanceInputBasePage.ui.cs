/*
 * Binds a title label, an account panel holding four unnamed image buttons and a tree, several
 * selectors, period and level drop-downs, layout panels and spacers, four check boxes and an OK
 * button. It then wires seven events to FinanceInputBasePageAction. The image buttons map in order
 * to AccountTreeAdd, AccountTreeMod, AccountTreeDel and AccountTreeSave. The tree's selection
 * change goes to OnAccountTreeSelectionChanged. MoreZHSet and the unnamed OK button take the other
 * two handlers.
 */
namespace CarpaClient.Report.finance {
    using System;
    using System.Windows;
    using System.Diagnostics;
    using System.Windows.Controls;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
using CheckBox = Galbenia.Windows.Controls.CheckBox;
using Label = Galbenia.Windows.Controls.Label;
using TreeView = Galbenia.Windows.Controls.TreeView;
    
    public partial class FinanceInputBasePageForm : Form {
        
        internal Label TitleLable;
        
        internal VPanel MyAccount;
        
        /// <summary>
        /// TreeView resolves to the Galbenia control through the alias above, not to the
        /// System.Windows.Controls TreeView.
        /// </summary>
        internal TreeView AccountTree;
        
        internal VPanel AuxiliaryPanel;
        
        internal GraspControls.GraspXWSelectorEdit Btype;
        
        internal GraspControls.GraspXWSelectorEdit Etype;
        
        internal GraspControls.GraspXWSelectorEdit Dtype;
        
        /// <summary>
        /// MultiColSet, BeginFtypePanel, EndFtypePanel, TypeLevelPanel and EndLevelPanel, with
        /// spacers V1 to V4 and SecondSpace, are held as fields; no events are wired to any of them
        /// in this method.
        /// </summary>
        internal HPanel MultiColSet;
        
        internal DropDownEdit MoreZH;
        
        internal GraspControls.GraspButton MoreZHSet;
        
        internal VSpacer V4;
        
        internal DropDownEdit BeginPeriod;
        
        internal DropDownEdit EndPeriod;
        
        internal VSpacer V1;
        
        internal HPanel BeginFtypePanel;
        
        internal GraspControls.GraspXWSelectorEdit BeginFtype;
        
        internal VSpacer V2;
        
        internal HPanel EndFtypePanel;
        
        internal GraspControls.GraspXWSelectorEdit EndFtype;
        
        internal VSpacer V3;
        
        internal HPanel TypeLevelPanel;
        
        internal DropDownEdit BeginTypeLevel;
        
        internal DropDownEdit EndTypeLevel;
        
        internal HBlock EndLevelPanel;
        
        /// <summary>
        /// Chk1 to Chk4 are only looked up; none gets a handler here.
        /// </summary>
        internal CheckBox Chk1;
        
        internal CheckBox Chk2;
        
        internal CheckBox Chk3;
        
        internal CheckBox Chk4;
        
        internal VSpacer SecondSpace;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.TitleLable = this.GetControl<Label>("TitleLable");
            this.MyAccount = this.GetControl<VPanel>("MyAccount");
            // The four image buttons exist only as locals. Which local each subscription below
            // uses decides whether __imageButton1 to __imageButton4 trigger add, modify, delete or
            // save.
            ImageButton _imageButton1 = this.GetControl<ImageButton>("__imageButton1");
            ImageButton _imageButton2 = this.GetControl<ImageButton>("__imageButton2");
            ImageButton _imageButton3 = this.GetControl<ImageButton>("__imageButton3");
            ImageButton _imageButton4 = this.GetControl<ImageButton>("__imageButton4");
            this.AccountTree = this.GetControl<TreeView>("AccountTree");
            this.AuxiliaryPanel = this.GetControl<VPanel>("AuxiliaryPanel");
            this.Btype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Btype");
            this.Etype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Etype");
            this.Dtype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Dtype");
            this.MultiColSet = this.GetControl<HPanel>("MultiColSet");
            this.MoreZH = this.GetControl<DropDownEdit>("MoreZH");
            this.MoreZHSet = this.GetControl<GraspControls.GraspButton>("MoreZHSet");
            this.V4 = this.GetControl<VSpacer>("V4");
            this.BeginPeriod = this.GetControl<DropDownEdit>("BeginPeriod");
            this.EndPeriod = this.GetControl<DropDownEdit>("EndPeriod");
            this.V1 = this.GetControl<VSpacer>("V1");
            this.BeginFtypePanel = this.GetControl<HPanel>("BeginFtypePanel");
            this.BeginFtype = this.GetControl<GraspControls.GraspXWSelectorEdit>("BeginFtype");
            this.V2 = this.GetControl<VSpacer>("V2");
            this.EndFtypePanel = this.GetControl<HPanel>("EndFtypePanel");
            this.EndFtype = this.GetControl<GraspControls.GraspXWSelectorEdit>("EndFtype");
            this.V3 = this.GetControl<VSpacer>("V3");
            this.TypeLevelPanel = this.GetControl<HPanel>("TypeLevelPanel");
            this.BeginTypeLevel = this.GetControl<DropDownEdit>("BeginTypeLevel");
            this.EndTypeLevel = this.GetControl<DropDownEdit>("EndTypeLevel");
            this.EndLevelPanel = this.GetControl<HBlock>("EndLevelPanel");
            this.Chk1 = this.GetControl<CheckBox>("Chk1");
            this.Chk2 = this.GetControl<CheckBox>("Chk2");
            this.Chk3 = this.GetControl<CheckBox>("Chk3");
            this.Chk4 = this.GetControl<CheckBox>("Chk4");
            this.SecondSpace = this.GetControl<VSpacer>("SecondSpace");
            GraspControls.GraspButton _graspButton1 = this.GetControl<GraspControls.GraspButton>("__graspButton1");
            // The cast throws InvalidCastException unless the form's Action is a
            // FinanceInputBasePageAction.
            CarpaClient.Report.finance.FinanceInputBasePageAction Action = ((CarpaClient.Report.finance.FinanceInputBasePageAction)(this.Action));
            _imageButton1.Click += new System.EventHandler(Action.AccountTreeAdd);
            _imageButton2.Click += new System.EventHandler(Action.AccountTreeMod);
            _imageButton3.Click += new System.EventHandler(Action.AccountTreeDel);
            _imageButton4.Click += new System.EventHandler(Action.AccountTreeSave);
            // SelectionChanged uses plain EventHandler, so OnAccountTreeSelectionChanged takes
            // (object, EventArgs).
            this.AccountTree.SelectionChanged += new System.EventHandler(Action.OnAccountTreeSelectionChanged);
            // MoreZHSet runs DoMoreZHSet on click; the MoreZH drop-down beside it in the field
            // list has no handler here.
            this.MoreZHSet.Click += new System.EventHandler(Action.DoMoreZHSet);
            _graspButton1.Click += new System.EventHandler(Action.DoOK);
        }
        
        public FinanceInputBasePageForm() {
        }
    }
}
