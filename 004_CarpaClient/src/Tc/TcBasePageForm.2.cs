/*
 * Binds a search-and-select page. InitializeAction looks up two hidden fields, a search bar, a
 * path row, two checkboxes, a base-info tree, a grid and a row of buttons by name, storing each in
 * an internal field. It then routes their events, and the form's own Loading event, to a
 * TcBasePageAction taken from base.Action. All lookups run before any subscription, since each
 * subscription reads a field assigned above.
 */
namespace CarpaClient.Tc
{
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using GraspControls;
    using System;
    using System.ComponentModel;
    using System.Windows;

    /// <summary>
    /// Form subclass whose fields stay null until InitializeAction assigns them.
    /// </summary>
    public class TcBasePageForm : Form
    {
        internal HiddenField typeid;
        internal HiddenField fullname;
        internal HBlock SearchPanel;
        internal DropDownEdit SearchType;
        internal TextEdit Fifter;
        internal GraspButton Search;
        internal HPanel PathPanel;
        internal GraspButton PathBtn;
        internal Label Address;
        internal HPanel SecongRight;
        internal CheckBox MultSel;
        internal CheckBox NotZero;
        internal XWBaseInfoTreeView BaseInfoTreeView;
        internal XWGrid Grid;
        internal HPanel BottomLeft;
        internal GraspButton Select;
        internal GraspButton SelectClass;
        internal GraspButton SelectAll;
        internal GraspButton AddNew;
        internal GraspButton Replace;
        internal GraspButton AllSelect;
        internal GraspButton AllCance;
        internal GraspButton Help;
        internal GraspButton BtnCancel;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // Every lookup relies on the name string matching the control exactly; the compiler
            // does not check these strings.
            this.typeid = base.GetControl<HiddenField>("typeid");
            this.fullname = base.GetControl<HiddenField>("fullname");
            this.SearchPanel = base.GetControl<HBlock>("SearchPanel");
            this.SearchType = base.GetControl<DropDownEdit>("SearchType");
            this.Fifter = base.GetControl<TextEdit>("Fifter");
            this.Search = base.GetControl<GraspButton>("Search");
            this.PathPanel = base.GetControl<HPanel>("PathPanel");
            this.PathBtn = base.GetControl<GraspButton>("PathBtn");
            this.Address = base.GetControl<Label>("Address");
            this.SecongRight = base.GetControl<HPanel>("SecongRight");
            this.MultSel = base.GetControl<CheckBox>("MultSel");
            this.NotZero = base.GetControl<CheckBox>("NotZero");
            this.BaseInfoTreeView = base.GetControl<XWBaseInfoTreeView>("BaseInfoTreeView");
            this.Grid = base.GetControl<XWGrid>("Grid");
            this.BottomLeft = base.GetControl<HPanel>("BottomLeft");
            this.Select = base.GetControl<GraspButton>("Select");
            this.SelectClass = base.GetControl<GraspButton>("SelectClass");
            this.SelectAll = base.GetControl<GraspButton>("SelectAll");
            this.AddNew = base.GetControl<GraspButton>("AddNew");
            this.Replace = base.GetControl<GraspButton>("Replace");
            this.AllSelect = base.GetControl<GraspButton>("AllSelect");
            this.AllCance = base.GetControl<GraspButton>("AllCance");
            this.Help = base.GetControl<GraspButton>("Help");
            this.BtnCancel = base.GetControl<GraspButton>("BtnCancel");
            // The explicit cast throws InvalidCastException unless Action is a TcBasePageAction or
            // derives from it.
            TcBasePageAction action = (TcBasePageAction) base.Action;
            // Loading is subscribed on the form itself rather than on a control, so DoFormLoading
            // runs as part of the form's own loading.
            base.Loading += new EventHandler(action.DoFormLoading);
            // Pressing Enter in Fifter and clicking Search go to separate handlers,
            // DoFifterEnterPress and DoSearch.
            this.Fifter.EnterPress += new EventHandler<EnterPressEventArgs>(action.DoFifterEnterPress);
            this.Search.Click += new EventHandler(action.DoSearch);
            this.PathBtn.Click += new EventHandler(action.DoGetAddreess);
            // Both checkboxes are wired through Change rather than Click.
            this.MultSel.Change += new EventHandler(action.CbMutSelClick);
            this.NotZero.Change += new EventHandler(action.DoChangeNotZero);
            // DoRowDoubleClick is bound both as EventHandler and as EventHandler<CancelEventArgs>.
            // Method group conversion allows this because CancelEventArgs derives from EventArgs,
            // so the method's second parameter must be EventArgs or object.
            this.Grid.RowDoubleClick += new EventHandler(action.DoRowDoubleClick);
            this.Grid.RowEnterPress += new EventHandler<CancelEventArgs>(action.DoRowDoubleClick);
            this.Grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.DoRowMouseEnter);
            // Grid.Loaded takes a WPF RoutedEventHandler, unlike the EventHandler-based events on
            // the other controls.
            this.Grid.Loaded += new RoutedEventHandler(action.DoGridLoaded);
            // The Select button is wired to DoOk, a handler not named after the button.
            this.Select.Click += new EventHandler(action.DoOk);
            this.SelectClass.Click += new EventHandler(action.DoSelectClass);
            this.SelectAll.Click += new EventHandler(action.DoSelectAll);
            this.AddNew.Click += new EventHandler(action.DoAddNew);
            this.Replace.Click += new EventHandler(action.DoReplace);
            this.AllSelect.Click += new EventHandler(action.DoAllSelect);
            this.AllCance.Click += new EventHandler(action.DoAllCance);
            this.Help.Click += new EventHandler(action.DoHelp);
            this.BtnCancel.Click += new EventHandler(action.DoCancel);
        }
    }
}
