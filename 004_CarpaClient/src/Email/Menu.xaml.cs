/*
 * Code-behind for a user control in the Email namespace; its constructor only loads the XAML
 * through InitializeComponent and adds no behaviour.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;


namespace CarpaClient.Email
{
    public partial class Menu : UserControl
    {
        public Menu()
        {
            InitializeComponent();
        }
    }
}
