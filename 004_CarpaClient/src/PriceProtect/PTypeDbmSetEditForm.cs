/*
 * Wires a small edit form, with one text input cusercode and a button, to its
 * PTypeDbmSetEditAction, subscribing __button1's click to doConfirm.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace CarpaClient.PriceProtect
{
    /// <summary>
    /// CarpaClient.PriceProtect.PTypeDbmSetEditForm 重要提示：此代码在XwService重新生成窗体时
    /// 可能被覆盖， 建议统一使用Action 类处理事件处理代码. 
    /// </summary>
    public class PTypeDbmSetEditForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.TextEdit cusercode;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.cusercode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("cusercode");
            // __button1 stays a local, and its click subscription is its only use in this class.
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The cast throws InvalidCastException if Action is another type.
            PTypeDbmSetEditAction action = ((PTypeDbmSetEditAction)(this.Action));
            __button1.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
