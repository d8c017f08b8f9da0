/*
 * Binds the form's named controls to typed fields and routes their events to one SNDefAction
 * instance taken from the form's Action. InitializeAction does every lookup first and then the
 * wiring, because each subscription reads a field that must already be set. The constructor does
 * nothing. Several controls share handlers, so those handlers must tell the source apart by
 * sender. Three buttons exist only as locals because nothing outside the method refers to them.
 */
namespace CarpaClient.Other
{
    partial class SNDefForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// Its ButtonClick, not a plain click, goes to DoFindClick.
        /// </summary>
        internal Galbenia.Windows.Controls.ButtonEdit located;
        /// <summary>
        /// The bill-type list sends its Click to DoBilltypeClick.
        /// </summary>
        internal Galbenia.Windows.Controls.ListBox billType;
        /// <summary>
        /// The three RadioButtonLists defBillNumType, defBillNumValid and defBillNumDate feed
        /// DoSNLEX1Chang, DoSNLEX2Chang and DoSNLEX3Chang in that order, so keep this pairing when
        /// changing either side.
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButtonList defBillNumType;
        internal Galbenia.Windows.Controls.RadioButtonList defBillNumValid;
        /// <summary>
        /// Reports through Click, not Change, to DoNonoRepeatClick.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox SnLex2_NoneRepeat;
        internal Galbenia.Windows.Controls.RadioButtonList defBillNumDate;
        /// <summary>
        /// Change here goes to DoAddPcNameChange, while the pcNumber text box below reports KeyDown
        /// to DoPcNameKeyDown.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox addPcNumber;
        internal GraspControls.GraspTextEdit pcNumber;
        internal Galbenia.Windows.Controls.CheckBox ckVCHAuto;
        /// <summary>
        /// numberSet, pcNum and lblsample are looked up but get no handlers here.
        /// </summary>
        internal Galbenia.Windows.Controls.PageControl numberSet;
        internal Galbenia.Windows.Controls.Label pcNum;
        /// <summary>
        /// Ten of these drop-downs, cdFirst through cdTenth, share the same Change and KeyDown
        /// handlers; cdZero is fetched but not wired.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit cdFirst;
        internal Galbenia.Windows.Controls.DropDownEdit cdThird;
        internal Galbenia.Windows.Controls.DropDownEdit cdFifth;
        internal Galbenia.Windows.Controls.DropDownEdit cdSeventh;
        internal Galbenia.Windows.Controls.DropDownEdit cdNinth;
        internal Galbenia.Windows.Controls.DropDownEdit cdZero;
        internal Galbenia.Windows.Controls.DropDownEdit cdSecond;
        internal Galbenia.Windows.Controls.DropDownEdit cdFourth;
        internal Galbenia.Windows.Controls.DropDownEdit cdSixth;
        internal Galbenia.Windows.Controls.DropDownEdit cdEighth;
        internal Galbenia.Windows.Controls.DropDownEdit cdTenth;
        internal Galbenia.Windows.Controls.Label lblsample;
        /// <summary>
        /// Each demo radio button has its own click handler, DoDemoOneClick through
        /// DoDemoFiveClick.
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButton demoOne;
        internal Galbenia.Windows.Controls.RadioButton demoTwo;
        internal Galbenia.Windows.Controls.RadioButton demoThree;
        internal Galbenia.Windows.Controls.RadioButton demoFour;
        internal Galbenia.Windows.Controls.RadioButton demoFive;
        /// <summary>
        /// Help, saveSNDef and Close each map to one handler of their own.
        /// </summary>
        internal GraspControls.GraspButton Help;
        internal GraspControls.GraspButton saveSNDef;
        internal GraspControls.GraspButton Close;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method. Lookups run by string
        /// name, so renaming a control means changing its string here as well.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            located = GetControl<Galbenia.Windows.Controls.ButtonEdit>("located");
            billType = GetControl<Galbenia.Windows.Controls.ListBox>("billType");
            defBillNumType = GetControl<Galbenia.Windows.Controls.RadioButtonList>("defBillNumType");
            defBillNumValid = GetControl<Galbenia.Windows.Controls.RadioButtonList>("defBillNumValid");
            SnLex2_NoneRepeat = GetControl<Galbenia.Windows.Controls.CheckBox>("SnLex2_NoneRepeat");
            defBillNumDate = GetControl<Galbenia.Windows.Controls.RadioButtonList>("defBillNumDate");
            addPcNumber = GetControl<Galbenia.Windows.Controls.CheckBox>("addPcNumber");
            pcNumber = GetControl<GraspControls.GraspTextEdit>("pcNumber");
            ckVCHAuto = GetControl<Galbenia.Windows.Controls.CheckBox>("ckVCHAuto");
            numberSet = GetControl<Galbenia.Windows.Controls.PageControl>("numberSet");
            pcNum = GetControl<Galbenia.Windows.Controls.Label>("pcNum");
            cdFirst = GetControl<Galbenia.Windows.Controls.DropDownEdit>("cdFirst");
            cdThird = GetControl<Galbenia.Windows.Controls.DropDownEdit>("cdThird");
            cdFifth = GetControl<Galbenia.Windows.Controls.DropDownEdit>("cdFifth");
            cdSeventh = GetControl<Galbenia.Windows.Controls.DropDownEdit>("cdSeventh");
            cdNinth = GetControl<Galbenia.Windows.Controls.DropDownEdit>("cdNinth");
            cdZero = GetControl<Galbenia.Windows.Controls.DropDownEdit>("cdZero");
            cdSecond = GetControl<Galbenia.Windows.Controls.DropDownEdit>("cdSecond");
            cdFourth = GetControl<Galbenia.Windows.Controls.DropDownEdit>("cdFourth");
            cdSixth = GetControl<Galbenia.Windows.Controls.DropDownEdit>("cdSixth");
            cdEighth = GetControl<Galbenia.Windows.Controls.DropDownEdit>("cdEighth");
            cdTenth = GetControl<Galbenia.Windows.Controls.DropDownEdit>("cdTenth");
            lblsample = GetControl<Galbenia.Windows.Controls.Label>("lblsample");
            // The double-underscore buttons have no field, so only this method can reach them to
            // wire their clicks.
            GraspControls.GraspButton graspButton1 = GetControl<GraspControls.GraspButton>("__graspButton1");
            GraspControls.GraspButton graspButton2 = GetControl<GraspControls.GraspButton>("__graspButton2");
            demoOne = GetControl<Galbenia.Windows.Controls.RadioButton>("demoOne");
            demoTwo = GetControl<Galbenia.Windows.Controls.RadioButton>("demoTwo");
            demoThree = GetControl<Galbenia.Windows.Controls.RadioButton>("demoThree");
            demoFour = GetControl<Galbenia.Windows.Controls.RadioButton>("demoFour");
            demoFive = GetControl<Galbenia.Windows.Controls.RadioButton>("demoFive");
            GraspControls.GraspButton graspButton3 = GetControl<GraspControls.GraspButton>("__graspButton3");
            Help = GetControl<GraspControls.GraspButton>("Help");
            saveSNDef = GetControl<GraspControls.GraspButton>("saveSNDef");
            Close = GetControl<GraspControls.GraspButton>("Close");

