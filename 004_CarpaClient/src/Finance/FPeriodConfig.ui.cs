/*
 * Binds a spin edit, a drop-down, a check box, a grid, a text label and an OK button, then routes
 * four of them to FPeriodConfigAction handlers. SeYear feeds two handlers, one on Change and one
 * on KeyDown. MainGrid and Msg get no events here.
 */
namespace CarpaClient.Finance {
    using System;
    using System.Windows;
    using System.Diagnostics;
    using System.Windows.Input;
    using System.Windows.Controls;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
using CheckBox = Galbenia.Windows.Controls.CheckBox;
    
    public partial class FPeriodConfigForm : Form {
        
        internal GraspControls.GraspSpinEdit SeYear;
        
        internal GraspControls.GraspDropDownEdit LcPeriod;
        
        /// <summary>
        /// CheckBox is the Galbenia control chosen by the alias above, not the
        /// System.Windows.Controls type of the same name that the usings also bring in.
        /// </summary>
        internal CheckBox NatureMonth;
        
        internal GraspControls.GraspGrid MainGrid;
        
        internal TextLabel Msg;
        
        internal GraspControls.GraspButton BtnOk;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.SeYear = this.GetControl<GraspControls.GraspSpinEdit>("SeYear");
            this.LcPeriod = this.GetControl<GraspControls.GraspDropDownEdit>("LcPeriod");
            this.NatureMonth = this.GetControl<CheckBox>("NatureMonth");
            this.MainGrid = this.GetControl<GraspControls.GraspGrid>("MainGrid");
            this.Msg = this.GetControl<TextLabel>("Msg");
            this.BtnOk = this.GetControl<GraspControls.GraspButton>("BtnOk");
            CarpaClient.Finance.FPeriodConfigAction Action = ((CarpaClient.Finance.FPeriodConfigAction)(this.Action));
            this.SeYear.Change += new System.EventHandler(Action.DoYearChange);
            // KeyDown is typed as EventHandler<KeyEventArgs> from System.Windows.Input, so
            // DoYearKeyDown must accept that argument type.
            this.SeYear.KeyDown += new System.EventHandler<System.Windows.Input.KeyEventArgs>(Action.DoYearKeyDown);
            this.LcPeriod.Change += new System.EventHandler(Action.DoLcPeriodChange);
            this.NatureMonth.Change += new System.EventHandler(Action.DoNatureMonthChange);
            this.BtnOk.Click += new System.EventHandler(Action.DoOK);
        }
        
        public FPeriodConfigForm() {
        }
    }
}
