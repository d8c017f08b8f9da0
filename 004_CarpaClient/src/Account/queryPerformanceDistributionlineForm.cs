/*
 * Binds the controls of the queryPerformanceDistribution window to fields and sends grid and
 * button events to its action. InitializeAction fetches each control by name with GetControl,
 * keeping six as fields and two buttons as locals, then casts Action to
 * queryPerformanceDistributionlineAction and subscribes its handlers. Double-clicking a grid row
 * and clicking __button2 take the same path, doShowDetail. Warning 1591, a missing XML comment on
 * a public member, is turned off for the rest of the file.
 */
#pragma warning disable 1591

namespace CarpaClient.Account
{
	/// <summary>
	/// 窗口 #queryPerformanceDistribution 的视图类
	/// </summary>
	public class queryPerformanceDistributionlineForm : Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// The two hidden fields and the three labels get no handler here.
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField userCode;
		internal Galbenia.Windows.Controls.HiddenField fullName;
		internal Galbenia.Windows.Controls.Label startdate;
		internal Galbenia.Windows.Controls.Label enddate;
		internal Galbenia.Windows.Controls.TextLabel stype;
		internal Galbenia.Windows.Controls.XWGrid grid;
		
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			// 初始化控件成员
			this.userCode = this.GetControl<Galbenia.Windows.Controls.HiddenField>("userCode");
			this.fullName = this.GetControl<Galbenia.Windows.Controls.HiddenField>("fullName");
			this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate");
			this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate");
			this.stype = this.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");

			// 初始化事件
			queryPerformanceDistributionlineAction theAction = (queryPerformanceDistributionlineAction)this.Action;
			// The cast above throws InvalidCastException when Action is another type, so this form
			// works only paired with that action.
			this.grid.RowDoubleClick += new System.EventHandler(theAction.doShowDetail);
			this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(theAction.doRowMouseEnter);
			__button1.Click += new System.EventHandler(theAction.doFilter);
			__button2.Click += new System.EventHandler(theAction.doShowDetail);
		}
	}
}
