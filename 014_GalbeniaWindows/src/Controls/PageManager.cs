using System.Reflection;
using System.Windows;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Shows forms: Navigate makes a form the application's main page.
    /// </summary>
    public static class PageManager
    {
        /// <summary>
        /// The assembly that views named without one are looked up in.
        /// </summary>
        public static Assembly DefaultAssembly { get; set; }

        public static Form MainForm { get; private set; }

        public static void Navigate(Form form)
        {
            MainForm = form;
            System.Windows.Application.Current.RootVisual = form;
        }
    }
}
