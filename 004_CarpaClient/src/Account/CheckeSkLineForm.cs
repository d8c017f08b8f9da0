/*
 * With an empty InitializeAction, the form binds no control fields and attaches no event handlers
 * of its own.
 */
namespace CarpaClient.Account
{
	/// <summary>
	/// 销账管理表单
	/// </summary>
	public class CheckeSkLineForm : Galbenia.Windows.Controls.Form
	{
		protected override void InitializeAction()
        {
            
        }
    }
}
