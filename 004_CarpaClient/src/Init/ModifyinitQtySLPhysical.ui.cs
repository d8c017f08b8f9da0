/*
 * Binds this form's hidden fields, labels, grid, buttons and two hotkeys, then points their events
 * at ModifyinitQtySLPhysicalAction. Three sources lead to DoCloseClick: the Close button, the
 * Cancel button and the first hotkey. Two sources lead to DoConfirmClick: the Confirm button and
 * the second hotkey. Mouse and keyboard paths therefore share one handler each. The grid is hooked
 * on SelectionBeforeChanged, not on a selection event that fires afterwards.
 */
namespace CarpaClient.Init {
    using System;
    using System.Windows;
    using System.Diagnostics;
    using System.Windows.Controls;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
using Label = Galbenia.Windows.Controls.Label;
    
    public partial class ModifyinitQtySLPhysicalForm : Form {
        
        /// <summary>
        /// limit and limittype, like the text labels below, are only looked up; no event is wired
        /// to them in this method.
        /// </summary>
        internal HiddenField limit;
        
        internal HiddenField limittype;
        
        internal Label PageTitle;
        
        internal TextLabel KFullName;
        
        internal TextLabel PUserCode;
        
        internal TextLabel PFullName;
        
        internal TextLabel Qty;
        
        internal GraspControls.GraspGrid MainGrid;
        
        internal GraspControls.GraspButton AuxiliaryQty;
        
        internal GraspControls.GraspButton DetailCode;
        
        internal GraspControls.GraspButton Confirm;
        
        internal GraspControls.GraspButton Close;
        
        /// <summary>
        /// Cancel is a plain CancelButton, unlike the Grasp buttons above, yet its Click runs the
        /// same DoCloseClick as Close.
        /// </summary>
        internal CancelButton Cancel;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.limit = this.GetControl<HiddenField>("limit");
            this.limittype = this.GetControl<HiddenField>("limittype");
            this.PageTitle = this.GetControl<Label>("PageTitle");
            this.KFullName = this.GetControl<TextLabel>("KFullName");
            this.PUserCode = this.GetControl<TextLabel>("PUserCode");
            this.PFullName = this.GetControl<TextLabel>("PFullName");
            this.Qty = this.GetControl<TextLabel>("Qty");
            this.MainGrid = this.GetControl<GraspControls.GraspGrid>("MainGrid");
            this.AuxiliaryQty = this.GetControl<GraspControls.GraspButton>("AuxiliaryQty");
            this.DetailCode = this.GetControl<GraspControls.GraspButton>("DetailCode");
            this.Confirm = this.GetControl<GraspControls.GraspButton>("Confirm");
            this.Close = this.GetControl<GraspControls.GraspButton>("Close");
            this.Cancel = this.GetControl<CancelButton>("Cancel");
            // The hotkeys are locals; their Execute events are the keyboard routes into
            // DoCloseClick and DoConfirmClick.
            Hotkey _hotkey1 = this.GetControl<Hotkey>("__hotkey1");
            Hotkey _hotkey2 = this.GetControl<Hotkey>("__hotkey2");
            CarpaClient.Init.ModifyinitQtySLPhysicalAction Action = ((CarpaClient.Init.ModifyinitQtySLPhysicalAction)(this.Action));
            this.MainGrid.SelectionBeforeChanged += new System.EventHandler(Action.DoSLTypeSelectionBeforeChanged);
            this.AuxiliaryQty.Click += new System.EventHandler(Action.DoAuxiliaryQtyClick);
            this.DetailCode.Click += new System.EventHandler(Action.DoDetailCodeClick);
            this.Confirm.Click += new System.EventHandler(Action.DoConfirmClick);
            this.Close.Click += new System.EventHandler(Action.DoCloseClick);
            // Close, Cancel and __hotkey1 all share DoCloseClick, so any change to that handler
            // changes all three exits at once.
            this.Cancel.Click += new System.EventHandler(Action.DoCloseClick);
            _hotkey1.Execute += new System.EventHandler(Action.DoCloseClick);
            _hotkey2.Execute += new System.EventHandler(Action.DoConfirmClick);
        }
        
        public ModifyinitQtySLPhysicalForm() {
        }
    }
}
