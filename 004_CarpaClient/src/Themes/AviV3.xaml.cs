/*
 * Themed form that builds its components and starts its run and blink animations as soon as it is
 * constructed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Themes
{
	public partial class AviV3 : Form
	{
		public AviV3()
		{
			// Required to initialize variables
			InitializeComponent();
			RunAnimation.Begin();
            BlinkAnimation.Begin();
		}
	}
}
