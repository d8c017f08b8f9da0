/*
 * Floats an image over a form at an offset from a reference element. Each measure pass queues
 * SetControlPoint on the dispatcher. SetControlPoint builds a new image from ImgUrl, swaps it for
 * the previous one in the template canvas "imgcanvas", and places it using screen positions from
 * UIUtils.GetPosition. The reference is the control named by ReferenceName, or the whole form when
 * that name is null or empty. The form comes from IFormInject.SetForm or from UIUtils.GetForm.
 * Setting IsVisible to false collapses the canvas, and SetControlPoint then does nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;

namespace CarpaClient.Controls
{
    public class FloatingImgControl : System.Windows.Controls.Control, IControl, IFormInject, IControlDispose
    {
        Form form;
        Canvas canvas;
        private Galbenia.Windows.Controls.Image lastImg;
        public String ImgUrl { get; set; }
        public double FloatPointX { get; set; }
        public double FloatPointY { get; set; }
        public String ReferenceName { get; set; }
        public String DataField { get; set; }
        /// <summary>
        /// Backing field for IsVisible, true by default.
        /// </summary>
        public bool isVisible=true;

        public bool IsVisible
        {
            get
            {
                return isVisible;
            }
            set
            {
                isVisible = value;
                // Only hiding is applied here; when the value is set back to true, the canvas
                // becomes visible on the next SetControlPoint run.
                Canvas templateCanvas = this.GetTemplateChild("imgcanvas") as Canvas;
                if (!IsVisible && templateCanvas != null)
                {
                    templateCanvas.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
        }

        public bool UrlIsFromService { get;set;}

        public FloatingImgControl()
        {
            this.DefaultStyleKey = typeof(FloatingImgControl);
            
        }


        void IFormInject.SetForm(Galbenia.Windows.Controls.Form form)
        {
            this.form = form;
        }

        public Form Form
        {
            get
            {
                return UIUtils.GetForm(this, ref form);
            }
        }

        public bool CanFocus
        {
            get { return false; }
        }


        private void SetControlPoint()
        {
            canvas = this.GetTemplateChild("imgcanvas") as Canvas;
            Point eleScreenPoint = new Point();


            // A hidden control creates no image and moves nothing, so the image from the last
            // visible run stays in the canvas.
            if (!IsVisible) return;

            Galbenia.Windows.Controls.Image img = new Galbenia.Windows.Controls.Image();
            if (UrlIsFromService)
            {
                // Passes the service kind to the image so that ImgUrl is used as a service URL
                // rather than a plain one.
                img.UrlKind = UrlKind.Service;
            }
            img.Url = ImgUrl;

            // The image from the previous call is removed, so each measure pass leaves one image.
            if (lastImg != null)
            {
                canvas.Children.Remove(lastImg);
            }
            lastImg = img;
            canvas.Children.Add(img);
            if (ReferenceName != null && ReferenceName != "")
            {
                object eleRefer = Form.FindControl(ReferenceName);
                eleScreenPoint = UIUtils.GetPosition((UIElement)eleRefer);
            }
            else
            {
                eleScreenPoint = UIUtils.GetPosition(Form);
            }

            Point selfPoint = UIUtils.GetPosition(this);

            // Subtracting the control's own screen position turns the absolute target into canvas
            // coordinates. For example, a reference at X=200 with FloatPointX=30 and the control
            // at X=50 gives Left=180.
            Canvas.SetLeft(img, eleScreenPoint.X + FloatPointX -selfPoint.X);
            // FloatPointY is subtracted, so a positive value lifts the image above the reference.
            // For example, a reference at Y=300 with FloatPointY=40 and the control at Y=100 gives
            // Top=160.
            Canvas.SetTop(img, eleScreenPoint.Y - FloatPointY-selfPoint.Y);

            canvas.Visibility = Visibility.Visible;
        }
        public override void OnApplyTemplate()
        {

        }

        protected override Size MeasureOverride(Size availableSize)
        {
            // Positioning is deferred through the dispatcher so it runs after this measure call
            // returns. Every measure pass queues one run, and each run replaces the image.
            this.Dispatcher.BeginInvoke(new Action(delegate { SetControlPoint(); }));
            return base.MeasureOverride(availableSize);
        }

        public void Dispose()
        {

        }
        /// <summary>
        /// The explicit IControl members forward to the members inherited from Control.
        /// </summary>
        bool IControl.Focus() { return this.Focus(); }
        string IControl.Name { get { return this.Name; } set { this.Name = value; } }
        bool IControl.IsEnabled { get { return this.IsEnabled; } set { this.IsEnabled = value; } }
        bool IControl.IsTabStop { get { return this.IsTabStop; } set { this.IsTabStop = value; } }
        double IControl.Width { get { return this.Width; } set { this.Width = value; } }
        double IControl.Height { get { return this.Height; } set { this.Height = value; } }
    }

}
