/*
 * Binds the projName text editor and routes button1's Click to AddProjectAction.btnNext, the only
 * handler this form attaches.
 */
namespace CarpaClient.Service
{
    using System;
    using Galbenia.Windows.Controls;

    /// <summary>
    /// 新增售后工程单界面
    /// </summary>
    public class AddProjectForm : Form
    {
        #region XamlFields

        internal TextEdit projName;

        #endregion XamlFields

        /// <summary>
        /// 创建控件
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.projName = this.GetControl<TextEdit>("projName");
            Button button1 = this.GetControl<Button>("__button1");
            AddProjectAction action = ((AddProjectAction)(this.Action));
            // btnNext is a method of the action, not a control of this form, and it is bound here
            // as the Click handler.
            button1.Click += new System.EventHandler(action.btnNext);
        }
    }
}
