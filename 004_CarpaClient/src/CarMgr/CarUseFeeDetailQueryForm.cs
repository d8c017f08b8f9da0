/*
 * Sets up a car usage fee detail query view with a date label, a grid and a button that opens the
 * original bill. Both ways of reaching detail go to CarUseFeeDetailQueryAction: a row double-click
 * runs doRowDbClick, and the button runs doShowBill.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows.Controls;

namespace CarpaClient.CarMgr
{
    /// <summary>
    /// 车辆使用费明细查询-表单视图
    /// </summary>
    public class CarUseFeeDetailQueryForm : Form
    {
    	internal Galbenia.Windows.Controls.Label Date;
    	internal Galbenia.Windows.Controls.XWGrid grid;
    	internal Galbenia.Windows.Controls.Button btnOriginal;
    	
    	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    	protected override void InitializeAction()
    	{
            Date = base.GetControl<Galbenia.Windows.Controls.Label>("Date");
            grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            btnOriginal = base.GetControl<Galbenia.Windows.Controls.Button>("btnOriginal");
            
            CarUseFeeDetailQueryAction action = ((CarUseFeeDetailQueryAction)(this.Action));
            grid.RowDoubleClick += new System.EventHandler(action.doRowDbClick);
            btnOriginal.Click += new System.EventHandler(action.doShowBill);
        }
    }
}
