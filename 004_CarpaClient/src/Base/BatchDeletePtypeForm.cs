/*
 * Hooks three buttons on a grid form to a BatchDeletePtypeAction, each with its own handler:
 * doAddPtype, doMovePtype and doBatchDelete.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class BatchDeletePtypeForm : Form
    {
        #region 设计器生成的代码
        internal XWGrid grid;
        internal VPanel btnVpanel;
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {

            this.grid = this.GetControl<XWGrid>("grid");

            // btnVpanel is kept as a field, while its buttons stay locals, so only the panel can
            // be reached after InitializeAction returns.
            this.btnVpanel = this.GetControl<VPanel>("btnVpanel");

            Button __button1 = this.GetControl<Button>("__button1");

            Button __button2 = this.GetControl<Button>("__button2");

            Button __button3 = this.GetControl<Button>("__button3");

            var action = (BatchDeletePtypeAction)this.Action;

            __button1.Click += action.doAddPtype;
            __button2.Click += action.doMovePtype;
            __button3.Click += action.doBatchDelete;

        }
        #endregion
    }
}
