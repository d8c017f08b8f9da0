/*
 * Finds the grid and one button and makes the button's click run doClear on the
 * AttendanceDataClearAction; the grid is kept as an internal field with no handler attached here.
 */
using System;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;

namespace CarpaClient.Attendance
{
    public class AttendanceDataClearForm : Form
    {
        protected override void InitializeAction()
        {
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            AttendanceDataClearAction _action_local = (AttendanceDataClearAction)this.Action;
            __button1.Click += _action_local.doClear;
        }
        
        internal Galbenia.Windows.Controls.XWGrid grid;
    }
}
