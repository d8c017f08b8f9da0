/*
 * A grid whose row key handling ignores the Left and Right arrow keys, returning before XWGrid
 * sees them, while every other key goes to the base handling.
 */
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using System.Windows.Input;
using System.Windows;

namespace CarpaClient.Controls {
    public class FzNetGrid : XWGrid {
        

        protected override void DoRowKeyDown(KeyEventArgs e) {
            if (e.Key == Key.Right)
            {
                return;
            }
            if (e.Key == Key.Left)
            {
                return;
            }
            base.DoRowKeyDown(e);
        }
    }
}
