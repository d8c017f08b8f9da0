/*
 * Binds a title, an image, a check-box list, a file path picker and an Update button, and sends
 * only the Update click to DoUpdateClick on an UpdateOldDataAction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;
using SelneFen;

namespace CarpaClient
{
    public class UpdateOldDataForm  : Form
    {
        internal Galbenia.Windows.Controls.Label FormTitle;
        internal Galbenia.Windows.Controls.Image FormImg;
        internal Galbenia.Windows.Controls.CheckBoxList UpdateInfo;
        internal Galbenia.Windows.Controls.FileEdit ChoosePath;
        /// <summary>
        /// Update is the only control that gets a handler here.
        /// </summary>
        internal GraspControls.GraspButton Update;

        #region InitializeAction
        protected override void InitializeAction()
        {
            FormTitle = GetControl<Galbenia.Windows.Controls.Label>("FormTitle");
            FormImg = GetControl<Galbenia.Windows.Controls.Image>("FormImg");
            UpdateInfo = GetControl<Galbenia.Windows.Controls.CheckBoxList>("UpdateInfo");
            ChoosePath = GetControl<Galbenia.Windows.Controls.FileEdit>("ChoosePath");
            Update = GetControl<GraspControls.GraspButton>("Update");

            // If Action is not an UpdateOldDataAction, the cast throws before any handler is
            // attached.
            var action = (UpdateOldDataAction)(this.Action);
            this.Update.Click += action.DoUpdateClick;
        }
        #endregion
    }
}
