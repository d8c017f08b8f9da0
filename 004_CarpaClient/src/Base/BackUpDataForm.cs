/*
 * Fetches the database name box and the start and close buttons by their layout names, then routes
 * both button clicks to handlers on the form's action object.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Base
{
    public class BackUpDataForm : Form
    {
        internal GraspTextEdit tbDataBaseName;
        internal GraspButton btnStartBachup;
        internal GraspCancelButton btnClose;

        protected override void InitializeAction()
        {
            tbDataBaseName = GetControl<GraspTextEdit>("tbDataBaseName");
            btnStartBachup = GetControl<GraspButton>("btnStartBachup");
            btnClose = GetControl<GraspCancelButton>("btnClose");
            // The cast throws InvalidCastException if the form was given an action of another
            // type.
            BackUpDataAction action = (BackUpDataAction)Action;
            btnStartBachup.Click += action.DoStartBachup;
            btnClose.Click += action.DoClose;
        }

        public BackUpDataForm()
        {

        }
    }
}
