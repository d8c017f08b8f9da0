/*
 * Code-behind for a XAML user control whose constructor only loads its markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace CarpaClient.Test {
    public partial class WebOS : UserControl {
        public WebOS() {
            InitializeComponent();
        }
    }
}
