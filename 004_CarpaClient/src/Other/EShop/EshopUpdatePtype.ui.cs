/*
 * Binds three text edits, a check box, a search button, a grid, two unnamed buttons and an upload
 * button, then hands their events to EshopUpdatePtypeAction. Loading runs DoLoading and Serach
 * runs DoSerach. The unnamed buttons run DoAllSelect and DoCancelSelect, and Upload runs DoUpload.
 */
namespace CarpaClient.Other.EShop {
    using System;
    using System.Windows;
    using System.Diagnostics;
    using System.Windows.Controls;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using CheckBox = Galbenia.Windows.Controls.CheckBox;
    
    public partial class EshopUpdatePtypeForm : Form {
        
        internal GraspControls.GraspLabel PageTitle;
        
        internal TextEdit PtypeUserCode;
        
        internal TextEdit PtypeFullName;
        
        internal TextEdit PtypeBarCode;
        
        /// <summary>
        /// PtypeIsStop is the Galbenia CheckBox picked by the alias above. Like the three text
        /// edits, it has no handler here.
        /// </summary>
        internal CheckBox PtypeIsStop;
        
        internal GraspControls.GraspButton Serach;
        
        internal GraspControls.GraspGrid Grid;
        
        internal GraspControls.GraspButton Upload;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.PageTitle = this.GetControl<GraspControls.GraspLabel>("PageTitle");
            this.PtypeUserCode = this.GetControl<TextEdit>("PtypeUserCode");
            this.PtypeFullName = this.GetControl<TextEdit>("PtypeFullName");
            this.PtypeBarCode = this.GetControl<TextEdit>("PtypeBarCode");
            this.PtypeIsStop = this.GetControl<CheckBox>("PtypeIsStop");
            this.Serach = this.GetControl<GraspControls.GraspButton>("Serach");
            this.Grid = this.GetControl<GraspControls.GraspGrid>("Grid");
            // The two unnamed buttons are locals, so only their Click subscriptions below tie them
            // to DoAllSelect and DoCancelSelect.
            GraspControls.GraspButton _graspButton1 = this.GetControl<GraspControls.GraspButton>("__graspButton1");
            GraspControls.GraspButton _graspButton2 = this.GetControl<GraspControls.GraspButton>("__graspButton2");
            this.Upload = this.GetControl<GraspControls.GraspButton>("Upload");
            // The cast throws InvalidCastException unless the form's Action is an
            // EshopUpdatePtypeAction.
            CarpaClient.Other.EShop.EshopUpdatePtypeAction Action = ((CarpaClient.Other.EShop.EshopUpdatePtypeAction)(this.Action));
            this.Loading += new System.EventHandler(Action.DoLoading);
            this.Serach.Click += new System.EventHandler(Action.DoSerach);
            _graspButton1.Click += new System.EventHandler(Action.DoAllSelect);
            _graspButton2.Click += new System.EventHandler(Action.DoCancelSelect);
            this.Upload.Click += new System.EventHandler(Action.DoUpload);
        }
        
        public EshopUpdatePtypeForm() {
        }
    }
}
