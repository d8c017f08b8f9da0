/*
 * Binds the DIY history form to a DiyHistoryAction. A label and a grid are looked up by name, a
 * grid row double-click goes to doRowDbClick, and the __button1 click goes to doShowDetail.
 */
using CarpaClient.Test.DIYsys;
using System;
using System.Windows.Controls;
using Galbenia.Windows.Controls;

namespace SelneFen.Test.DIYsys
{
    public partial class DiyHistoryForm : Form
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.titleLable = this.GetControl<Galbenia.Windows.Controls.Label>("titleLable");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            DiyHistoryAction __action = (DiyHistoryAction)Action;
            this.grid.RowDoubleClick += new EventHandler(__action.doRowDbClick);
            this.GetControl<Galbenia.Windows.Controls.Button>("__button1").Click += new EventHandler(__action.doShowDetail);
        }
    }
}
