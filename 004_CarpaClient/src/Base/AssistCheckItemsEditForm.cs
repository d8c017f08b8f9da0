/*
 * Stores the hidden Ascids field, the code and name editors and the OK button, then sends the OK
 * click to doSave.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Base 
{
	public class AssistCheckItemsEditForm : Form
	{
		#region InitializeAction Methods

		protected override void InitializeAction()
		{
		    Ascids = GetControl<HiddenField>("Ascids");
		    UserCode = GetControl<TextEdit>("UserCode");
		    FullName = GetControl<TextEdit>("FullName");
		    btnOK = GetControl<Button>("btnOK");
		    // The cast fails with InvalidCastException unless Action is an
		    // AssistCheckItemsEditAction.
		    AssistCheckItemsEditAction action = (AssistCheckItemsEditAction)Action;
		    btnOK.Click += new System.EventHandler(action.doSave);
		}
		#endregion

		#region Control Declare

		internal HiddenField Ascids;
		internal TextEdit UserCode;
		internal TextEdit FullName;
		internal Button btnOK;
		#endregion
	}
}
