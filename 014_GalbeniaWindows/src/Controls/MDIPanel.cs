using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The panel that holds the open forms; each form carries the name of the action that opened
    /// it.
    /// </summary>
    public class MDIPanel : Grid
    {
        public static readonly DependencyProperty FormActionNameProperty =
            DependencyProperty.RegisterAttached("FormActionName", typeof(string), typeof(MDIPanel), null);

        /// <summary>
        /// The page area among the elements of the main form.
        /// </summary>
        public MDIPanel()
        {
            base.Loaded += delegate
            {
                EventHandler handler = Loaded;
                if (handler != null) handler(this, EventArgs.Empty);
            };
        }

        /// <summary>
        /// Raised when the page area is in the layout (the main page opens its start page then).
        /// </summary>
        public new event EventHandler Loaded;

        internal static MDIPanel Find(DependencyObject parent)
        {
            foreach (object child in LogicalTreeHelper.GetChildren(parent))
            {
                MDIPanel panel = child as MDIPanel ?? (child is DependencyObject ? Find((DependencyObject)child) : null);
                if (panel != null) return panel;
            }
            return null;
        }

        /// <summary>
        /// The open forms in the panel.
        /// </summary>
        public IEnumerable<Form> Forms
        {
            get { return Children.OfType<Form>(); }
        }

        public static string GetFormActionName(Form form)
        {
            return (string)form.GetValue(FormActionNameProperty);
        }

        public static void SetFormActionName(Form form, string actionName)
        {
            form.SetValue(FormActionNameProperty, actionName);
        }
    }
}
