using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;
using Galbenia.Windows.Controls;

namespace Galbenia.Windows.Common
{
    /// <summary>
    /// Screen-wide helpers: the host's size, the overlay that blocks input, progress displays and
    /// error reports.
    /// </summary>
    public static partial class UIUtils
    {
        // The overlay's popup stands in a class of its own, so that UIUtils loads where no
        // System.Windows runtime is (CheckError and the like name no WPF type).
        static class Overlay
        {
            internal static Popup popup;
            internal static int count;
        }

        public static Size ApplicationHostSize
        {
            get
            {
                Content content = System.Windows.Application.Current.Host.Content;
                return new Size(content.ActualWidth, content.ActualHeight);
            }
        }

        /// <summary>
        /// Gives the application a root visual when it has none yet, so that popups can show.
        /// </summary>
        public static void CheckInitRootVisual()
        {
            System.Windows.Application application = System.Windows.Application.Current;
            if (application.RootVisual == null)
            {
                application.RootVisual = new Grid();
            }
        }

        /// <summary>
        /// Covers the host with a translucent layer that takes the input; calls nest, and the layer
        /// goes with the last HideOverlay.
        /// </summary>
        public static void ShowOverlay()
        {
            if (Overlay.popup == null)
            {
                Overlay.popup = new Popup();
                Overlay.popup.Child = new Rectangle { Fill = new SolidColorBrush(Color.FromArgb(0x33, 0, 0, 0)) };
            }
            Size size = ApplicationHostSize;
            Rectangle layer = (Rectangle)Overlay.popup.Child;
            layer.Width = size.Width;
            layer.Height = size.Height;
            Overlay.count++;
            Overlay.popup.IsOpen = true;
        }

        public static void HideOverlay()
        {
            if (Overlay.count == 0) return;
            Overlay.count--;
            if (Overlay.count == 0)
            {
                Overlay.popup.IsOpen = false;
            }
        }

        /// <summary>
        /// Shows a centred status line with a bar; the caller updates it and hides it.
        /// </summary>
        public static IWaitingProgressor ShowWaitingProgressor(string status)
        {
            WaitingProgressor progressor = new WaitingProgressor();
            progressor.UpdateStatus(status);
            progressor.Show();
            return progressor;
        }

        /// <summary>
        /// Ends the operation with the message (String.Format of message and args) when condition
        /// holds: the user sees it and nothing after the check runs. Also called on the condition:
        /// (x == "").CheckError("...").
        /// </summary>
        public static void CheckError(bool condition)
        {
            if (condition) throw new AbortException();
        }

        public static void CheckError(this bool condition, string message, params object[] args)
        {
            if (condition) throw new AbortException(args.Length == 0 ? message : string.Format(message, args));
        }

        /// <summary>
        /// As CheckError, for a warning rather than an error; callers test it as `if (CheckAlert(...)) return;`,
        /// so it returns whether the warning was raised.
        /// </summary>
        public static bool CheckAlert(bool condition, string message, params object[] args)
        {
            CheckError(condition, message, args);
            return condition;
        }

        /// <summary>
        /// Whether the element shows (is not collapsed or hidden).
        /// </summary>
        public static bool GetElementVisible(UIElement element)
        {
            return element.Visibility == Visibility.Visible;
        }

