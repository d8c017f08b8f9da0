// Stands in for the Silverlight runtime: Silverlight's WriteableBitmap(UIElement, Transform), a
// bitmap of the element as drawn through the transform, which WPF's WriteableBitmap lacks. A
// constructor cannot be added to WPF's sealed class, so the callers name it
// WriteableBitmap.FromElement; WPF's RenderTargetBitmap draws the element.
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

// In the global namespace, as the other extension members of this stand-in are.
public static class SilverlightWriteableBitmap
{
    extension(WriteableBitmap)
    {
        /// <summary>
        /// The element drawn at its size (its laid-out size, else its Width and Height) through
        /// the transform; an element that was never laid out is laid out at that size first.
        /// </summary>
        public static WriteableBitmap FromElement(UIElement element, Transform transform)
        {
            FrameworkElement framed = element as FrameworkElement;
            Size size = element.RenderSize;
            if ((size.Width <= 0 || size.Height <= 0) && framed != null && !double.IsNaN(framed.Width) && !double.IsNaN(framed.Height))
            {
                size = new Size(framed.Width, framed.Height);
                element.Measure(size);
                element.Arrange(new Rect(size));
                element.UpdateLayout();
            }
            int width = System.Math.Max(1, (int)System.Math.Ceiling(size.Width));
            int height = System.Math.Max(1, (int)System.Math.Ceiling(size.Height));
            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext context = visual.RenderOpen())
            {
                if (transform != null) context.PushTransform(transform);
                context.DrawRectangle(new VisualBrush(element), null, new Rect(0, 0, size.Width, size.Height));
            }
            RenderTargetBitmap target = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            target.Render(visual);
            return new WriteableBitmap(target);
        }
    }
}
