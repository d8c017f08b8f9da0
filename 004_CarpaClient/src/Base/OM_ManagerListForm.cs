/*
 * Holds no control fields. It looks up four unnamed buttons and routes them, in order, to doUser,
 * doGZ, btnBannerPath and doRepeat on the action.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Base 
{
	public class OM_ManagerListForm : Form
	{
		#region InitializeAction Methods

		protected override void InitializeAction()
		{
		    Button button1 = GetControl<Button>("__button1");
		    Button button2 = GetControl<Button>("__button2");
		    Button button3 = GetControl<Button>("__button3");
		    Button button4 = GetControl<Button>("__button4");
		    OM_ManagerListAction action = (OM_ManagerListAction)Action;
		    button1.Click += new System.EventHandler(action.doUser);
		    button2.Click += new System.EventHandler(action.doGZ);
		    // btnBannerPath is a handler method on the action, despite its button-like name.
		    button3.Click += new System.EventHandler(action.btnBannerPath);
		    button4.Click += new System.EventHandler(action.doRepeat);
		}
		#endregion
	}
}
