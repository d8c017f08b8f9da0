/*
 * Links the add-barcode window's one unnamed button to USetBarTypeForAddAction.doSave. No control
 * is stored in a field, so the button exists here only as a local whose Click subscription is its
 * sole wiring.
 */
using System;

using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows;

using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    /// <summary>
    /// 添加条码窗口类
    /// </summary>
    public partial class USetBarTypeForAddForm : Form
    {
        #region Form Code
        /// <summary>
        /// 初始化Form上的控件,以及将其中包含的事件和Action中的方法关联on button click
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            USetBarTypeForAddAction acAction = (USetBarTypeForAddAction)this.Action;
            __button1.Click += new EventHandler(acAction.doSave);
        }
        #endregion
    }
}
