/*
 * Wires a column-picker grid to DiyDisplayColumnSelecterAction: Enter on a row goes to
 * doEnterPress, a row double-click goes to doSelectData, and the one unnamed button goes to
 * doConfirm.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{
    public class DiyDisplayColumnSelecterForm : Form {
        
        internal global::Galbenia.Windows.Controls.XWGrid grid;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
            global::Galbenia.Windows.Controls.Button _button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            CarpaClient.Service.DiyDisplayColumnSelecterAction action = ((CarpaClient.Service.DiyDisplayColumnSelecterAction)(this.Action));
            // RowEnterPress supplies CancelEventArgs, so doEnterPress can set Cancel on the event.
            this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doEnterPress);
            this.grid.RowDoubleClick += new System.EventHandler(action.doSelectData);
            _button1.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
