using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Report
{
  public partial class FixedVoucherShowForm : Form
  {
    internal VPanel Messages;
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    protected override void InitializeAction()
    {
      this.Messages = this.GetControl<VPanel>("Messages");
      FixedVoucherShowAction action = (FixedVoucherShowAction) this.Action;
    }
  }
}
