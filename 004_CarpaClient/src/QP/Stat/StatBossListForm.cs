/*
 * Wires a list form with a hint label, a text label and a TreeGrid to its StatBossListAction,
 * attaching only __button1's click to DoConfig.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Controls;

namespace CarpaClient.QP.Stat
{
    /// <summary>
    /// CarpaClient.QP.Stat.StatBossListForm 重要提示：此代码在XwService重新生成窗体时
    /// 可能被覆盖， 建议统一使用Action 类处理事件处理代码. 
    /// </summary>
    public class StatBossListForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.Label hint;
        internal Galbenia.Windows.Controls.TextLabel stype;
        /// <summary>
        /// grid is CarpaClient.Controls.TreeGrid, not a Galbenia control, so GetControl is called
        /// with that type parameter.
        /// </summary>
        internal TreeGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.hint = base.GetControl<Galbenia.Windows.Controls.Label>("hint");
            this.stype = base.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
            // The type is fully qualified here, while the field uses the short name from the using
            // directive; both name the same type.
            this.grid = base.GetControl<CarpaClient.Controls.TreeGrid>("grid");
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            StatBossListAction action = ((StatBossListAction)(this.Action));
            __button1.Click += new System.EventHandler(action.DoConfig);
        }
    }
}
