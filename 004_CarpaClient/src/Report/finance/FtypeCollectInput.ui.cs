/*
 * Binds a title label, month and type drop-downs, two selectors, a radio button list, number and
 * date edits and three check boxes. It then wires four events to FtypeCollectInputAction. EndLevel
 * reports Click, Period and Date report Change, and the unnamed OK button runs DoOK.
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
    
    public partial class FtypeCollectInputForm : Form {
        
        internal Label TitleLable;
        
        internal DropDownEdit BeginMonth;
        
        internal DropDownEdit EndMonth;
        
        internal DropDownEdit DocumentChr;
        
        internal GraspControls.GraspXWSelectorEdit Etype;
        
        internal GraspControls.GraspXWSelectorEdit Ftype;
        
        internal DropDownEdit TypeLevel;
        
        /// <summary>
        /// EndLevel, Period and Date use the Galbenia CheckBox named by the alias above.
        /// </summary>
        internal CheckBox EndLevel;
        
        /// <summary>
        /// ChargeType is a RadioButtonList with no handler in this method, so changing its choice
        /// sets off nothing from this wiring.
        /// </summary>
        internal RadioButtonList ChargeType;
        
        internal CheckBox Period;
        
        internal NumberEdit StartID;
        
        internal NumberEdit EndID;
        
        internal CheckBox Date;
        
        internal GraspControls.GraspDateEdit BeginDate;
        
        internal GraspControls.GraspDateEdit EndDate;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.TitleLable = this.GetControl<Label>("TitleLable");
            this.BeginMonth = this.GetControl<DropDownEdit>("BeginMonth");
            this.EndMonth = this.GetControl<DropDownEdit>("EndMonth");
            this.DocumentChr = this.GetControl<DropDownEdit>("DocumentChr");
            this.Etype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Etype");
            this.Ftype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Ftype");
            this.TypeLevel = this.GetControl<DropDownEdit>("TypeLevel");
            this.EndLevel = this.GetControl<CheckBox>("EndLevel");
            this.ChargeType = this.GetControl<RadioButtonList>("ChargeType");
            this.Period = this.GetControl<CheckBox>("Period");
            this.StartID = this.GetControl<NumberEdit>("StartID");
            this.EndID = this.GetControl<NumberEdit>("EndID");
            this.Date = this.GetControl<CheckBox>("Date");
            this.BeginDate = this.GetControl<GraspControls.GraspDateEdit>("BeginDate");
            this.EndDate = this.GetControl<GraspControls.GraspDateEdit>("EndDate");
            GraspControls.GraspOkButton _graspOkButton1 = this.GetControl<GraspControls.GraspOkButton>("__graspOkButton1");
            // The cast throws InvalidCastException unless the form's Action is an
            // FtypeCollectInputAction.
            CarpaClient.Report.finance.FtypeCollectInputAction Action = ((CarpaClient.Report.finance.FtypeCollectInputAction)(this.Action));
            // EndLevel is wired on Click and the other two check boxes on Change. Moving a handler
            // between these events changes which control event it answers, though the delegate
            // type stays EventHandler either way.
            this.EndLevel.Click += new System.EventHandler(Action.OnEndLevelClick);
            this.Period.Change += new System.EventHandler(Action.OnPeriodChange);
            this.Date.Change += new System.EventHandler(Action.OnDateChange);
            _graspOkButton1.Click += new System.EventHandler(Action.DoOK);
        }
        
        public FtypeCollectInputForm() {
        }
    }
}
