/*
 * Binds the retail settings dialog's named controls to fields and routes their events to a
 * RetailSettingAction. InitializeAction first looks up every control by its string key, then casts
 * the form's Action and attaches handlers, so the lookups must run before the subscriptions that
 * use those fields. Several controls share one handler: the four check boxes all call DoSelect,
 * both drop-downs call DoDrpChange, and two buttons both call RetailPosPrint. Nine buttons are
 * kept only as locals, so they are reached only through the handlers wired here.
 */
namespace CarpaClient.Bill.RetailBill
{
    using System;
    using Galbenia.Windows.Controls;
    using Primitives = Galbenia.Windows.Controls.Primitives;
    using GraspControls;
    
    
    public partial class RetailSettingForm : Form
    {
        
        #pragma warning disable 169
    	internal CheckBox ck1;
        internal DropDownEdit drp1;
        internal CheckBox ck2;
        internal DropDownEdit drp2;
        internal CheckBox ck3;
        internal NumberEdit MaxTotal;
        internal CheckBox ck4;
        internal CheckBox ck_pos;
        internal CheckBox ck_sms;
        internal DropDownEdit LimitDiscount;
        internal GraspXWSelectorEdit Btype;
        internal GraspXWSelectorEdit Ktype;
        internal GraspXWSelectorEdit Etype;
        internal DropDownEdit PosCostMode;
        internal HPanel Pass;
        internal RadioButtonList SaveType;
        internal DropDownEdit MenName;
        internal DropDownEdit PosName;
        internal PosPrint Pos;
        internal GraspXWPrintButton XWPrint;
        internal ReportAction PrintReport;
        internal GraspCancelButton btnCancel;
        #pragma warning restore 169

        /// <summary>
        /// Does the lookups and the wiring in one pass; the attribute makes the debugger step over
        /// it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
			// Each string key must match the control's name in the form, so renaming a control
			// means changing both the field and the key.
			this.ck1 = this.GetControl<CheckBox>("ck1");
			this.drp1 = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("drp1");
			this.ck2 = this.GetControl<CheckBox>("ck2");
			this.drp2 = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("drp2");
			this.ck3 = this.GetControl<CheckBox>("ck3");
			this.MaxTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("MaxTotal");
			this.ck4 = this.GetControl<CheckBox>("ck4");
			this.ck_pos = this.GetControl<CheckBox>("ck_pos");
			this.ck_sms = this.GetControl<CheckBox>("ck_sms");
			this.LimitDiscount = this.GetControl<DropDownEdit>("LimitDiscount");
			this.Btype = this.GetControl<GraspXWSelectorEdit>("Btype");
			this.Ktype = this.GetControl<GraspXWSelectorEdit>("Ktype");
			this.Etype = this.GetControl<GraspXWSelectorEdit>("Etype");
			this.PosCostMode = this.GetControl<DropDownEdit>("PosCostMode");
			this.Pass = this.GetControl<Galbenia.Windows.Controls.HPanel>("Pass");
			this.SaveType = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("SaveType");
			this.MenName = this.GetControl<DropDownEdit>("MenName");
			this.PosName = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("PosName");
			 // These buttons live only in locals, so once this method ends nothing here refers to
			 // them except through the handlers attached below.
			 GraspButton __graspButton1 = this.GetControl<GraspButton>("__graspButton1");
			 GraspButton __graspButton2 = this.GetControl<GraspButton>("__graspButton2");
			 GraspButton __graspButton3 = this.GetControl<GraspButton>("__graspButton3");
			 GraspButton __graspButton4 = this.GetControl<GraspButton>("__graspButton4");
			 GraspButton __graspButton5 = this.GetControl<GraspButton>("__graspButton5");
			 GraspButton __graspButton6 = this.GetControl<GraspButton>("__graspButton6");
			 GraspButton __graspButton7 = this.GetControl<GraspButton>("__graspButton7");
			 GraspButton __graspButton8 = this.GetControl<GraspButton>("__graspButton8");
			this.Pos = this.GetControl<PosPrint>("Pos");
			this.XWPrint = this.GetControl<GraspXWPrintButton>("XWPrint");
			this.PrintReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("PrintReport");
			 GraspButton __graspButton9 = this.GetControl<GraspButton>("__graspButton9");
			this.btnCancel = this.GetControl<GraspCancelButton>("btnCancel");

            // The cast throws InvalidCastException if the form's Action is any other type, before
            // any handler is attached.
            RetailSettingAction action = ((RetailSettingAction)this.Action);
            this.Loaded += action.FormLoaded;
            // ck1 through ck4 all call DoSelect on Click, so one method serves all four boxes.
            this.ck1.Click += action.DoSelect;
            this.drp1.Change += action.DoDrpChange;
            this.ck2.Click += action.DoSelect;
            this.drp2.Change += action.DoDrpChange;
            this.ck3.Click += action.DoSelect;
            // ck3 is the only check box wired for focus as well as click.
            this.ck3.GotFocus += action.DoGetFocus;
            this.MaxTotal.LostFocus += action.DoMaxTotal_LostFocus;
            this.ck4.Click += action.DoSelect;
            this.MenName.Change += action.doChange;
            __graspButton1.Click += action.PosSetting;
            __graspButton2.Click += action.BarCodeSetting;
            // Two different buttons both call RetailPosPrint, so either one starts the same
            // handler.
            __graspButton3.Click += action.RetailPosPrint;
            __graspButton4.Click += action.RetailPosPrint;
            __graspButton5.Click += action.LeaveWorkPosPrint;
            __graspButton6.Click += action.btnSetZLPosClick;
            __graspButton7.Click += action.FuncKeySet;
            __graspButton8.Click += action.PosGrant;
            __graspButton9.Click += action.DoSave;
        }
    }
}
