/*
 * Resolves the edit form's controls in InitializeAction and sends their events to
 * DtypeSalePlanEditAction. Fourteen controls are kept in internal fields so that code in the same
 * assembly can read and set them. Four grid columns and three buttons are held only in locals,
 * long enough to subscribe their handlers. The stype selector, the plan drop-down, the two totals,
 * the grid and its columns all raise edits into the action. The three buttons call
 * doBacthConfigSalePlan, doAllConfig and doSave, in that order.
 */
namespace CarpaClient.SalePlan {
    using Galbenia.Windows.Controls;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    
    public class DtypeSalePlanEditForm : Form {
        
        /// <summary>
        /// None of the six hidden fields gets a handler here. They are only resolved and exposed
        /// through these fields.
        /// </summary>
        internal HiddenField timeid;
        internal HiddenField splanid;
        internal HiddenField planid;
        internal HiddenField stypeid;
        internal HiddenField timedatail;
        internal HiddenField plandata;
        /// <summary>
        /// stype has three subscriptions, each reached through a different base class: Enter key
        /// through TextEditBase, Change through EditBase, and SelectorInit through SelectorEdit.
        /// </summary>
        internal XWSelectorEdit stype;
        internal DropDownEdit plan;
        internal TextEdit planname;
        internal DropDownEdit moneyunit;
        /// <summary>
        /// alltotol and allplan are both wired to doAllChange, so a change in either one runs the
        /// same method.
        /// </summary>
        internal NumberEdit alltotol;
        internal NumberEdit allplan;
        internal TextEdit comment;
        internal XWGrid grid;
        
        
        /// <summary>
        /// With Just My Code enabled, the debugger steps over this method.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.timeid = base.GetControl<HiddenField>("timeid");
            this.splanid = base.GetControl<HiddenField>("splanid");
            this.planid = base.GetControl<HiddenField>("planid");
            this.stypeid = base.GetControl<HiddenField>("stypeid");
            this.timedatail = base.GetControl<HiddenField>("timedatail");
            this.plandata = base.GetControl<HiddenField>("plandata");
            this.stype = base.GetControl<XWSelectorEdit>("stype");
            this.plan = base.GetControl<DropDownEdit>("plan");
            this.planname = base.GetControl<TextEdit>("planname");
            this.moneyunit = base.GetControl<DropDownEdit>("moneyunit");
            this.alltotol = base.GetControl<NumberEdit>("alltotol");
            this.allplan = base.GetControl<NumberEdit>("allplan");
            this.comment = base.GetControl<TextEdit>("comment");
            this.grid = base.GetControl<XWGrid>("grid");
            // Grid columns come from the same GetControl call, using their compound layout names.
            // Selector column 1 gets three handlers: SelectorSelected runs dofilldtype, EnterPress
            // runs doGetDtype and Change runs doChangeDtype. Number column 1 runs doPerChange, and
            // number columns 2 and 3 share doChangePercent.
            XWSelectorColumn __卍grid卍xWSelectorColumn1 = base.GetControl<XWSelectorColumn>("__卍grid卍xWSelectorColumn1");
            XWNumberColumn __卍grid卍xWNumberColumn1 = base.GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn1");
            XWNumberColumn __卍grid卍xWNumberColumn2 = base.GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn2");
            XWNumberColumn __卍grid卍xWNumberColumn3 = base.GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn3");
            // These buttons have no fields; each is used only for the single Click subscription
            // below.
            Button __button1 = base.GetControl<Button>("__button1");
            Button __button2 = base.GetControl<Button>("__button2");
            Button __button3 = base.GetControl<Button>("__button3");
            // The cast throws InvalidCastException for any other action type, before any handler
            // is attached. On the following lines, each cast picks which base-class event is
            // subscribed. For example, the form-level editors use EditBase.Change, while the grid
            // columns use Column.Change with ColumnChangeEventArgs.
            DtypeSalePlanEditAction action = ((DtypeSalePlanEditAction)(this.Action));
            ((Galbenia.Windows.Controls.TextEditBase)(this.stype)).EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doSTypeEnterPress);
            ((Galbenia.Windows.Controls.EditBase)(this.stype)).Change += new System.EventHandler(action.DoStypeSelected);
            ((Galbenia.Windows.Controls.SelectorEdit)(this.stype)).SelectorInit += new System.EventHandler<Galbenia.Windows.Controls.SelectorInitEventArgs>(action.doOldStype);
            ((Galbenia.Windows.Controls.EditBase)(this.plan)).Change += new System.EventHandler(action.doChangeGrid);
            ((Galbenia.Windows.Controls.EditBase)(this.alltotol)).Change += new System.EventHandler(action.doAllChange);
            ((Galbenia.Windows.Controls.EditBase)(this.allplan)).Change += new System.EventHandler(action.doAllChange);
            ((Galbenia.Windows.Controls.DataGrid)(this.grid)).CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doCellBeginEdit);
            ((Galbenia.Windows.Controls.SelectorColumn)(__卍grid卍xWSelectorColumn1)).SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.dofilldtype);
            ((Galbenia.Windows.Controls.SelectorColumn)(__卍grid卍xWSelectorColumn1)).EnterPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorEnterPressEventArgs>(action.doGetDtype);
            ((Galbenia.Windows.Controls.Column)(__卍grid卍xWSelectorColumn1)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChangeDtype);
            ((Galbenia.Windows.Controls.Column)(__卍grid卍xWNumberColumn1)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPerChange);
            ((Galbenia.Windows.Controls.Column)(__卍grid卍xWNumberColumn2)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChangePercent);
            ((Galbenia.Windows.Controls.Column)(__卍grid卍xWNumberColumn3)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChangePercent);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(action.doBacthConfigSalePlan);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button2)).Click += new System.EventHandler(action.doAllConfig);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button3)).Click += new System.EventHandler(action.doSave);
        }
    }
}
