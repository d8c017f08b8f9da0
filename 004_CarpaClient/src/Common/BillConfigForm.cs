/*
 * Binds the bill settings form: it looks up the billType checkbox list and the OK button by name,
 * casts Action to BillConfigAction and sends the OK click to doConfirm.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls; 

namespace CarpaClient.Common 
{
	/// <summary>
	///BillConfigForm 的摘要说明。
	/// </summary>
	public class BillConfigForm : Form
    {
        #region SubControl reference
        /// <summary>
        /// The checkbox list is only stored; the OK button is the only control that gets wired.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBoxList billType;
        internal Galbenia.Windows.Controls.Button btnOK;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.billType = this.GetControl<Galbenia.Windows.Controls.CheckBoxList>("billType");
            this.btnOK = this.GetControl<Galbenia.Windows.Controls.Button>("btnOK");
            BillConfigAction action = ((BillConfigAction)(this.Action));
            this.btnOK.Click+=action.doConfirm;
        }
        #endregion

    }
}
