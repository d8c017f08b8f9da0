/*
 * Its other partial part wires the controls, and OK clicks reuse the row double-click handler.
 */
using System.Windows;
using System.Windows.Controls;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;


namespace CarpaClient.Common
{
	public partial class TransPortModalForm : Form
	{
		public TransPortModalForm()
		{
		}
	}
}
