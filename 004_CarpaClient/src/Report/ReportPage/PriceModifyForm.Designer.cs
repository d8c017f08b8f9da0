using System;
using Galbenia.Windows.Controls;
using GraspControls;
using SelneFen.Report.ReportPage;

namespace CarpaClient.Report.ReportPage
{
  public partial class PriceModifyForm : Form
  {
    /// <summary>
    /// 网格
    /// </summary>
    internal XWGrid Grid;
    /// <summary>
    /// 确定
    /// </summary>
    internal GraspOkButton Confirm;
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    protected override void InitializeAction()
    {
      this.Grid = this.GetControl<XWGrid>("Grid");
      this.Confirm = this.GetControl<GraspOkButton>("Confirm");
      PriceModifyAction action = (PriceModifyAction) this.Action;
      this.Loading += new System.EventHandler(action.DoFormLoading);
      this.Grid.SelectionBeforeChanged += new System.EventHandler(action.DoOnSelectionChanged);
      this.Confirm.Click += new System.EventHandler(action.DoOK);
    }
  }
}
