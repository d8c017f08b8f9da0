/*
 * Binds the card list window's grid and OK button to fields. A grid row double-click goes to
 * GridOnRowDoubleClick and an OK click to OnOk on MoreCard_ListInfoAction. The region wraps the
 * whole class rather than sitting inside it.
 */
using System;

using System.Windows;

using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Base;
using Carpa.Silverlight;

namespace CarpaClient.vch.Retail
{
    #region Form Code
    /// <summary>
    /// 窗体类
    /// </summary>
    public partial class MoreCard_ListInfoForm : Form
    {
        /// <summary>
        /// Form内生成的控件的成员变量
        /// </summary>
        internal XWGrid Grid;
        internal Button btnOk;
        /// <summary>
        /// 初始化Form上的控件,以及将其中包含的事件和Action中的方法关联on button click
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.Grid = this.GetControl<XWGrid>("Grid");
            this.btnOk = this.GetControl<Button>("btnOk");
            MoreCard_ListInfoAction acAction = (MoreCard_ListInfoAction)this.Action;
            // Row double-click and the OK button use different action methods, so the two paths
            // run separate code.
            this.Grid.RowDoubleClick += new EventHandler(acAction.GridOnRowDoubleClick);
            this.btnOk.Click += new EventHandler(acAction.OnOk);
        }
    }        
    #endregion

}
