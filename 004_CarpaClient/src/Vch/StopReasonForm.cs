/*
 * Connects the form's confirm button to a StopReasonAction. InitializeAction fetches the button by
 * name, casts the form's Action to StopReasonAction and subscribes its doConfirm method to the
 * button's Click event. This is the only event hookup in the form.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vch
{
    /// <summary>
    /// StopReasonForm 窗口。
    /// </summary>
    public class StopReasonForm : Form
    {
        #region IDE Generated Controls (自动产生的控件。请勿删除该:IDE Generated Controls区块中的代码)
        #region Private Variables
		internal Button confirm;
        #endregion

        #region User Defined Methods (请勿修改方法名)
		/// 这是由 IDE 自动生成的方法。
		/// 请勿修改该方法的名称。否则， Visual Studio 将无法正常工作。
		/// 若要访问设计器生成的控件，请将控件的 Modifiers 属性更改为 Protected。
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
			confirm = (Button)GetControl("confirm");
			StopReasonAction action = (StopReasonAction)Action;
			confirm.Click += new System.EventHandler(action.doConfirm);            
		}
        #endregion
        #endregion

        /// <summary>
        /// Does nothing beyond calling the base constructor.
        /// </summary>
        public StopReasonForm()
            : base()
        {
        }
    }
}
