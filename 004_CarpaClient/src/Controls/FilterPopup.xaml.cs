/*
 * Code-behind for a popup that holds a data grid. Every row the grid loads gets a left-button-up
 * handler, and the focus handler opens the popup.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Carpa.Collections;

namespace CarpaClient.Controls
{
    public partial class FilterPopup : UserControl
    {


        public FilterPopup()
        {
            InitializeComponent();
            this.dataGrid.LoadingRow += new EventHandler<DataGridRowEventArgs>(Grid_LoadingRow);


        }
        void Grid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // A row can be loaded again when the grid reuses it, so the handler is removed before
            // it is added, keeping one subscription per row.
            e.Row.MouseLeftButtonUp -= new System.Windows.Input.MouseButtonEventHandler(dataGrid_Click);
            e.Row.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(dataGrid_Click);

        }

        private void dataGrid_Click(object sender, MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// Only opens the popup; closing it is left to the popup itself.
        /// </summary>
        private void dataGrid_GotFocus(object sender, RoutedEventArgs e)
        {
            this.filterPopup.IsOpen = true;
        }


    }
}
