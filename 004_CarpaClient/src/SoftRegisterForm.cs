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

        protected override void InitializeAction()
        {
            DogNo = GetControl<GraspTextEdit>("DogNo");
            RegNo = GetControl<GraspTextEdit>("RegNo");
            // The lookup name ends with a space and must match the layout name exactly. Trimming
            // it on only one side makes the lookup fail.
            btnOK = GetControl<GraspButton>("btnOK ");

            SoftRegisterAction action = (SoftRegisterAction)Action;
            // DogNo and RegNo are read by the action when OK is clicked.
            btnOK.Click += action.DoOK;
        }
    }
}
