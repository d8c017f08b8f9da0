/*
 * Shows a caption whose setter fixes the font size at 13 and, when the value is a single space,
 * also writes that space into the twelve text blocks named tb1 to tb12.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
namespace SelneFen.Controls {
    public partial class BLTotalHeader : UserControl {
        public BLTotalHeader() {
            InitializeComponent();
        }

        public string Value {
            get { return caption.Text; }
            set {
                caption.Text = value;
                caption.FontSize = 13;
                // Only the exact one-space string triggers this; they are found by name, so each
                // of tb1 to tb12 must exist in the markup.
                if (value == " ") {
                    for (int i = 1; i <= 12; i++) {                        
                        TextBlock tb = FindName("tb" + i.ToString()) as TextBlock;
                        tb.Text = value;
                    }
                }
            }
        }



    }

}
