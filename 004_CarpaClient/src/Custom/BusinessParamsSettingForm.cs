/*
 * Binds a parameter list, a type dropdown, a days field and a confirm button. Only the form's
 * Loading event is attached to the BusinessParamsSettingAction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Custom
{
    public class BusinessParamsSettingForm  : Form
    {
        internal Galbenia.Windows.Controls.ListBox ParamList;
        internal Galbenia.Windows.Controls.DropDownEdit ParamType;
        internal Galbenia.Windows.Controls.NumberEdit Days;
        /// <summary>
        /// No Click handler is attached to BtnConfirm in this method.
        /// </summary>
        internal GraspControls.GraspButton BtnConfirm;

        #region InitializeAction
        protected override void InitializeAction()
        {
            ParamList = GetControl<Galbenia.Windows.Controls.ListBox>("ParamList");
            ParamType = GetControl<Galbenia.Windows.Controls.DropDownEdit>("ParamType");
            Days = GetControl<Galbenia.Windows.Controls.NumberEdit>("Days");
            BtnConfirm = GetControl<GraspControls.GraspButton>("BtnConfirm");

            var action = (BusinessParamsSettingAction)(this.Action);
            // Loading is the sole event wired here; none of the four looked-up controls gets a
            // handler.
            this.Loading += action.DoLoading;
        }
        #endregion
    }
}
