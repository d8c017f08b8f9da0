/*
 * Code-behind for the ComboxLable user control; its constructor only loads the control's markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace CarpaClient.Themes
{
    public partial class ComboxLable : UserControl
    {
        public ComboxLable()
        {
            InitializeComponent();
        }
    }
}
