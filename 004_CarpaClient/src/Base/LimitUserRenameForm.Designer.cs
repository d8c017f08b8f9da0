using System;
using Galbenia.Windows.Controls;
using GraspControls;
using Carpa.Silverlight;

namespace CarpaClient.Base
{
  public partial class LimitUserRenameForm : Form
  {
    /// <summary>
    /// 用户姓名
    /// </summary>
    internal GraspTextEdit UserName;
    /// <summary>
    /// 确定
    /// </summary>
    internal GraspButton Confirm;
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    protected override void InitializeAction()
    {
      this.UserName = this.GetControl<GraspTextEdit>("UserName");
      this.Confirm = this.GetControl<GraspButton>("Confirm");
      LimitUserRenameAction action = (LimitUserRenameAction) this.Action;
      this.Confirm.Click += new System.EventHandler(action.DoConfirmClick);
    }
  }
}
