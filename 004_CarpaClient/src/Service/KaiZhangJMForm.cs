/*
 * Binds the Branch selector and sends two button clicks to KaiZhangJMAction: button1 to doStart
 * and button2 to doEndStart.
 */
namespace CarpaClient.Service
{
    using System;
    using Galbenia.Windows.Controls;

    /// <summary>
    /// 生成开帐单界面
    /// </summary>
    public class KaiZhangJMForm : Form
    {
        #region XamlFields

        internal XWSelectorEdit Branch;

        #endregion XamlFields

        /// <summary>
        /// 创建控件
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.Branch = this.GetControl<XWSelectorEdit>("Branch");
            // Both buttons are locals wired to different action methods, so swapping the two
            // lookups would swap which handler each button runs.
            Button button1 = this.GetControl<Button>("__button1");
            Button button2 = this.GetControl<Button>("__button2");
            KaiZhangJMAction action = ((KaiZhangJMAction)(this.Action));
            button1.Click += new System.EventHandler(action.doStart);
            button2.Click += new System.EventHandler(action.doEndStart);
        }
    }
}
