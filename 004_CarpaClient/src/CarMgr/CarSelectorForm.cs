/*
 * Its other partial part wires filtering, row double-click, adding and selecting to
 * CarSelectorAction.
 */
using System.Windows;
using System.Windows.Controls;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;


namespace CarpaClient.CarMgr
{
	public partial class CarSelectorForm : Form
	{
		public CarSelectorForm()
		{
		}
	}
}
