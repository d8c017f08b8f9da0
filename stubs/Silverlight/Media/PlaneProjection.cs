// Stands in for the Silverlight runtime: System.Windows.Media.Projection and PlaneProjection
// (UIElement.Projection), which WPF lacks. The element turns about the X and Y axes through its
// centre of rotation; WPF draws in 2-D, so the turn is shown by folding the element along that
// axis (a scale by the cosine of the angle), without perspective.
using System;
using System.Windows.Media.Animation;

namespace System.Windows.Media
{
    public abstract class Projection : Animatable
    {
        internal UIElement Element { get; set; }

        internal abstract void Apply();
    }

    public sealed class PlaneProjection : Projection
    {
        public static readonly DependencyProperty RotationXProperty = Register("RotationX", 0);
        public static readonly DependencyProperty RotationYProperty = Register("RotationY", 0);
        public static readonly DependencyProperty CenterOfRotationXProperty = Register("CenterOfRotationX", 0.5);
        public static readonly DependencyProperty CenterOfRotationYProperty = Register("CenterOfRotationY", 0.5);

        static DependencyProperty Register(string name, double defaultValue)
        {
            return DependencyProperty.Register(name, typeof(double), typeof(PlaneProjection),
                new PropertyMetadata(defaultValue, (d, e) => ((PlaneProjection)d).Apply()));
        }

        /// <summary>The turn about the horizontal axis, in degrees.</summary>
        public double RotationX
        {
            get { return (double)GetValue(RotationXProperty); }
            set { SetValue(RotationXProperty, value); }
        }

        /// <summary>The turn about the vertical axis, in degrees.</summary>
        public double RotationY
        {
            get { return (double)GetValue(RotationYProperty); }
            set { SetValue(RotationYProperty, value); }
        }

        /// <summary>Where the vertical axis crosses the element, 0 (left) to 1 (right).</summary>
        public double CenterOfRotationX
        {
            get { return (double)GetValue(CenterOfRotationXProperty); }
            set { SetValue(CenterOfRotationXProperty, value); }
        }

        /// <summary>Where the horizontal axis crosses the element, 0 (top) to 1 (bottom).</summary>
        public double CenterOfRotationY
        {
            get { return (double)GetValue(CenterOfRotationYProperty); }
            set { SetValue(CenterOfRotationYProperty, value); }
        }

        internal override void Apply()
        {
            if (Element == null) return;
            Element.RenderTransformOrigin = new Point(CenterOfRotationX, CenterOfRotationY);
            Element.RenderTransform = new ScaleTransform(Math.Cos(RotationY * Math.PI / 180), Math.Cos(RotationX * Math.PI / 180));
        }

        protected override Freezable CreateInstanceCore()
        {
            return new PlaneProjection();
        }
    }

    public static class ProjectionMembers
    {
        static readonly DependencyProperty ProjectionProperty = DependencyProperty.RegisterAttached(
            "Projection", typeof(Projection), typeof(ProjectionMembers), new PropertyMetadata(null, ProjectionChanged));

        static void ProjectionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = (UIElement)d;
            var old = e.OldValue as Projection;
            if (old != null) old.Element = null;
            var projection = e.NewValue as Projection;
            if (projection == null)
            {
                element.RenderTransform = Transform.Identity;
                return;
            }
            projection.Element = element;
            projection.Apply();
        }

        extension(UIElement element)
        {
            public Projection Projection
            {
                get { return (Projection)element.GetValue(ProjectionProperty); }
                set { element.SetValue(ProjectionProperty, value); }
            }
        }
    }
}
