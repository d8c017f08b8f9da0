/*
 * Registration dialog that binds the DogNo and RegNo text edits and sends the OK click to
 * SoftRegisterAction.DoOK.
 */
namespace CarpaClient
{
    using System;
    using System.Windows;
    using System.Windows.Controls.Primitives;
    using Galbenia.Windows.Controls;
    using CarpaClient.Common;
    using GraspControls;
    
    public class SoftRegisterForm : Form
    {
        internal GraspTextEdit DogNo;
        internal GraspTextEdit RegNo;
        internal GraspButton btnOK;

        /// <summary>
        /// The lookups must come before the subscription, because btnOK has to be assigned before
        /// its Click event can be used.
        /// </summary>
        protected override void InitializeAction()
        {
            DogNo = GetControl<GraspTextEdit>("DogNo");
            RegNo = GetControl<GraspTextEdit>("RegNo");
            btnOK = GetControl<GraspButton>("btnOK");

            SoftRegisterAction action = (SoftRegisterAction)Action;
            btnOK.Click += action.DoOK;
        }
    }
}
