using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace CarpaClient.Bill
{
    /// <summary>
    /// 单据二维码的提示：鼠标移到二维码按钮上时在按钮的位置弹出二维码图片（QRHandler.makeCode 生成），移开时关闭。
    /// 同一时刻只开一个。
    /// </summary>
    public static class QRPopup
    {
        private static Popup popup;

        /// <summary>提示是否开着</summary>
        public static bool PopupIsOpen()
        {
            return popup != null && popup.IsOpen;
        }

        /// <summary>
        /// 在 point（按钮在最外层元素中的位置，Control.Position）弹出二维码图片 content。
        /// </summary>
        public static void Start(FrameworkElement owner, Point point, ImageSource content)
        {
            deinit();
            Image image = new Image { Source = content, Stretch = Stretch.None };
            popup = new Popup
            {
                Child = image,
                Placement = PlacementMode.Relative,
                PlacementTarget = owner == null ? null : RootOf(owner),
                HorizontalOffset = point.X,
                VerticalOffset = point.Y,
            };
            popup.IsOpen = true;
        }

        /// <summary>关闭提示</summary>
        public static void deinit()
        {
            if (popup == null)
                return;
            popup.IsOpen = false;
            popup.Child = null;
            popup = null;
        }

        private static UIElement RootOf(FrameworkElement element)
        {
            DependencyObject root = element;
            for (DependencyObject parent = VisualTreeHelper.GetParent(root); parent != null; parent = VisualTreeHelper.GetParent(parent))
                root = parent;
            return root as UIElement ?? element;
        }
    }
}
