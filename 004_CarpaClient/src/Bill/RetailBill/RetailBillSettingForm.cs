/*
 * Binds a retail bill settings form. InitializeAction looks up each named control and stores most
 * of them in internal fields. It then subscribes their events to methods of the
 * RetailBillSettingAction held in base.Action. Tab changes, checkbox clicks, the tree, the three
 * grids and a row of buttons all lead straight into that one action object, and the form keeps no
 * other state. All lookups must run before any subscription, because each subscription reads a
 * field that the lookups assign.
 */
namespace CarpaClient.Bill.RetailBill
{
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using GraspControls;
    using System;
    using System.ComponentModel;
    using System.Windows;

    /// <summary>
    /// Form subclass whose only method is the InitializeAction override; every field below stays
    /// null until that method assigns it.
    /// </summary>
    public class RetailBillSettingForm : Form
    {
        /// <summary>
        /// The fields are internal, so other code in this assembly can reach the controls once
        /// InitializeAction has filled them by name.
        /// </summary>
        internal Label PageTitle;
        internal PageControl ModeTab;
        internal ListBox TabList0;
        internal PageControl MainTab0;
        internal CheckBox ck_pos;
        internal CheckBox ck_sms;
        internal CheckBox ck4;
        internal RadioButtonList SaveType;
        internal DropDownEdit LimitDiscount;
        internal CheckBox ck1;
        internal DropDownEdit RetailZeroMode;
        internal DropDownEdit drp1;
        internal CheckBox ck3;
        internal NumberEdit MaxTotal;
        internal DropDownEdit PosCostMode;
        internal TabPage tabAccredit;
        internal Label lblMdName;
        internal TreeView tree;
        internal PageControl AccreditTypeTab;
        internal GraspGrid GridPtype;
        internal GraspGrid GridBtype;
        internal GraspGrid GridAccount;
        internal ListBox TabList1;
        internal PageControl MainTab1;
        internal DropDownEdit MenName;
        internal GraspXWSelectorEdit Btype;
        internal GraspXWSelectorEdit Etype;
        internal DropDownEdit PosName;
        internal GraspXWSelectorEdit Ktype;
        internal TabPage CustomHotKey;
        internal TextEdit SnInputEdit;
        internal RadioButtonList HotKeyOperationMode;
        internal TabPage SysHotKey;
        internal PosPrint Pos;
        internal GraspCancelButton btnCancel;

