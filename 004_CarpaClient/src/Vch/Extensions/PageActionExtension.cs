/*
 * Adds SetControlWidth to all three PageAction forms (generic on form and service, on form only,
 * or plain), so any page action can give a batch of controls one shared width.
 */
using System.Linq;
using Galbenia.Windows.Controls;
using System.Windows.Controls;
using Carpa.Net;
using Control = System.Windows.Controls.Control;

namespace CarpaClient.Vch.Extensions
{
    public static  class PageActionExtension
    {
        public static void SetControlWidth<TForm, TService>(this PageAction<TForm, TService> page, Control[] controls, double width)
            where TForm : Form
            where TService : PageServiceProxy
        {
            // Null entries are skipped, so callers may pass controls a layout lacks. A null array
            // itself throws from Where. The page argument only selects the overload.
            controls.Where(item => item != null).ToList().ForEach(item => item.Width = width);
        }

        public static void SetControlWidth<TForm>(this PageAction<TForm> page, Control[] controls, double width)
            where TForm : Form
        {
            controls.Where(item => item != null).ToList().ForEach(item => item.Width = width);
        }

        public static void SetControlWidth(this PageAction page, Control[] controls, double width)
        {
            controls.Where(item => item != null).ToList().ForEach(item => item.Width = width);
        }
    }
}
