using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Report.ReportPage
{
  public partial class StringInputBoxForm : Form
  {
    /// <summary>
    /// 提示
    /// </summary>
    internal Label LableTitle;
    /// <summary>
    /// 输入文本
    /// </summary>
    internal TextEdit InputText;
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    protected override void InitializeAction()
    {
      this.LableTitle = this.GetControl<Label>("LableTitle");
      this.InputText = this.GetControl<TextEdit>("InputText");
      GraspOkButton button3 = this.GetControl<GraspOkButton>("__graspOkButton1");
      StringInputBoxAction action = (StringInputBoxAction) this.Action;
      button3.Click += new System.EventHandler(action.DoOK);
    }
  }
}
