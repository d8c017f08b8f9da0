/*
 * Shows and hides one shared waiting indicator in a Popup, optionally with an overlay popup that
 * covers an area and catches its right-clicks. ShowWaiting and HideWaiting keep a nesting counter
 * in static state: only the ShowWaiting that raises it to one starts and opens the popup, and only
 * the HideWaiting that brings it back to zero closes it, so calls must be paired. The waiting
 * control is measured once, when the popup is built, and that cached size is used to centre it
 * either in the application host or inside a parent element's bounds, which GetPosition and
 * GetSizeInternal supply.
 */
using System;
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Galbenia.Windows.Common;
using System.Windows.Browser;

namespace CarpaClient.Plug
{
    public class PlugUIHelper
    {
        /// <summary>
        /// Created as a WaitingBox on first use, then replaced by
        /// ClientSettings.CustomWaitingControl when the popup is first built and a custom control
        /// is configured.
        /// </summary>
        private static IWaitingControl waitingControl;
        /// <summary>
        /// Depth of outstanding ShowWaiting calls; the popup stays open while this is above zero.
        /// </summary>
        private static int waitingCount = 0;
        private static Popup waitingPopup = null;
        private static Popup overlayPopup = null;
        /// <summary>
        /// Natural size of the waiting control, measured once when the popup is created and reused
        /// for centring on every later call.
        /// </summary>
        private static double contentWidth = 0;
        private static double contentHeight = 0;
        private static Grid overlayGrid = null;

        public static void ShowWaiting(UIElement parentElement, string text, bool overlayParentElement, string title, bool showBorder)
        {
            waitingCount++;
            // Nested calls only count, so the open popup keeps the text, title and position of the
            // first call.
            if (waitingCount > 1) return;

            if (waitingControl == null)
                waitingControl = new WaitingBox();

            UserControl control = waitingControl as UserControl;
            if (waitingPopup == null)
            {
                waitingPopup = new Popup();
                if (ClientSettings.CustomWaitingControl != null)
                {
                    // The custom control becomes the Popup child, so it must be a UserControl;
                    // otherwise an InvalidProgramException is thrown.
                    if (!(ClientSettings.CustomWaitingControl is UserControl))
                        throw new InvalidProgramException("ClientSettings.CustomWaitingControl必须继承于UserControl");
                    waitingControl = (IWaitingControl)ClientSettings.CustomWaitingControl;
                }
                control = waitingControl as UserControl;
                waitingPopup.Child = control;

                // Measuring with infinite space gives the control's natural size, which the
                // centring below needs.
                control.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
                contentWidth = control.DesiredSize.Width;
                contentHeight = control.DesiredSize.Height;
            }
            // Only WaitingBox accepts the showBorder flag; other IWaitingControl implementations
            // receive text and title only.
            if (waitingControl is WaitingBox)
            {
                (waitingControl as WaitingBox).Start(text, title, showBorder);
            }
            else
            {
                waitingControl.Start(text, title);
            }

            System.Windows.Size areaSize = UIUtils.ApplicationHostSize;
            double areaWidth = areaSize.Width;
            double areaHeight = areaSize.Height;
            double axisX = 0;
            double axisY = 0;
            if (parentElement != null)
            {
                var topLeft = GetPosition(parentElement);
                areaSize = GetSizeInternal(parentElement);
                // The parent's bounds replace the host area on an axis only when they are smaller
                // than the host, and horizontally only when they can still hold the control.
                // Example: host 1000 wide, parent 400 wide at X=300, control 200 wide gives offset
                // 300 + (400 - 200) / 2 = 400.
                if (areaSize.Width >= contentWidth && areaWidth > areaSize.Width)
                {
                    areaWidth = areaSize.Width;
                    axisX = topLeft.X;
                }
                if (areaSize.Height > 0 && areaHeight > areaSize.Height)
                {
                    areaHeight = areaSize.Height;
                    axisY = topLeft.Y;
                }
            }

            //遮罩
            if (overlayParentElement)
            {
                ShowOverlay(parentElement);
            }

            // position
            double offsetX = axisX + ((areaWidth - contentWidth) / 2);
            double offsetY = axisY + ((areaHeight - contentHeight) / 2);

            // Clamped at zero so a control larger than its area is not pushed past the top or left
            // edge.
            waitingPopup.HorizontalOffset = System.Math.Max(offsetX, 0);
            waitingPopup.VerticalOffset = System.Math.Max(offsetY, 0);
            waitingPopup.IsOpen = true;
        }

        public static void HideWaiting()
        {
            waitingCount--;
            if (waitingCount > 0)
                return;

            // Resets a count driven below zero by an unmatched HideWaiting, so the next
            // ShowWaiting opens the popup again.
            waitingCount = 0;

            if (waitingPopup != null)
            {
                waitingControl.Stop();
                waitingPopup.IsOpen = false;
            }

            // Called whether or not an overlay was requested; it does nothing until an overlay
            // popup exists.
            HideOverlay();
        }

        public static void HideOverlay()
        {
            if (overlayPopup != null)
            {
                // Removes the handler that ShowOverlay attaches each time it opens the overlay.
                overlayGrid.MouseRightButtonDown -= DisableSilverlightPopupMenu;
                overlayPopup.IsOpen = false;
            }
        }

        static readonly Point _zeroPoint = new Point(0, 0);
        public static Point GetPosition(UIElement element)
        {
            return GetPosition(element, null);
        }
        public static Point GetPosition(UIElement element, UIElement refElement)
        {
            try
            {
                // With a null refElement the transform maps to the root visual; transforming the
                // origin gives the element's top-left corner. Any exception, such as the cast
                // failing, yields (0,0).
                var transform = (MatrixTransform)element.TransformToVisual(refElement);
                return transform.Matrix.Transform(_zeroPoint);
            }
            catch
            {
            }
            return _zeroPoint;
        }

        private static Size GetSizeInternal(UIElement element)
        {
            var size = element.RenderSize;
            // RenderSize is zero until the element has been laid out, so DesiredSize is used
            // instead.
            if (size.Width == 0)
            {
                size = element.DesiredSize;
            }
            return size;
        }

        public static void ShowOverlay(UIElement parentElement)
        {
            Size controlSize;
            Point topLeft;
            // Without a parent, the overlay covers the whole application host from its origin.
            if (parentElement == null)
            {
                controlSize = UIUtils.ApplicationHostSize;
                topLeft = new Point(0, 0);
            }
            else
            {
                controlSize = GetSizeInternal(parentElement);
                topLeft = GetPosition(parentElement);
            }

            // The popup and grid are built once and reused; only size, offset and handler change
            // on each call.
            if (overlayPopup == null)
            {
                overlayPopup = new Popup();

                overlayGrid = new Grid();
                overlayGrid.Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(0x40, 0xCC, 0xCC, 0xCC));

                overlayPopup.Child = overlayGrid;
            }

            overlayGrid.Width = controlSize.Width;
            overlayGrid.Height = controlSize.Height;

            overlayGrid.MouseRightButtonDown += DisableSilverlightPopupMenu;
            overlayPopup.HorizontalOffset = topLeft.X;
            overlayPopup.VerticalOffset = topLeft.Y;
            overlayPopup.IsOpen = true;
        }

        public static void DisableSilverlightPopupMenu(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Marking the right-click handled suppresses the default Silverlight context menu
            // unless ClientSettings.EnableSilverlightContextMenu is set.
            if (!ClientSettings.EnableSilverlightContextMenu)
            {
                e.Handled = true;
            }
        }
    }
}
