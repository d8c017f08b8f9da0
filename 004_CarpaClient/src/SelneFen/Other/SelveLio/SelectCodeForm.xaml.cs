/*
 * Fetches a title label, a memo, a note label and an OK button by name, then sends the form's
 * Loading event to DoFormLoading and the OK click to DoOK on a SelectCodeAction.
 */
using CarpaClient.Other.SelveLio;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;


namespace SelneFen.Other.SelveLio
{
    public class SelectCodeForm : Form
    {
        internal Galbenia.Windows.Controls.Label TitleLab;
        internal GraspControls.GraspMemoEdit Mmo1;
        internal Galbenia.Windows.Controls.Label LableNote;
        internal GraspControls.GraspButton OkBtn;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.TitleLab = base.GetControl<Galbenia.Windows.Controls.Label>("TitleLab");
            this.Mmo1 = base.GetControl<GraspControls.GraspMemoEdit>("Mmo1");
            this.LableNote = base.GetControl<Galbenia.Windows.Controls.Label>("LableNote");
            this.OkBtn = base.GetControl<GraspControls.GraspButton>("OkBtn");
            // This direct cast throws if Action is not a SelectCodeAction, and then neither
            // handler is attached.
            SelectCodeAction @__action = ((SelectCodeAction)(this.Action));
            this.Loading += new System.EventHandler(@__action.DoFormLoading);
            this.OkBtn.Click += new System.EventHandler(@__action.DoOK);
        }
    }
}
