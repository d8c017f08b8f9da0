/*
 * Binds a manager name box and a password box to fields and routes one button's click to the DoOK
 * handler of an UpdateDataBaseCheckAction.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient
{
    public class UpdateDataBaseCheckForm:Form
    {
        internal TextEdit MangerName;
        internal PasswordEdit MangerPassWord;

        #region InitializeAction
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            MangerName = this.GetControl<TextEdit>("MangerName");
            MangerPassWord = this.GetControl<PasswordEdit>("MangerPassWord");
            // The button is held only in a local; its single use is attaching DoOK.
            GraspButton __graspButton1 = this.GetControl<GraspButton>("__graspButton1");
            // A non-matching Action type makes this cast throw, leaving the two fields set but the
            // button unwired.
            UpdateDataBaseCheckAction act = (UpdateDataBaseCheckAction)this.Action;
            __graspButton1.Click += new System.EventHandler(act.DoOK);
        }
        #endregion
    }
}
