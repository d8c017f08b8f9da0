/*
 * Looks up the selfiniyear check box and the OK button by their layout names, keeps both in
 * fields, and makes a click on OK call the action's doOk. The check box gets no handler.
 */
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.Service
{
    #region SystemConfigJMForm
    /// <summary>
    ///  业务参数配置 View
    /// </summary>
    public class SystemConfigJMForm : Form
    {
        internal CheckBox selfiniyear;
        internal Button btnOk;

        /// <summary>
        /// Initializes the action.
        /// </summary>
        protected override void InitializeAction()
        {
            this.selfiniyear = GetControl<CheckBox>("selfiniyear");
			this.btnOk = GetControl<Button>("btnOk");
            var __action = (SystemConfigJMAction)Action;
                this.btnOk.Click += __action.doOk;
        }

    }
    #endregion
}
