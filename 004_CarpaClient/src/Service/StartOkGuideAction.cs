/*
 * Drives a step-by-step guide built on the tab control pcMain, using Next and Prev buttons.
 * SysData.IfSType decides which tab is the finish step: the last tab when it is set, the
 * second-to-last otherwise. On the finish step doNext asks the server whether the account set has
 * been opened. It closes the form with DoOk on a yes and shows a message on a no. doPrev steps
 * back, keeping the Prev button's enabled state and the Next label in line with the new tab.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Service;
using CarpaServer.Service.Proxy;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using SelneFen.Service;


namespace CarpaClient.Service
{
	/// <summary>
	/// GAML页面<see cref="StartOkGuideForm"/>的控制器。
	/// </summary>
	public class StartOkGuideAction: PageAction<StartOkGuideForm, StartOkGuideServiceProxy>
	{
		#region Action 事件处理

		/// <summary>
		/// 初始化 GamlAction。
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
		}
		#endregion
		#region Form 界面事件处理
		/// <summary>
		/// 处理 “下一步(完成)" 的单击事件。
		/// </summary>
		public void doNext(object sender, EventArgs e)
		{
			int iCurTabIndex = Form.pcMain.SelectedTabIndex;
			int iTabCount = Form.pcMain.TabCount;
			// With 5 tabs, the finish step is index 4 when IfSType is set and index 3 otherwise,
			// so without IfSType the last tab is never reached through Next.
			if ((SysData.IfSType && iCurTabIndex == iTabCount - 1) || ((!SysData.IfSType && iCurTabIndex == iTabCount - 2)))
			{
				if (SysData.IfSType)
				{
					// IfSType uses the stype-specific check for MainAction.DefaultStypeId. Both
					// branches show the same message and only close the form when the result is
					// true.
					Service.stypeCreated(MainAction.DefaultStypeId, (result) =>
					{
						if (!result) MessageBox.Show("该账套目前还没有开账，开账请在【系统管理】--【系统启用】--【系统开账】中执行！"); else Form.DoOk();
					});
				}
				else
				{
					Service.HasCreated((result) =>
					{
						if (!result) MessageBox.Show("该账套目前还没有开账，开账请在【系统管理】--【系统启用】--【系统开账】中执行！"); else Form.DoOk();
					});
				}
				// Returning here keeps the tab from advancing past the finish step. The form can
				// then only close from the server callback.
				return;
			}
			// This runs only before the finish step, so the tab does not advance while the server check is
			// still pending.
			if (iCurTabIndex < iTabCount - 1)
			{
				Form.pcMain.SelectedTabIndex += 1;
				// The tests use the index from before the move, so the label turns to "完成" when
				// the new tab is the finish step. With 5 tabs, moving 3→4 with IfSType set, or 2→3
				// without it, sets the label.
				if (SysData.IfSType && iCurTabIndex == iTabCount - 1 || iCurTabIndex == iTabCount - 2 || (!SysData.IfSType && iCurTabIndex == iTabCount - 3)) Form.btnNext.Text = "完成";
				Form.btnPrev.IsEnabled = true;
				iCurTabIndex = Form.pcMain.SelectedTabIndex;
			}
		}
		/// <summary>
		/// 处理 “上一步" 的单击事件。
		/// </summary>
		public void doPrev(object sender, EventArgs e)
		{
			int iCurTabIndex = Form.pcMain.SelectedTabIndex;
			if (iCurTabIndex > 0)
			{
				Form.pcMain.SelectedTabIndex -= 1;
				iCurTabIndex = Form.pcMain.SelectedTabIndex;
				// Prev is disabled on the first tab; doNext re-enables it on any forward move.
				if (iCurTabIndex == 0) Form.btnPrev.IsEnabled = false;
				int iTabCount = Form.pcMain.TabCount;
				if (iCurTabIndex < iTabCount - 1) Form.btnNext.Text = "下一步";
			}
		}
		#endregion
		#region Construction 构造函数
		public StartOkGuideAction(StartOkGuideForm form)
				:base(form)
		{

		}

		public StartOkGuideAction()
		{

		}
		#endregion

		protected override StartOkGuideForm CreateForm()
		{
			return GamlReader.LoadForm<StartOkGuideForm>("Service/StartOkGuide.gaml");
		}
	}
}