            // Explicit cast: if the form's Action is of another type, this throws
            // InvalidCastException before any event is wired.
            SNDefAction action = (SNDefAction)Action;
            // Subscribing with += adds to any handlers already attached, so running this method
            // twice would attach each handler twice.
            Closing += action.FormClosing;
            located.ButtonClick += action.DoFindClick;
            billType.Click += action.DoBilltypeClick;
            defBillNumType.Change += action.DoSNLEX1Chang;
            defBillNumValid.Change += action.DoSNLEX2Chang;
            SnLex2_NoneRepeat.Click += action.DoNonoRepeatClick;
            defBillNumDate.Change += action.DoSNLEX3Chang;
            addPcNumber.Change += action.DoAddPcNameChange;
            pcNumber.KeyDown += action.DoPcNameKeyDown;
            ckVCHAuto.Click += action.DoCKVCHAutoClick;
            // Change and KeyDown are wired in pairs per drop-down, odd positions first and then
            // even, matching the field order. The shared handlers must read sender to know which
            // drop-down fired.
            cdFirst.Change += action.DoDropDownEditChange;
            cdFirst.KeyDown += action.DoDropDownEditKeyDown;
            cdThird.Change += action.DoDropDownEditChange;
            cdThird.KeyDown += action.DoDropDownEditKeyDown;
            cdFifth.Change += action.DoDropDownEditChange;
            cdFifth.KeyDown += action.DoDropDownEditKeyDown;
            cdSeventh.Change += action.DoDropDownEditChange;
            cdSeventh.KeyDown += action.DoDropDownEditKeyDown;
            cdNinth.Change += action.DoDropDownEditChange;
            cdNinth.KeyDown += action.DoDropDownEditKeyDown;
            cdSecond.Change += action.DoDropDownEditChange;
            cdSecond.KeyDown += action.DoDropDownEditKeyDown;
            cdFourth.Change += action.DoDropDownEditChange;
            cdFourth.KeyDown += action.DoDropDownEditKeyDown;
            cdSixth.Change += action.DoDropDownEditChange;
            cdSixth.KeyDown += action.DoDropDownEditKeyDown;
            cdEighth.Change += action.DoDropDownEditChange;
            cdEighth.KeyDown += action.DoDropDownEditKeyDown;
            cdTenth.Change += action.DoDropDownEditChange;
            cdTenth.KeyDown += action.DoDropDownEditKeyDown;
            // graspButton1 goes to DoSetNumberZero, while graspButton2 and graspButton3 both go to
            // SaveAllDate.
            graspButton1.Click += action.DoSetNumberZero;
            graspButton2.Click += action.SaveAllDate;
            demoOne.Click += action.DoDemoOneClick;
            demoTwo.Click += action.DoDemoTwoClick;
            demoThree.Click += action.DoDemoThreeClick;
            demoFour.Click += action.DoDemoFourClick;
            demoFive.Click += action.DoDemoFiveClick;
            // This is the second subscription to SaveAllDate, so a change to that handler affects
            // both buttons.
            graspButton3.Click += action.SaveAllDate;
            Help.Click += action.DoHelpClick;
            saveSNDef.Click += action.DoSaveSNDefClick;
            Close.Click += action.DoCloseClick;
        }

        /// <summary>
        /// Empty constructor: the controls are null until InitializeAction assigns them, so nothing
        /// may touch them before it runs.
        /// </summary>
        public SNDefForm()
        {
        }
    }
}
