/*
 * Binds four number edits and a Confirm button by name and routes the button's click to the
 * ModifyRorPAction held in Action. The number edits have no handlers, so their values are only
 * read or set through these internal fields.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Init
{
    public class ModifyRorPForm : Form
    {
        internal Galbenia.Windows.Controls.NumberEdit yrTotal;
        internal Galbenia.Windows.Controls.NumberEdit ypTotal;
        internal Galbenia.Windows.Controls.NumberEdit arTotal;
        internal Galbenia.Windows.Controls.NumberEdit apTotal;
        internal GraspControls.GraspButton Confirm;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.yrTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("yrTotal");
            this.ypTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("ypTotal");
            this.arTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("arTotal");
            this.apTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("apTotal");
            this.Confirm = this.GetControl<GraspControls.GraspButton>("Confirm");

            // The cast throws InvalidCastException if Action is another action type.
            ModifyRorPAction action = (ModifyRorPAction)this.Action;
            Confirm.Click += new System.EventHandler(action.DoConfirmClick);
        }
    }
}