        /// <summary>
        /// Shows the element, or collapses it so that the layout closes up around it.
        /// </summary>
        public static void SetElementVisible(UIElement element, bool visible)
        {
            element.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// The element's top left corner in the coordinates of the outermost element it is in.
        /// </summary>
        public static Point GetPosition(UIElement element)
        {
            Visual root = element;
            for (DependencyObject parent = VisualTreeHelper.GetParent(element); parent is Visual; parent = VisualTreeHelper.GetParent(parent))
            {
                root = (Visual)parent;
            }
            return root == element ? new Point() : element.TransformToAncestor(root).Transform(new Point());
        }

        /// <summary>
        /// The elements of type T among the descendants of parent, in tree order.
        /// </summary>
        public static IEnumerable<T> FindChildren<T>(DependencyObject parent) where T : DependencyObject
        {
            foreach (object child in LogicalTreeHelper.GetChildren(parent))
            {
                DependencyObject node = child as DependencyObject;
                if (node == null) continue;
                if (node is T) yield return (T)node;
                foreach (T descendant in FindChildren<T>(node)) yield return descendant;
            }
        }

        /// <summary>
        /// Enables or disables each of the controls.
        /// </summary>
        public static void BatchEnabled(IControl[] controls, bool enabled)
        {
            foreach (IControl control in controls)
            {
                if (control != null) control.IsEnabled = enabled;
            }
        }

        /// <summary>
        /// Enables or disables each of the controls, called on the array
        /// (controls.BatchEnabled&lt;IControl&gt;(enabled)).
        /// </summary>
        public static void BatchEnabled<T>(this T[] controls, bool enabled) where T : IControl
        {
            foreach (T control in controls)
            {
                if (control != null) control.IsEnabled = enabled;
            }
        }

        /// <summary>
        /// Clears the select-all tick of the grid's check columns (LimitColumn.ColumnIsSelected):
        /// once a row's tick is taken back, the column no longer has every row ticked.
        /// </summary>
        public static void DataGridColIsCheckedClear(Galbenia.Windows.Controls.DataGrid grid)
        {
            foreach (Column column in grid.Columns)
            {
                LimitColumn limit = column as LimitColumn;
                if (limit != null) limit.ColumnIsSelected = false;
            }
        }

        /// <summary>
        /// Runs action on the UI thread once milliseconds have passed.
        /// </summary>
        public static void DelayCall(int milliseconds, Action action)
        {
            System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer { Interval = TimeSpan.FromMilliseconds(milliseconds) };
            timer.Tick += delegate
            {
                timer.Stop();
                action();
            };
            timer.Start();
        }

        /// <summary>
        /// The plain values of a page's data (neither a list nor a nested object): the values its
        /// editors show, on which its lists depend.
        /// </summary>
        public static Carpa.Collections.IHashObject GetDependValues(Carpa.Collections.IHashObject data)
        {
            Carpa.Collections.IHashObject values = new Carpa.Collections.HashObject();
            if (data == null) return values;
            foreach (KeyValuePair<string, object> pair in data)
            {
                if (pair.Value is System.Collections.IEnumerable && !(pair.Value is string)) continue;
                values[pair.Key] = pair.Value;
            }
            return values;
        }

        /// <summary>
        /// Asks OK or Cancel and waits for the answer; true for OK.
        /// </summary>
        public static bool Confirm(string message)
        {
            return System.Windows.MessageBox.Show(message, "确认", MessageBoxButton.OKCancel) == MessageBoxResult.OK;
        }

        public static void ShowMessage(string message)
        {
            MessageBox.Show(message);
        }

        /// <summary>
        /// The form that element is placed on, kept in form once found.
        /// </summary>
        public static Galbenia.Windows.Controls.Form GetForm(DependencyObject element, ref Galbenia.Windows.Controls.Form form)
        {
            for (DependencyObject node = element; form == null && node != null; node = LogicalTreeHelper.GetParent(node) ?? (node is Visual ? VisualTreeHelper.GetParent(node) : null))
            {
                form = node as Galbenia.Windows.Controls.Form;
            }
            return form;
        }

        public static void ShowException(string message)
        {
            System.Windows.MessageBox.Show(message, "错误", MessageBoxButton.OK);
        }

        public static void LogException(Exception ex)
        {
            Trace.WriteLine(ex.ToString());
        }

        /// <summary>
        /// Writes message to the server's error log (the server framework's AdminService.Log, which
        /// adds the client's address, session and browser). A log that cannot be written is traced
        /// here and shows nothing, so that the caller's own report still follows.
        /// </summary>
        public static void ServerLog(string message)
        {
            new AdminServiceProxy().Log(message, delegate(Exception ex) { LogException(ex); });
        }

        sealed class AdminServiceProxy : Carpa.Net.PageServiceProxy
        {
            public AdminServiceProxy()
                : base("Galbenia.Web/Galbenia.Web.Admin.AdminService.ajax")
            {
            }

            public void Log(string message, Carpa.Net.WebServiceFailedEventHandler onFailure)
            {
                Invoke("Log", new Carpa.Collections.HashObject(new[] { "message" }, message), null, onFailure);
            }
        }

        sealed class WaitingProgressor : IWaitingProgressor
        {
            readonly Popup popup = new Popup();
            readonly TextBlock status = new TextBlock();
            readonly System.Windows.Controls.ProgressBar bar = new System.Windows.Controls.ProgressBar { Width = 300, Height = 14 };

            public WaitingProgressor()
            {
                StackPanel panel = new StackPanel { Background = Brushes.White };
                panel.Children.Add(status);
                panel.Children.Add(bar);
                popup.Child = new Border { Child = panel, BorderBrush = Brushes.Gray, BorderThickness = new Thickness(1), Padding = new Thickness(10) };
            }

            public double Maximum
            {
                get { return bar.Maximum; }
                set { bar.Maximum = value; }
            }

            public double Value
            {
                get { return bar.Value; }
                set { bar.Value = value; }
            }

            public void UpdateStatus(string text)
            {
                status.Text = text + "...";
            }

            public void Show()
            {
                Size size = ApplicationHostSize;
                popup.Child.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                popup.HorizontalOffset = Math.Max((size.Width - popup.Child.DesiredSize.Width) / 2.0, 0);
                popup.VerticalOffset = Math.Max((size.Height - popup.Child.DesiredSize.Height) / 2.0, 0);
                ShowOverlay();
                popup.IsOpen = true;
            }

            public void Hide()
            {
                if (!popup.IsOpen) return;
                popup.IsOpen = false;
                HideOverlay();
            }
        }
    }
}
