/*
 * Binds a page control holding year, month and date inputs, two check boxes, a hint label and an
 * OK button. It sends the form's Loaded event to DoFormLoaded and the OK click to DoOK on a
 * QryDataYMDCondAction.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using System.Windows.Controls;
using GraspControls;

namespace CarpaClient.Report.ReportPage
{
    public class QryDataYMDCondForm  : Form
    {
        /// <summary>
        /// PageControl and the inputs below get no handlers here, so changing them runs none of the
        /// action's handlers.
        /// </summary>
        internal Galbenia.Windows.Controls.PageControl PageControl;
        internal Galbenia.Windows.Controls.DropDownEdit ChooseYear;
        internal Galbenia.Windows.Controls.CheckBox ShowMonthZero;
        /// <summary>
        /// ChooseYear2 is a distinct control from ChooseYear, and each is looked up by its own
        /// name.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit ChooseYear2;
        internal Galbenia.Windows.Controls.NumberEdit Month;
        internal Galbenia.Windows.Controls.CheckBox ShowDayZero;
        internal Galbenia.Windows.Controls.TextLabel HintLabel;
        internal GraspControls.GraspDateEdit StatisDate;
        internal GraspControls.GraspOkButton bDoOK;

        #region InitializeAction
        protected override void InitializeAction()
        {
            PageControl = GetControl<Galbenia.Windows.Controls.PageControl>("PageControl");
            ChooseYear = GetControl<Galbenia.Windows.Controls.DropDownEdit>("ChooseYear");
            ShowMonthZero = GetControl<Galbenia.Windows.Controls.CheckBox>("ShowMonthZero");
            ChooseYear2 = GetControl<Galbenia.Windows.Controls.DropDownEdit>("ChooseYear2");
            Month = GetControl<Galbenia.Windows.Controls.NumberEdit>("Month");
            ShowDayZero = GetControl<Galbenia.Windows.Controls.CheckBox>("ShowDayZero");
            HintLabel = GetControl<Galbenia.Windows.Controls.TextLabel>("HintLabel");
            StatisDate = GetControl<GraspControls.GraspDateEdit>("StatisDate");
            bDoOK = GetControl<GraspControls.GraspOkButton>("bDoOK");

            var action = (QryDataYMDCondAction)(this.Action);
            // Loaded is wired before the button, and both handlers belong to the same action
            // instance.
            this.Loaded += action.DoFormLoaded;
            this.bDoOK.Click += action.DoOK;
        }
        #endregion
    }
}
