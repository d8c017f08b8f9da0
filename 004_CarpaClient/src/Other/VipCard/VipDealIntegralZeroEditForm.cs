/*
 * Fetches a hidden CardId, a label and a DealType radio list by name. It then routes clicks on the
 * local OK and Cancel buttons to the DoOK and DoCancle handlers of VipDealIntegralZeroEditAction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Other.VipCard
{
    public class VipDealIntegralZeroEditForm : Form
    {
        internal HiddenField CardId;
        internal Galbenia.Windows.Controls.Label Lable;
        /// <summary>
        /// DealType and Lable get no handlers in this method; only the two buttons are wired.
        /// </summary>
        internal RadioButtonList DealType;
        protected override void InitializeAction()
        {
            this.CardId = GetControl<HiddenField>("CardId");
            this.Lable = GetControl<Galbenia.Windows.Controls.Label>("Lable");
            this.DealType = GetControl<RadioButtonList>("DealType");
            GraspControls.GraspOkButton __graspOkButton1 = GetControl<GraspControls.GraspOkButton>("__graspOkButton1");
            GraspControls.GraspCancelButton __graspCancelButton1 = GetControl<GraspControls.GraspCancelButton>("__graspCancelButton1");
            // The cast throws InvalidCastException unless Action is a
            // VipDealIntegralZeroEditAction.
            VipDealIntegralZeroEditAction action = (VipDealIntegralZeroEditAction)Action;
            __graspOkButton1.Click += new EventHandler(action.DoOK);
            __graspCancelButton1.Click += new EventHandler(action.DoCancle);
        }
    }
}
