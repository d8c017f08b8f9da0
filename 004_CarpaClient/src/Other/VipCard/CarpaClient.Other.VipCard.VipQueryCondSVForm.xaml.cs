/*
 * Binds a panel and a grid, then sends Loaded, a grid-row double-click, OK and Cancel to
 * VipQueryCondSVAction. A row double-click goes to DoRowDoubleClickGrid while OK goes to DoOK,
 * giving two separate routes from the grid to the action.
 */
using SelneFen.Other.VipCard;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClient.Common;

namespace CarpaClient.Other.VipCard
{
    public class VipQueryCondSVForm : Form
    {
        internal Galbenia.Windows.Controls.VPanel TitlePanel;
        internal Galbenia.Windows.Controls.XWGrid Grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.TitlePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("TitlePanel");this.Grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
            GraspControls.GraspOkButton __graspOkButton1 = base.GetControl<GraspControls.GraspOkButton>("__graspOkButton1");
            // The OK and cancel buttons are locals, used only for the subscriptions below.
            GraspControls.GraspCancelButton __graspCancelButton1 = base.GetControl<GraspControls.GraspCancelButton>("__graspCancelButton1");
            VipQueryCondSVAction action = (VipQueryCondSVAction)this.Action;
            this.Loaded += new EventHandler(action.DoLoaded);
            // RowDoubleClick is the only grid event hooked, so single clicks and selection changes
            // do not reach the action through this form.
            this.Grid.RowDoubleClick += new EventHandler(action.DoRowDoubleClickGrid);
            __graspOkButton1.Click += new EventHandler(action.DoOK);
            __graspCancelButton1.Click += new EventHandler(action.DoCancle);
        }
    }
}
