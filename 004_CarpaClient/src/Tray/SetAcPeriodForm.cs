/*
 * Collects the accounting-period controls (year spinner and year drop-down, period spinner, a
 * checkbox, three radio buttons, a grid and an OK button) into fields. It then hands their events
 * to a SetAcPeriodAction taken from the base Form. Two grid columns are fetched only as locals so
 * that their own Change and Click events can be hooked. All lookups finish before any
 * subscription, because most handlers are attached through the fields just set. The hidden
 * IsInitial field and the ck panel get no handler here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
namespace  CarpaClient.Tray{public  class SetAcPeriodForm : Form{
	internal Galbenia.Windows.Controls.HiddenField IsInitial; 
	internal Galbenia.Windows.Controls.SpinEdit SFyear; 
	internal Galbenia.Windows.Controls.DropDownEdit ddlFyear; 
	internal Galbenia.Windows.Controls.SpinEdit SFPeroid; 
	internal Galbenia.Windows.Controls.HPanel ck; 
	internal Galbenia.Windows.Controls.CheckBox isnaturecheckbox; 
	internal Galbenia.Windows.Controls.RadioButton SE; 
	internal Galbenia.Windows.Controls.RadioButton SS; 
	internal Galbenia.Windows.Controls.RadioButton ZD; 
	internal Galbenia.Windows.Controls.XWGrid grid; 
	internal Galbenia.Windows.Controls.Button btnOk; 
	protected override void InitializeAction() 
	{
	    this.IsInitial = base.GetControl<Galbenia.Windows.Controls.HiddenField>("IsInitial");
	    this.SFyear = base.GetControl<Galbenia.Windows.Controls.SpinEdit>("SFyear");
	    this.ddlFyear = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ddlFyear");
	    this.SFPeroid = base.GetControl<Galbenia.Windows.Controls.SpinEdit>("SFPeroid");
	    this.ck = base.GetControl<Galbenia.Windows.Controls.HPanel>("ck");
	    this.isnaturecheckbox = base.GetControl<Galbenia.Windows.Controls.CheckBox>("isnaturecheckbox");
	    this.SE = base.GetControl<Galbenia.Windows.Controls.RadioButton>("SE");
	    this.SS = base.GetControl<Galbenia.Windows.Controls.RadioButton>("SS");
	    this.ZD = base.GetControl<Galbenia.Windows.Controls.RadioButton>("ZD");
	    this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
	    // Both column lookups use the exact composite names shown, so renaming a column in the
	    // layout means changing these strings as well.
	    Galbenia.Windows.Controls.DateColumn _卍grid卍dateColumn1 = base.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍grid卍dateColumn1");
	    Galbenia.Windows.Controls.RowDeleteColumn _卍grid卍rowDeleteColumn1 = base.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍grid卍rowDeleteColumn1");
	    this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
	    SetAcPeriodAction action = (SetAcPeriodAction)this.Action;
	    this.SFyear.Change += new EventHandler(action.ChangeData);
	    this.ddlFyear.Change += new EventHandler(action.ddlChangeData);
	    this.SFPeroid.Change += new EventHandler(action.doFmonthChange);
	    this.isnaturecheckbox.Click += new EventHandler(action.onclick);
	    this.SE.Click += new EventHandler(action.SEclick);
	    this.SS.Click += new EventHandler(action.SSclick);
	    this.ZD.Click += new EventHandler(action.ZDclick);
	    this.grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.OnCellBeignEdit);
	    // Row removal reaches the action by two routes, each with its own handler: RowDeleted on
	    // the grid and Click on the row-delete column.
	    this.grid.RowDeleted += new EventHandler(action.doDeleted);
	    // The column events carry typed arguments, so doChangeBegin and DeleteClick must accept
	    // ColumnChangeEventArgs and RowDeleteColumnClickEventArgs, or a base type of them.
	    _卍grid卍dateColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.doChangeBegin);
	    _卍grid卍rowDeleteColumn1.Click += new EventHandler<RowDeleteColumnClickEventArgs>(action.DeleteClick);
	    this.btnOk.Click += new EventHandler(action.doOK);
	}
}
}
