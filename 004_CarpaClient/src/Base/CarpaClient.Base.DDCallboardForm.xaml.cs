/*
 * Binds a form's named controls to typed fields and sends its Loading event to a
 * DDCallBoardAction. InitializeAction uses GetControl to fetch a grid, a memo edit, a label and
 * two buttons by name. It then casts the form's Action and subscribes DoLoading, so any load-time
 * work happens in the action. The fields are internal, so other types in the same assembly can
 * reach these controls.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClient.Common;

namespace CarpaClient.Base
{
    public class DDCallBoardForm : Form
    {
        internal Galbenia.Windows.Controls.XWGrid EtypeGrid;
        internal GraspControls.GraspMemoEdit Messages;
        internal Galbenia.Windows.Controls.Label Notice;
        internal GraspControls.GraspButton BtnSend;
        internal GraspControls.GraspButton BtnSendHistory;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this wiring.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.EtypeGrid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("EtypeGrid");this.Messages = base.GetControl<GraspControls.GraspMemoEdit>("Messages");this.Notice = base.GetControl<Galbenia.Windows.Controls.Label>("Notice");this.BtnSend = base.GetControl<GraspControls.GraspButton>("BtnSend");this.BtnSendHistory = base.GetControl<GraspControls.GraspButton>("BtnSendHistory");
            // The cast throws if Action holds a different type, so this form only works with a
            // DDCallBoardAction.
            DDCallBoardAction action = (DDCallBoardAction)this.Action;
            this.Loading += new EventHandler(action.DoLoading);
        }
    }
}
