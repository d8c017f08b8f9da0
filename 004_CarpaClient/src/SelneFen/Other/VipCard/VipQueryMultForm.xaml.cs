/*
 * Wires a multi-row VIP query grid and its OK and cancel buttons to a VipQueryMultAction. Rows
 * respond to double click and to the Enter key, and a checkbox column raises its own change event.
 * The two buttons end in DoOK and DoCancle.
 */
using CarpaClient.Other.VipCard;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using System.Diagnostics;
using Newtonsoft.Json.Linq;
using GraspControls;

namespace SelneFen.Other.VipCard
{
    public class VipQueryMultForm : Form
    {
        internal Galbenia.Windows.Controls.VPanel TitlePanel;
        internal Galbenia.Windows.Controls.XWGrid Grid;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.TitlePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("TitlePanel");
            this.Grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
            // The checkbox column is found by its name string like any other control and kept only
            // in a local.
            Galbenia.Windows.Controls.CheckBoxColumn @__卍Grid卍checkBoxColumn1 = base.GetControl<Galbenia.Windows.Controls.CheckBoxColumn>("__卍Grid卍checkBoxColumn1");
            GraspControls.GraspOkButton @__graspOkButton1 = base.GetControl<GraspControls.GraspOkButton>("__graspOkButton1");
            GraspControls.GraspCancelButton @__graspCancelButton1 = base.GetControl<GraspControls.GraspCancelButton>("__graspCancelButton1");
            // This direct cast throws if Action is not a VipQueryMultAction, and then no grid or
            // button event is wired.
            VipQueryMultAction @__action = ((VipQueryMultAction)(this.Action));
            this.Grid.RowDoubleClick += new System.EventHandler(@__action.DoRowDoubleClickGrid);
            // RowEnterPress passes CancelEventArgs, so OnRowEnterPress can set Cancel.
            this.Grid.RowEnterPress += new System.EventHandler<CancelEventArgs>(@__action.OnRowEnterPress);
            // The column's Change uses ColumnChangeEventArgs rather than plain EventArgs.
            @__卍Grid卍checkBoxColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(@__action.OnChange);
            @__graspOkButton1.Click += new System.EventHandler(@__action.DoOK);
            @__graspCancelButton1.Click += new System.EventHandler(@__action.DoCancle);
        }
    }
}
