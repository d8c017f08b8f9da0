/*
 * Binds a form with a title, two selector edits (Btype and Ptype), Qty and CostPrice number edits
 * and a Confirm button. On InitModLendEAction, it sends Loading to DoFormLoading and Confirm's
 * Click to DoConfirmClick.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Init;
using CarpaClient.Common;
using CarpaClient.Finance;

namespace CarpaClient.Init
{
    public class InitModLendEForm : Form
    {
        internal Galbenia.Windows.Controls.Label TitleLabel;
        /// <summary>
        /// The Grasp control types are written fully qualified, so this file compiles without
        /// importing that namespace.
        /// </summary>
        internal GraspControls.GraspXWSelectorEdit Btype;
        internal GraspControls.GraspXWSelectorEdit Ptype;
        internal Galbenia.Windows.Controls.NumberEdit Qty;
        internal Galbenia.Windows.Controls.NumberEdit CostPrice;
        internal GraspControls.GraspButton Confirm;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.TitleLabel = base.GetControl<Galbenia.Windows.Controls.Label>("TitleLabel");this.Btype = base.GetControl<GraspControls.GraspXWSelectorEdit>("Btype");this.Ptype = base.GetControl<GraspControls.GraspXWSelectorEdit>("Ptype");this.Qty = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Qty");this.CostPrice = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("CostPrice");this.Confirm = base.GetControl<GraspControls.GraspButton>("Confirm");
            InitModLendEAction action = (InitModLendEAction)this.Action;
            // Loading is hooked before Confirm, but both only subscribe here; neither handler runs
            // during InitializeAction.
            this.Loading += new EventHandler(action.DoFormLoading);
            this.Confirm.Click += new EventHandler(action.DoConfirmClick);
        }
    }
}
