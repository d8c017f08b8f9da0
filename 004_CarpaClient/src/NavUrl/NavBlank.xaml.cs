/*
 * Code-behind for a user control that only builds its markup-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace CarpaClient.NavUrl
{
	public partial class NavBlank : UserControl
	{
		public NavBlank()
		{
			InitializeComponent();
		}
	}
}
