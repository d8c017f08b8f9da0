/*
 * Stores the hidden etypeid field and the grid. It sends the click of the button named __button1
 * to showFilter and the click of __button2 to save on a UserLoginTimeCopyBaseAction.
 */
using SelneFen.Service;
using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{
	/// <summary>
	/// 用户登录时间复制表单
	/// </summary>
	public class UserLoginTimeCopyBaseForm : Galbenia.Windows.Controls.Form
	{
		internal HiddenField etypeid;
		internal XWGrid grid;

		protected override void InitializeAction()
		{
			etypeid = GetControl<HiddenField>("etypeid");
			grid = GetControl<XWGrid>("grid");
			Button filterButton = GetControl<Button>("__button1");
			Button saveButton = GetControl<Button>("__button2");
			UserLoginTimeCopyBaseAction action = (UserLoginTimeCopyBaseAction)Action;
			filterButton.Click += action.showFilter;
			saveButton.Click += action.save;
		}
	}
}
