/*
 * Looks up a label, a tab control, one tab page and a grid, then attaches the form's Loaded event
 * and the grid's row double-click to AuditListAction.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other
{
    public class AuditListForm : Galbenia.Windows.Controls.Form {
        internal Galbenia.Windows.Controls.Label Name;
        internal Galbenia.Windows.Controls.PageControl List;
        internal Galbenia.Windows.Controls.TabPage UserList;
        internal Galbenia.Windows.Controls.XWGrid Grid;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.Name = base.GetControl<Galbenia.Windows.Controls.Label>("Name");
            this.List = base.GetControl<Galbenia.Windows.Controls.PageControl>("List");
            this.UserList = base.GetControl<Galbenia.Windows.Controls.TabPage>("UserList");
            this.Grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
            AuditListAction __action = ((AuditListAction)(this.Action));

            #region 注册事件
            // The handler is attached after Grid is assigned, so any call to DoLoaded through this
            // subscription finds the field already set.
            base.Loaded += __action.DoLoaded;
            this.Grid.RowDoubleClick += __action.DoRowDoubleClick;
            #endregion
        }
    }
}
