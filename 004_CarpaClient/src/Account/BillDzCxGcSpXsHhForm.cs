/*
 * Casts the form's action to BillDzCxGcSpXsHhAction but wires no controls or events.
 */
using Galbenia.Windows.Controls;
namespace CarpaClient.Account
{
	public class BillDzCxGcSpXsHhForm : Form
	{
		protected override void InitializeAction()
		{
			BillDzCxGcSpXsHhAction action = (BillDzCxGcSpXsHhAction)base.Action;
		}
	}
}
