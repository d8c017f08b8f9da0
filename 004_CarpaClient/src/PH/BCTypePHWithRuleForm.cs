/*
 * Binds the rule-based allocation form to a BCTypePHWithRuleAction. The form has five header
 * editors and two grids: gridP with two selector columns, and gridB with three selector columns
 * and a check box column. Each grid has its own begin-edit and change handlers, while every
 * column's Change goes to one shared doChange. Selector buttons are grouped: both gridP columns
 * share doSelectPClick, two gridB columns share doSelectBCClick, and KType alone uses
 * doSelectKClick. The six buttons each call their own action method.
 */
namespace CarpaClient.PH {
    
    
    /// <summary>
    /// 按规则配货
    /// </summary>
    public class BCTypePHWithRuleForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// None of the five header editors (Branch, sKtype, sendtype, depandktype, depandbili) gets
        /// a handler in InitializeAction.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sKtype;
        
        internal Galbenia.Windows.Controls.DropDownEdit sendtype;
        
        internal Galbenia.Windows.Controls.DropDownEdit depandktype;
        
        internal Galbenia.Windows.Controls.NumberEdit depandbili;
        
        internal Galbenia.Windows.Controls.XWGrid gridP;
        
        internal Galbenia.Windows.Controls.XWGrid gridB;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.Branch = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            this.sKtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
            this.sendtype = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("sendtype");
            this.depandktype = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("depandktype");
            this.depandbili = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("depandbili");
            Galbenia.Windows.Controls.Button btnGetQty = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.gridP = this.GetControl<Galbenia.Windows.Controls.XWGrid>("gridP");
            Galbenia.Windows.Controls.SelectorColumn pType = this.GetControl<Galbenia.Windows.Controls.SelectorColumn>("__卍gridP卍selectorColumn1");
            // This local ktype, a gridP column, differs from KType on gridB only in letter case;
            // C# treats them as two separate variables, so confusing them would wire the wrong
            // grid's column.
            Galbenia.Windows.Controls.SelectorColumn ktype = this.GetControl<Galbenia.Windows.Controls.SelectorColumn>("__卍gridP卍selectorColumn2");
            Galbenia.Windows.Controls.Button btnCallBill = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button btnClear = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            this.gridB = this.GetControl<Galbenia.Windows.Controls.XWGrid>("gridB");
            Galbenia.Windows.Controls.SelectorColumn bc = this.GetControl<Galbenia.Windows.Controls.SelectorColumn>("__卍gridB卍selectorColumn1");
            Galbenia.Windows.Controls.SelectorColumn opertype = this.GetControl<Galbenia.Windows.Controls.SelectorColumn>("__卍gridB卍selectorColumn2");
            Galbenia.Windows.Controls.SelectorColumn KType = this.GetControl<Galbenia.Windows.Controls.SelectorColumn>("__卍gridB卍selectorColumn3");
            Galbenia.Windows.Controls.CheckBoxColumn ifhavesubck = this.GetControl<Galbenia.Windows.Controls.CheckBoxColumn>("__卍gridB卍checkBoxColumn1");
            Galbenia.Windows.Controls.Button btnADDBCGroup = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            Galbenia.Windows.Controls.Button btnClearBranch = this.GetControl<Galbenia.Windows.Controls.Button>("__button5");
            Galbenia.Windows.Controls.Button btnNextProcess = this.GetControl<Galbenia.Windows.Controls.Button>("__button6");
            // The cast requires this form's Action to be a BCTypePHWithRuleAction; any other type
            // throws InvalidCastException before any handler is attached.
            BCTypePHWithRuleAction action = ((BCTypePHWithRuleAction)(this.Action));
            btnGetQty.Click += new System.EventHandler(action.GetQty);
            this.gridP.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doCellBeginCellEditPtype);
            this.gridP.Change += new System.EventHandler(action.doGridPChanged);
            // pType and ktype share doSelectPClick, so that method is reached from either gridP
            // selector button.
            pType.ButtonClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorButtonClickEventArgs>(action.doSelectPClick);
            // Every column Change in both grids, including the check box column, goes to this
            // single doChange, so it must work out the source from its event arguments.
            pType.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChange);
            ktype.ButtonClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorButtonClickEventArgs>(action.doSelectPClick);
            ktype.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChange);
            btnCallBill.Click += new System.EventHandler(action.CallBill);
            btnClear.Click += new System.EventHandler(action.ClearPtype);
            // gridB has its own begin-edit and change handlers, separate from gridP's, so each
            // grid's edit rules live in a different method.
            this.gridB.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doCellBeginCellEditBranch);
            this.gridB.Change += new System.EventHandler(action.doGridBChanged);
            bc.ButtonClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorButtonClickEventArgs>(action.doSelectBCClick);
            bc.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChange);
            opertype.ButtonClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorButtonClickEventArgs>(action.doSelectBCClick);
            opertype.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChange);
            // KType is the only selector column whose button goes to doSelectKClick; the other
            // four use the P or BC method.
            KType.ButtonClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorButtonClickEventArgs>(action.doSelectKClick);
            KType.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChange);
            ifhavesubck.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChange);
            // The three gridB buttons, like the two gridP buttons above, are locals, so they are
            // reachable afterwards only through these handlers.
            btnADDBCGroup.Click += new System.EventHandler(action.AddBCGroup);
            btnClearBranch.Click += new System.EventHandler(action.ClearBranch);
            btnNextProcess.Click += new System.EventHandler(action.NextProcess);
        }
    }
}
