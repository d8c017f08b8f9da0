/*
 * Binds a title label, two check boxes, BeginMonth/EndMonth drop-downs, BeginDate/EndDate date
 * edits, four more drop-downs, StartID/EndID number edits and four selectors. It then wires three
 * events to DocumentQueryTypeAction. Only Period, Date and the unnamed OK button get handlers; the
 * drop-downs, number edits and selectors are looked up but get no events here.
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
    
    public partial class DocumentQueryTypeForm : Form {
        
        internal Label TitleLable;
        
        /// <summary>
        /// Period and Date are Galbenia CheckBoxes, chosen by the alias above over the
        /// System.Windows.Controls type of the same name.
        /// </summary>
        internal CheckBox Period;
        
        internal DropDownEdit BeginMonth;
        
        internal DropDownEdit EndMonth;
        
        internal CheckBox Date;
        
        internal GraspControls.GraspDateEdit BeginDate;
        
        internal GraspControls.GraspDateEdit EndDate;
        
        internal DropDownEdit DocumentType;
        
        internal DropDownEdit DocumentChr;
        
        internal NumberEdit StartID;
        
        internal NumberEdit EndID;
        
        internal DropDownEdit IsCheck;
        
        internal DropDownEdit IsCharge;
        
        internal GraspControls.GraspXWSelectorEdit Etype;
        
        internal GraspControls.GraspXWSelectorEdit Cash;
        
        internal GraspControls.GraspXWSelectorEdit Check;
        
        internal GraspControls.GraspXWSelectorEdit Charge;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.TitleLable = this.GetControl<Label>("TitleLable");
            this.Period = this.GetControl<CheckBox>("Period");
            this.BeginMonth = this.GetControl<DropDownEdit>("BeginMonth");
            this.EndMonth = this.GetControl<DropDownEdit>("EndMonth");
            this.Date = this.GetControl<CheckBox>("Date");
            this.BeginDate = this.GetControl<GraspControls.GraspDateEdit>("BeginDate");
            this.EndDate = this.GetControl<GraspControls.GraspDateEdit>("EndDate");
            this.DocumentType = this.GetControl<DropDownEdit>("DocumentType");
            this.DocumentChr = this.GetControl<DropDownEdit>("DocumentChr");
            this.StartID = this.GetControl<NumberEdit>("StartID");
            this.EndID = this.GetControl<NumberEdit>("EndID");
            this.IsCheck = this.GetControl<DropDownEdit>("IsCheck");
            this.IsCharge = this.GetControl<DropDownEdit>("IsCharge");
            this.Etype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Etype");
            this.Cash = this.GetControl<GraspControls.GraspXWSelectorEdit>("Cash");
            this.Check = this.GetControl<GraspControls.GraspXWSelectorEdit>("Check");
            this.Charge = this.GetControl<GraspControls.GraspXWSelectorEdit>("Charge");
            GraspControls.GraspOkButton _graspOkButton1 = this.GetControl<GraspControls.GraspOkButton>("__graspOkButton1");
            // The cast throws InvalidCastException unless the form's Action is a
            // DocumentQueryTypeAction.
            CarpaClient.Report.finance.DocumentQueryTypeAction Action = ((CarpaClient.Report.finance.DocumentQueryTypeAction)(this.Action));
            // Period and Date are wired to Click, whereas FtypeCollectInput wires its check boxes
            // of the same names to Change. Each handler answers a different event of the same
            // control type.
            this.Period.Click += new System.EventHandler(Action.OnPeriodClick);
            this.Date.Click += new System.EventHandler(Action.OnDateClick);
            // The OK button exists only as a local, so this subscription is its sole tie to DoOK.
            _graspOkButton1.Click += new System.EventHandler(Action.DoOK);
        }
        
        public DocumentQueryTypeForm() {
        }
    }
}
