/*
 * Binds the unit-analysis window's controls to fields and routes its single button to the action.
 * InitializeAction looks up a hidden id, two number editors and a check box by name, then sends
 * clicks of the unnamed __button1 to SetUnitAnalyAction.DoOk. The fields are internal, so other
 * code in the same assembly, such as the action, can reach them.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
    /// <summary>
    /// 单位设定分析窗口定义类
    /// </summary>
    public partial class SetUnitAnalyForm : Form
    {

        #region Form Code
        /// <summary>
        /// Form内生成的控件的成员变量
        /// </summary>
        internal HiddenField Btypeid;
        internal NumberEdit ARLimite;
        internal NumberEdit APLimite;
        internal CheckBox SetAll;
        /// <summary>
        /// 初始化Form上的控件,以及将其中包含的事件和Action中的方法关联on button click
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.Btypeid = this.GetControl<HiddenField>("Btypeid");
            this.ARLimite = this.GetControl<NumberEdit>("ARLimite");
            this.APLimite = this.GetControl<NumberEdit>("APLimite");
            this.SetAll = this.GetControl<CheckBox>("SetAll");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            SetUnitAnalyAction acAction = (SetUnitAnalyAction)this.Action;
            // __button1 is kept only in a local, so this subscription is its sole wiring. DoOk
            // must have EventHandler's (object, EventArgs) signature.
            __button1.Click += new EventHandler(acAction.DoOk);
        }
        #endregion
    }
}