        /// <summary>
        /// DebuggerNonUserCode marks this method as non-user code, so by default the debugger steps
        /// over it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // Each GetControl call finds a control by the exact name string and type argument
            // given. The compiler does not check the string, so a mismatched name shows up only at
            // run time.
            this.PageTitle = base.GetControl<Label>("PageTitle");
            this.ModeTab = base.GetControl<PageControl>("ModeTab");
            this.TabList0 = base.GetControl<ListBox>("TabList0");
            this.MainTab0 = base.GetControl<PageControl>("MainTab0");
            this.ck_pos = base.GetControl<CheckBox>("ck_pos");
            this.ck_sms = base.GetControl<CheckBox>("ck_sms");
            this.ck4 = base.GetControl<CheckBox>("ck4");
            this.SaveType = base.GetControl<RadioButtonList>("SaveType");
            this.LimitDiscount = base.GetControl<DropDownEdit>("LimitDiscount");
            this.ck1 = base.GetControl<CheckBox>("ck1");
            this.RetailZeroMode = base.GetControl<DropDownEdit>("RetailZeroMode");
            this.drp1 = base.GetControl<DropDownEdit>("drp1");
            this.ck3 = base.GetControl<CheckBox>("ck3");
            this.MaxTotal = base.GetControl<NumberEdit>("MaxTotal");
            this.PosCostMode = base.GetControl<DropDownEdit>("PosCostMode");
            this.tabAccredit = base.GetControl<TabPage>("tabAccredit");
            this.lblMdName = base.GetControl<Label>("lblMdName");
            this.tree = base.GetControl<TreeView>("tree");
            this.AccreditTypeTab = base.GetControl<PageControl>("AccreditTypeTab");
            this.GridPtype = base.GetControl<GraspGrid>("GridPtype");
            this.GridBtype = base.GetControl<GraspGrid>("GridBtype");
            this.GridAccount = base.GetControl<GraspGrid>("GridAccount");
            // The twelve numbered buttons are held only in locals. After their Click handlers are
            // attached, the form keeps no field for them.
            GraspButton button = base.GetControl<GraspButton>("__graspButton1");
            GraspButton button2 = base.GetControl<GraspButton>("__graspButton2");
            GraspButton button3 = base.GetControl<GraspButton>("__graspButton3");
            this.TabList1 = base.GetControl<ListBox>("TabList1");
            this.MainTab1 = base.GetControl<PageControl>("MainTab1");
            this.MenName = base.GetControl<DropDownEdit>("MenName");
            this.Btype = base.GetControl<GraspXWSelectorEdit>("Btype");
            this.Etype = base.GetControl<GraspXWSelectorEdit>("Etype");
            this.PosName = base.GetControl<DropDownEdit>("PosName");
            this.Ktype = base.GetControl<GraspXWSelectorEdit>("Ktype");
            this.CustomHotKey = base.GetControl<TabPage>("CustomHotKey");
            this.SnInputEdit = base.GetControl<TextEdit>("SnInputEdit");
            this.HotKeyOperationMode = base.GetControl<RadioButtonList>("HotKeyOperationMode");
            this.SysHotKey = base.GetControl<TabPage>("SysHotKey");
            GraspButton button4 = base.GetControl<GraspButton>("__graspButton4");
            GraspButton button5 = base.GetControl<GraspButton>("__graspButton5");
            GraspButton button6 = base.GetControl<GraspButton>("__graspButton6");
            GraspButton button7 = base.GetControl<GraspButton>("__graspButton7");
            this.Pos = base.GetControl<PosPrint>("Pos");
            GraspButton button8 = base.GetControl<GraspButton>("__graspButton8");
            GraspButton button9 = base.GetControl<GraspButton>("__graspButton9");
            GraspButton button10 = base.GetControl<GraspButton>("__graspButton10");
            GraspButton button11 = base.GetControl<GraspButton>("__graspButton11");
            GraspButton button12 = base.GetControl<GraspButton>("__graspButton12");
            this.btnCancel = base.GetControl<GraspCancelButton>("btnCancel");
            // The explicit cast throws InvalidCastException unless base.Action is a
            // RetailBillSettingAction or a subclass of it.
            RetailBillSettingAction action = (RetailBillSettingAction) base.Action;
            // Closing passes CancelEventArgs, so DoClosing can set Cancel to keep the form open.
            base.Closing += new EventHandler<CancelEventArgs>(action.DoClosing);
            // DoChangeMainTab serves three sources: the ModeTab selection and the Change events of
            // TabList0 and TabList1.
            this.ModeTab.Selected += new EventHandler(action.DoChangeMainTab);
            this.TabList0.Change += new EventHandler(action.DoChangeMainTab);
            this.ck1.Click += new EventHandler(action.DoCheck1);
            this.RetailZeroMode.Change += new EventHandler(action.RetailZeroModeChange);
            this.ck3.Click += new EventHandler(action.DoCheck3);
            // MaxTotal is handled when the field loses focus, not on each edit.
            this.MaxTotal.LostFocus += new EventHandler(action.DoMaxTotal_LostFocus);
            this.tree.SelectionChanged += new EventHandler(action.DoTreeChange);
            this.AccreditTypeTab.Selected += new EventHandler(action.DoChangeAccreditType);
            // GridPtype, GridBtype and GridAccount all share the same two handlers, DoCellClick
            // and DoGridDoubleClike.
            this.GridPtype.CellClick += new EventHandler<DataGridCellClickEventArgs>(action.DoCellClick);
            this.GridPtype.RowDoubleClick += new EventHandler(action.DoGridDoubleClike);
            this.GridBtype.CellClick += new EventHandler<DataGridCellClickEventArgs>(action.DoCellClick);
            this.GridBtype.RowDoubleClick += new EventHandler(action.DoGridDoubleClike);
            this.GridAccount.CellClick += new EventHandler<DataGridCellClickEventArgs>(action.DoCellClick);
            this.GridAccount.RowDoubleClick += new EventHandler(action.DoGridDoubleClike);
            // The first three numbered buttons run DoRowSelect, DoAllSelect and DoClear.
            button.Click += new EventHandler(action.DoRowSelect);
            button2.Click += new EventHandler(action.DoAllSelect);
            button3.Click += new EventHandler(action.DoClear);
            this.TabList1.Change += new EventHandler(action.DoChangeMainTab);
            this.MenName.Change += new EventHandler(action.doChange);
            button4.Click += new EventHandler(action.DoDefaultHotKey);
            button5.Click += new EventHandler(action.PosSetting);
            button6.Click += new EventHandler(action.btnSetZLPosClick);
            button7.Click += new EventHandler(action.BarCodeSetting);
            // button8 and button10 both subscribe RetailPosPrint, so either button runs the same
            // handler.
            button8.Click += new EventHandler(action.RetailPosPrint);
            button9.Click += new EventHandler(action.LeaveWorkPosPrint);
            button10.Click += new EventHandler(action.RetailPosPrint);
            button11.Click += new EventHandler(action.DoHelp);
            button12.Click += new EventHandler(action.DoSave);
        }
    }
}
