/*
 * Connects the form's single __button1 to CustomerServiceMsgConfigAction.doSave. The form declares
 * no control fields, so the button is held only in a local.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.Base
{
    public class CustomerServiceMsgConfigForm : Form
    {
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            //指定部件
            Button __button1=GetControl<Button>("__button1");

            //定义行为（设置事件处理函数）
            CustomerServiceMsgConfigAction action=(CustomerServiceMsgConfigAction)this.Action;
            __button1.Click += new EventHandler(action.doSave);
        }
    }
}
