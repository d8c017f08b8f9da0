/*
 * Connects the export help window to its action object. InitializeAction reads no controls and
 * subscribes no handlers; it only casts the shared Action to ExportPZDataHelpAction, and that cast
 * throws InvalidCastException if the form is paired with any other action type.
 */
using System;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows;

using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
    /// <summary>
    /// 窗口类
    /// </summary>
    public partial class ExportPZDataHelpForm : Form
    {
        #region Form Code
        /// <summary>
        /// 初始化Form上的控件,以及将其中包含的事件和Action中的方法关联on button click
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            ExportPZDataHelpAction acAction = (ExportPZDataHelpAction)this.Action;
        }
        #endregion
    }
}
