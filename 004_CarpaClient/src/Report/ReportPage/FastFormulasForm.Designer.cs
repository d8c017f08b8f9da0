using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Report.ReportPage
{
  public partial class FastformulasForm : Form
  {
    /// <summary>
    /// 常用公式
    /// </summary>
    internal RadioButtonList FastFormul;
    /// <summary>
    /// 确定
    /// </summary>
    internal GraspButton Confirm;
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    protected override void InitializeAction()
    {
      this.FastFormul = this.GetControl<RadioButtonList>("FastFormul");
      this.Confirm = this.GetControl<GraspButton>("Confirm");
      FastformulasAction action = (FastformulasAction) this.Action;
      this.Confirm.Click += new System.EventHandler(action.DoConfirm);
    }
  }
}
