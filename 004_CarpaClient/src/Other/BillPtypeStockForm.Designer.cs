using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Other
{
  public partial class BillPtypeStockForm : Form
  {
    /// <summary>
    /// 标题
    /// </summary>
    internal Label lblTitle;
    /// <summary>
    /// 查询结果table
    /// </summary>
    internal XWGrid grid;
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    protected override void InitializeAction()
    {
      this.lblTitle = this.GetControl<Label>("lblTitle");
      this.grid = this.GetControl<XWGrid>("grid");
      BillPtypeStockAction action = (BillPtypeStockAction) this.Action;
    }
  }
}
