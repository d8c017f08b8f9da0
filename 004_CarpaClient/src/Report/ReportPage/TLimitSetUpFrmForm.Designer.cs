using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Report.ReportPage
{
  public partial class TLimitSetUpFrmForm : Form
  {
    /// <summary>
    /// 报表类型面板
    /// </summary>
    internal VPanel BaseTypePanel;
    /// <summary>
    /// 最大赊借
    /// </summary>
    internal NumberEdit MaxGet;
    /// <summary>
    /// 最大赊借
    /// </summary>
    internal NumberEdit MaxPay;
    /// <summary>
    /// 全集行业类型
    /// </summary>
    internal CheckBox AllSet;
    /// <summary>
    /// 确定
    /// </summary>
    internal GraspButton Confirm;
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    protected override void InitializeAction()
    {
      this.BaseTypePanel = this.GetControl<VPanel>("BaseTypePanel");
      this.MaxGet = this.GetControl<NumberEdit>("MaxGet");
      this.MaxPay = this.GetControl<NumberEdit>("MaxPay");
      this.AllSet = this.GetControl<CheckBox>("AllSet");
      this.Confirm = this.GetControl<GraspButton>("Confirm");
      TLimitSetUpFrmAction action = (TLimitSetUpFrmAction) this.Action;
      this.Confirm.Click += new System.EventHandler(action.DoConfirm);
    }
  }
}
