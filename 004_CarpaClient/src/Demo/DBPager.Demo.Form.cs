/*
 * Binds the paging demo's grid to a field and casts the shared Action to DBPagerDemoAction. No
 * event is subscribed here, and the cast throws InvalidCastException if the form is paired with
 * another action type.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;

using CarpaClient;

namespace CarpaClient.Demo
{
    /// <summary>
    /// 文件名:DBPager.Demo.Form.cs
    /// 说明:单据明细查询
    /// </summary>
    public partial class DBPagerDemoForm : Form
    {
        #region Form Code
        /// <summary>
        /// Form内生成的控件的成员变量
        /// </summary>
        internal XWGrid grid;
        /// <summary>
        /// 初始化Form上的控件,以及将其中包含的事件和Action中的方法关联on button click
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.grid = this.GetControl<XWGrid>("grid");
            DBPagerDemoAction acAction = (DBPagerDemoAction)this.Action;
        }
        #endregion
    }
}
