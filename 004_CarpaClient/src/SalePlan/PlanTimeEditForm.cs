/*
 * Wires a plan time editor, with name, year and comment inputs above a grid, to
 * PlanTimeEditAction. InitializeAction fetches the inputs, the grid and three of its columns, then
 * routes edits in the text column to doChangeName, edits in either date column to DoDateChange,
 * and the two unnamed buttons to batch configuration and saving.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;

namespace CarpaClient.SalePlan
{
    public class PlanTimeEditForm : Form {
        
        internal global::Galbenia.Windows.Controls.HPanel topPanel;
        
        internal global::Galbenia.Windows.Controls.TextEdit planname;
        
        internal global::Galbenia.Windows.Controls.DropDownEdit year;
        
        internal global::Galbenia.Windows.Controls.TextEdit comment;
        
        /// <summary>
        /// The grid uses the application's own FXGrid type, so its lookup asks GetControl for that
        /// type instead of the library's XWGrid.
        /// </summary>
        internal CarpaClient.Controls.FXGrid grid;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.topPanel = this.GetControl<global::Galbenia.Windows.Controls.HPanel>("topPanel");
            this.planname = this.GetControl<global::Galbenia.Windows.Controls.TextEdit>("planname");
            this.year = this.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("year");
            this.comment = this.GetControl<global::Galbenia.Windows.Controls.TextEdit>("comment");
            this.grid = this.GetControl<CarpaClient.Controls.FXGrid>("grid");
            // Columns are found by keys built from the grid name and column name; a key that does
            // not match the layout leaves nothing to attach the Change handlers below to.
            global::Galbenia.Windows.Controls.TextColumn _卍grid卍textColumn1 = this.GetControl<global::Galbenia.Windows.Controls.TextColumn>("__卍grid卍textColumn1");
            global::Galbenia.Windows.Controls.DateColumn _卍grid卍dateColumn1 = this.GetControl<global::Galbenia.Windows.Controls.DateColumn>("__卍grid卍dateColumn1");
            global::Galbenia.Windows.Controls.DateColumn _卍grid卍dateColumn2 = this.GetControl<global::Galbenia.Windows.Controls.DateColumn>("__卍grid卍dateColumn2");
            global::Galbenia.Windows.Controls.Button _button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            global::Galbenia.Windows.Controls.Button _button2 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
            CarpaClient.SalePlan.PlanTimeEditAction action = ((CarpaClient.SalePlan.PlanTimeEditAction)(this.Action));
            _卍grid卍textColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChangeName);
            // Both date columns share DoDateChange, so any rule there applies equally to the first
            // and the second date column.
            _卍grid卍dateColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.DoDateChange);
            _卍grid卍dateColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.DoDateChange);
            _button1.Click += new System.EventHandler(action.doBatchConfigTiemme);
            // Saving happens only from the second unnamed button; grid edits reach the action
            // earlier, through the column handlers above.
            _button2.Click += new System.EventHandler(action.doSaveData);
        }
    }
}
