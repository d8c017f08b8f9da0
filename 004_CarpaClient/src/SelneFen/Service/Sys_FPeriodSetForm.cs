/*
 * Wires a period-setting form to Sys_FPeriodSetAction. Nine hidden fields, a selector, two spin
 * editors, a drop-down, a check box, three radio buttons, the grid and a confirm button are
 * fetched into fields. A date column and a row-delete column inside the grid are fetched as
 * locals. The selector and spin editors' value changes, the check box and radio clicks, the grid's
 * edit and delete events, both column events and the confirm button each go to their own action
 * handler.
 */
using CarpaClient.Service;
using System;
using System.Windows;
using System.Windows.Browser;
using System.Resources;
using Galbenia.Windows.Controls;
namespace SelneFen.Service
{
    public class Sys_FPeriodSetForm : Form
    {
        /// <summary>
        /// The hidden fields hold values that have no visible editor; they are internal, so
        /// same-assembly code can read them once InitializeAction has run.
        /// </summary>
        internal HiddenField MSTypeId;
        
        internal HiddenField USFullName;
        
        internal HiddenField USTypeId;
        
        internal HiddenField resultoldname;
        
        internal HiddenField ischeck;
        
        internal HiddenField isnature;
        
        internal HiddenField database;
        
        internal HiddenField isdynamic;
        
        internal HiddenField DefaultFmonth;
        
        internal XWSelectorEdit stypeFullName;
        
        internal SpinEdit fyear;
        
        /// <summary>
        /// ddlFyear is fetched, but no event is subscribed on it here; only fyear's Change goes to
        /// ChangeData.
        /// </summary>
        internal DropDownEdit ddlFyear;
        
        internal SpinEdit fmonth;
        
        internal CheckBox isnaturecheckbox;
        
        /// <summary>
        /// SE, SS and ZD each route to their own click handler, SEclick, SSclick and ZDclick,
        /// rather than to one shared handler.
        /// </summary>
        internal RadioButton SE;
        
        internal RadioButton SS;
        
        internal RadioButton ZD;
        
        internal XWGrid grid;
        
        internal Button surebutton;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.MSTypeId = base.GetControl<HiddenField>("MSTypeId");
            this.USFullName = base.GetControl<HiddenField>("USFullName");
            this.USTypeId = base.GetControl<HiddenField>("USTypeId");
            this.resultoldname = base.GetControl<HiddenField>("resultoldname");
            this.ischeck = base.GetControl<HiddenField>("ischeck");
            this.isnature = base.GetControl<HiddenField>("isnature");
            this.database = base.GetControl<HiddenField>("database");
            this.isdynamic = base.GetControl<HiddenField>("isdynamic");
            this.DefaultFmonth = base.GetControl<HiddenField>("DefaultFmonth");
            this.stypeFullName = base.GetControl<XWSelectorEdit>("stypeFullName");
            this.fyear = base.GetControl<SpinEdit>("fyear");
            this.ddlFyear = base.GetControl<DropDownEdit>("ddlFyear");
            this.fmonth = base.GetControl<SpinEdit>("fmonth");
            this.isnaturecheckbox = base.GetControl<CheckBox>("isnaturecheckbox");
            this.SE = base.GetControl<RadioButton>("SE");
            this.SS = base.GetControl<RadioButton>("SS");
            this.ZD = base.GetControl<RadioButton>("ZD");
            this.grid = base.GetControl<XWGrid>("grid");
            // Both columns are looked up by their full names, including the 卍 separators, and
            // their Change and Click events are subscribed separately from the grid's own events.
            Galbenia.Windows.Controls.DateColumn __卍grid卍dateColumn1;
            Galbenia.Windows.Controls.RowDeleteColumn __卍grid卍rowDeleteColumn1;
            __卍grid卍dateColumn1 = base.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍grid卍dateColumn1");
            __卍grid卍rowDeleteColumn1 = base.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍grid卍rowDeleteColumn1");
            this.surebutton = base.GetControl<Button>("surebutton");
            Sys_FPeriodSetAction __act;
            __act = ((Sys_FPeriodSetAction)(this.Action));
            this.stypeFullName.Change += new System.EventHandler(__act.doChanged);
            this.fyear.Change += new System.EventHandler(__act.ChangeData);
            this.fmonth.Change += new System.EventHandler(__act.doFmonthChange);
            this.isnaturecheckbox.Click += new System.EventHandler(__act.onclick);
            this.SE.Click += new System.EventHandler(__act.SEclick);
            this.SS.Click += new System.EventHandler(__act.SSclick);
            this.ZD.Click += new System.EventHandler(__act.ZDclick);
            this.grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(__act.OnCellBeignEdit);
            // RowDeleted and the row-delete column's Click are separate events going to doDeleted
            // and DeleteClick, so deleting a row can reach the action through both.
            this.grid.RowDeleted += new System.EventHandler(__act.doDeleted);
            __卍grid卍dateColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__act.doChangeBegin);
            __卍grid卍rowDeleteColumn1.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(__act.DeleteClick);
            this.surebutton.Click += new System.EventHandler(__act.surebuttonclick);
        }
    }
}
