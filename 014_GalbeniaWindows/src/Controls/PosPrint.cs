using System.Windows;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The POS devices of the hosting page (receipt printer, cash box, customer display), reached
    /// through the page's POS control.
    /// </summary>
    public class PosPrint : Control
    {
        internal const string ElementId = "PosPrint";

        public PosPrint()
        {
            Visibility = Visibility.Collapsed;
        }

        /// <summary>Opens the POS control's device settings.</summary>
        public void Config()
        {
            PageObject.Call(ElementId, "Config");
        }

        public void OpenCashBox()
        {
            PageObject.Call(ElementId, "OpenCashBox");
        }

        /// <summary>Shows text on the customer display, in the display's field kind (total, paid, change, ...).</summary>
        public void ScreenOut(int kind, string text)
        {
            PageObject.Call(ElementId, "ScreenOut", kind, text);
        }
    }
}
