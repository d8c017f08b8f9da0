/*
 * Partial form class for the ArAp query test page, built by InitializeComponent.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Test
{
    public partial class ArApQueryTestForm : GamlForm
    {
        public ArApQueryTestForm()
        {
            InitializeComponent();
        }
    }
}
