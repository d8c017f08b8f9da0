/*
 * Supplies ImageViewAction's constructors and loads its form from Base/ImageView.gaml. Each click
 * on the image toggles the window between a small and a large size, with isMax remembering which
 * size is current.
 */
using CarpaClient.Base;
#pragma warning disable 0169
#pragma warning disable 1591
namespace SelneFen.Base
{
    using System;
    using System.Linq;
    using Galbenia;
    using Carpa.Collections;
    using System.Windows;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using System.Windows.Browser;

    using SelneFen;
using SelneFen.Common;

using SelneFen.Base;
using Galbenia.Windows.Common;

using CarpaServer.Common;
using CarpaServer.Base.Proxy;

    partial class ImageViewAction
    {
        public ImageViewAction(ImageViewForm form)
            : base(form)
        {
        }

        public ImageViewAction()
        {
        }

        protected override ImageViewForm CreateForm()
        {
            return GamlReader.LoadForm<ImageViewForm>("Base/ImageView.gaml");
        }

        internal void OnImageClick(object sender, EventArgs e)
        {
        if (!isMax)
        {
            // The large size depends on the browser's screen.height. Above 890 the window is
            // 1000x800 with a 983x700 photo; at 890 or below it is 1000x650 with a 983x570 photo.
            if (Galbenia.Windows.Common.CustomNumber.Cast<double>(HtmlPage.Window.Eval("screen.height")) > 890)
            {
                this.Form.Width = 1000;
                this.Form.Height = 800;
                this.Form.Photo.Width = 983;

                this.Form.Photo.Height = 700;
            }
            else
            {

                this.Form.Width = 1000;
                this.Form.Height = 650;

                this.Form.Photo.Width = 983;

                this.Form.Photo.Height = 570;
            }
        }
        else {

  
                // Goes back to the small size: a 600x385 window with a 583x307 photo.
                this.Form.Width = 600;
                this.Form.Height = 385;

                this.Form.Photo.Width = 583;

                this.Form.Photo.Height = 307;

        
        
        }
        // isMax is flipped after resizing, so clicks alternate: the first enlarges, the next
        // shrinks.
        this.isMax = !this.isMax;
        }

    }

}
#pragma warning restore 1591
#pragma warning restore 0169
