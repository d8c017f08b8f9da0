/*
 * Fetches two radio buttons into fields and one button into a local. The button's click is the
 * only event routed to IM_RecordAction.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MyMath = System.Math;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using CarpaClient.Controls;

namespace CarpaClient.Test
{
    public class IM_RecordForm : Form
    {
        internal RadioButton rbCurDay;
        internal RadioButton rbAll;

        #region 自动生成的初始化算法
        [System.Diagnostics.DebuggerNonUserCode]
        override protected void InitializeAction()
        {
            // The radio buttons get no handlers. Since their fields are internal, their state
            // stays readable from elsewhere in the assembly.
            this.rbCurDay = this.GetControl<RadioButton>("rbCurDay");
            this.rbAll = this.GetControl<RadioButton>("rbAll");
            Button __button1 = this.GetControl<Button>("__button1");
            IM_RecordAction act = (IM_RecordAction)this.Action;
            __button1.Click += new EventHandler(act.doOK);
        }
        #endregion

    }
}
