/*
 * Keeps two radio buttons and a check box in internal fields and sends the single button's clicks
 * to DoConfirm.
 */
using System;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System.Windows;

namespace CarpaClient.Tray
{
    public class LoginModeSelectForm : Form
    {

        #region 布局
        internal RadioButton genLogin;
        internal RadioButton joinLogin;
        internal CheckBox forceModify;

        protected override void InitializeAction()
        {
            genLogin = this.GetControl<RadioButton>("genLogin");
            joinLogin = this.GetControl<RadioButton>("joinLogin");
            forceModify = this.GetControl<CheckBox>("forceModify");
            Button __button1 = this.GetControl<Button>("__button1");
            // The cast throws InvalidCastException before any handler is attached if the form was
            // given a different action type.
            LoginModeSelectAction action = (LoginModeSelectAction)this.Action;

            #region 事件挂钩
            __button1.Click += new EventHandler(action.DoConfirm);
            #endregion
        }
        #endregion

        public LoginModeSelectForm()
        {
        }
    }
}
