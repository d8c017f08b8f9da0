/*
 * Part of the retail settings form. InitializeAction looks up each control by name from the loaded
 * layout and stores it in a field, so the action can reach it. It then casts the form's action to
 * RetailOtherSettingAction and attaches that action's methods to a list change, a drop-down
 * change, a hotkey and ten buttons. The hotkey and the buttons are held only in locals, because
 * they are needed only for this wiring. The fields stay null until InitializeAction has run, and
 * every name passed to GetControl has to match a control name in the layout exactly.
 */
using Galbenia.Windows.Controls;
namespace CarpaClient.Bill.RetailBill
{
	public partial class RetailOtherSettingForm : Form
	{
		/// <summary>
		/// Filled by InitializeAction; the action reaches the controls through these fields.
		/// </summary>
		internal Galbenia.Windows.Controls.ListBox tabList;
		internal Galbenia.Windows.Controls.PageControl mainTab;
		internal Galbenia.Windows.Controls.DropDownEdit MenName;
		internal GraspControls.GraspXWSelectorEdit Btype;
		internal GraspControls.GraspXWSelectorEdit Etype;
		internal Galbenia.Windows.Controls.HPanel Pass;
		internal Galbenia.Windows.Controls.RadioButtonList SaveType;
		internal Galbenia.Windows.Controls.DropDownEdit PosName;
		internal GraspControls.GraspXWSelectorEdit Ktype;
		internal Galbenia.Windows.Controls.DropDownEdit PosCostMode;
		internal Galbenia.Windows.Controls.PageControl tab;
		internal Galbenia.Windows.Controls.TabPage CustomHotKey;
		internal Galbenia.Windows.Controls.TextEdit SnInputEdit;
		internal Galbenia.Windows.Controls.RadioButtonList HotKeyOperationMode;
		internal Galbenia.Windows.Controls.TabPage SysHotKey;
		internal GraspControls.GraspGrid bkGrid;
		internal Galbenia.Windows.Controls.PosPrint Pos;
		internal Galbenia.Windows.Controls.HPanel HotKeyBtnPnl;
		internal Galbenia.Windows.Controls.HPanel BalanceKeyBtnPnl;
		internal GraspControls.GraspCancelButton btnCancel;

		/// <summary>
		/// The attribute marks the method as non-user code, so the debugger's Just My Code setting
		/// steps over it.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			tabList = base.GetControl<Galbenia.Windows.Controls.ListBox>("tabList");
			mainTab = base.GetControl<Galbenia.Windows.Controls.PageControl>("mainTab");
			MenName = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("MenName");
			Btype = base.GetControl<GraspControls.GraspXWSelectorEdit>("Btype");
			Etype = base.GetControl<GraspControls.GraspXWSelectorEdit>("Etype");
			Pass = base.GetControl<Galbenia.Windows.Controls.HPanel>("Pass");
			SaveType = base.GetControl<Galbenia.Windows.Controls.RadioButtonList>("SaveType");
			PosName = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("PosName");
			Ktype = base.GetControl<GraspControls.GraspXWSelectorEdit>("Ktype");
			PosCostMode = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("PosCostMode");
			// The hotkey is a local, so only its Execute handler keeps a use for it after setup.
			Galbenia.Windows.Controls.Hotkey __hotkey1 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
			tab = base.GetControl<Galbenia.Windows.Controls.PageControl>("tab");
			CustomHotKey = base.GetControl<Galbenia.Windows.Controls.TabPage>("CustomHotKey");
			SnInputEdit = base.GetControl<Galbenia.Windows.Controls.TextEdit>("SnInputEdit");
			HotKeyOperationMode = base.GetControl<Galbenia.Windows.Controls.RadioButtonList>("HotKeyOperationMode");
			SysHotKey = base.GetControl<Galbenia.Windows.Controls.TabPage>("SysHotKey");
			bkGrid = base.GetControl<GraspControls.GraspGrid>("bkGrid");
			// Buttons with generated names are held in locals; the Click wiring below is the only
			// place they are used.
			GraspControls.GraspButton __graspButton1 = base.GetControl<GraspControls.GraspButton>("__graspButton1");
			GraspControls.GraspButton __graspButton2 = base.GetControl<GraspControls.GraspButton>("__graspButton2");
			GraspControls.GraspButton __graspButton3 = base.GetControl<GraspControls.GraspButton>("__graspButton3");
			Pos = base.GetControl<Galbenia.Windows.Controls.PosPrint>("Pos");
			GraspControls.GraspButton __graspButton4 = base.GetControl<GraspControls.GraspButton>("__graspButton4");
			GraspControls.GraspButton __graspButton5 = base.GetControl<GraspControls.GraspButton>("__graspButton5");
			GraspControls.GraspButton __graspButton6 = base.GetControl<GraspControls.GraspButton>("__graspButton6");
			HotKeyBtnPnl = base.GetControl<Galbenia.Windows.Controls.HPanel>("HotKeyBtnPnl");
			GraspControls.GraspButton __graspButton7 = base.GetControl<GraspControls.GraspButton>("__graspButton7");
			BalanceKeyBtnPnl = base.GetControl<Galbenia.Windows.Controls.HPanel>("BalanceKeyBtnPnl");
			GraspControls.GraspButton __graspButton8 = base.GetControl<GraspControls.GraspButton>("__graspButton8");
			GraspControls.GraspButton __graspButton9 = base.GetControl<GraspControls.GraspButton>("__graspButton9");
			GraspControls.GraspButton __graspButton10 = base.GetControl<GraspControls.GraspButton>("__graspButton10");
			btnCancel = base.GetControl<GraspControls.GraspCancelButton>("btnCancel");


			// The cast throws InvalidCastException if the form was given an action of another
			// type.
			RetailOtherSettingAction action = (RetailOtherSettingAction)base.Action;

		// Switching entries in tabList runs OnMainTabChange, and a MenName change runs doChange.
		tabList.Change += action.OnMainTabChange;
		 MenName.Change += action.doChange;
		// The hotkey runs DoKeyOne.
		__hotkey1.Execute += action.DoKeyOne;
		 __graspButton1.Click += action.PosSetting;
		 __graspButton2.Click += action.btnSetZLPosClick;
		 __graspButton3.Click += action.BarCodeSetting;
		 // __graspButton4 and __graspButton6 both call RetailPosPrint, so those two buttons do the
		 // same thing, while __graspButton5 calls LeaveWorkPosPrint.
		 __graspButton4.Click += action.RetailPosPrint;
		 __graspButton5.Click += action.LeaveWorkPosPrint;
		 __graspButton6.Click += action.RetailPosPrint;
		 // __graspButton7 calls DoDefaultHotKey.
		 __graspButton7.Click += action.DoDefaultHotKey;
		 // __graspButton8 and __graspButton9 call DoMoveUp and DoMoveDown, and __graspButton10
		 // calls DoSave.
		 __graspButton8.Click += action.DoMoveUp;
		 __graspButton9.Click += action.DoMoveDown;
		 __graspButton10.Click += action.DoSave;
		}
	}
}
