/*
 * Connects a form with a date range and a selector, together with its panel, to its
 * PoseRegisterPassWordModflyAction. The only handler attached connects __button1's click to
 * doConfirm.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace CarpaClient.QP.Pose
{
    /// <summary>
    /// CarpaClient.QP.Pose.PoseRegisterPassWordModflyForm 重要提示：此代码在XwService重新生成窗体时
    /// 可能被覆盖， 建议统一使用Action 类处理事件处理代码. 
    /// </summary>
    public class PoseRegisterPassWordModflyForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// startdate, enddate and stypeFullName get no change handlers, so this class adds no
        /// checks while they are edited.
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.stypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            // __button1 is kept only as a local, and its click subscription is all this class does
            // with it.
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The cast fails with InvalidCastException on any other Action type.
            PoseRegisterPassWordModflyAction action = ((PoseRegisterPassWordModflyAction)(this.Action));
            __button1.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
