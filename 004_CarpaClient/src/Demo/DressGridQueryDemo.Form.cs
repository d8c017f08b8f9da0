/*
 * Connects the DressGrid demo's display-mode radio list and show-total check box to
 * DressGridQueryDemoAction. It also exposes the grid, a DressGrid control rather than an XWGrid,
 * as a field.
 */
using System;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows;

using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Demo
{
    /// <summary>
    /// 窗体类
    /// </summary>
    public partial class DressGridQueryDemoForm : Form
    {
        #region Form Code
        /// <summary>
        /// Form内生成的控件的成员变量
        /// </summary>
        internal RadioButtonList rblDisplayMode;
        internal CheckBox cbShowTotal;
        internal DressGrid grid;
        /// <summary>
        /// 初始化Form上的控件,以及将其中包含的事件和Action中的方法关联on button click
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.rblDisplayMode = this.GetControl<RadioButtonList>("rblDisplayMode");
            this.cbShowTotal = this.GetControl<CheckBox>("cbShowTotal");
            this.grid = this.GetControl<DressGrid>("grid");
            DressGridQueryDemoAction acAction = (DressGridQueryDemoAction)this.Action;
            // Both option controls are wired through their Change events rather than a button
            // click, so the action is called directly from the option controls themselves.
            this.rblDisplayMode.Change += new EventHandler(acAction.DoChangeDisplayMode);
            this.cbShowTotal.Change += new EventHandler(acAction.DoChangeShowTotal);
        }
        #endregion
    }
}
