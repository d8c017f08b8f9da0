/*
 * Casts the form's action to BillDzCxGcSpCgHhAction but wires no controls or events.
 */
using Galbenia.Windows.Controls;
namespace CarpaClient.Account
{
	public class BillDzCxGcSpCgHhForm : Form
	{
		protected override void InitializeAction()
		{
			BillDzCxGcSpCgHhAction action = (BillDzCxGcSpCgHhAction)base.Action;
		}
	}
}
