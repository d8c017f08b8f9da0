/*
 * Sets the image viewer's source when the page initializes. A non-empty url page param is used as
 * given; otherwise an address for the ViewImage.gspx page is built from the filename param.
 */
using CarpaClient.Base;
#pragma warning disable 0169
#pragma warning disable 1591
namespace SelneFen.Base
{
    using System;
    using Galbenia;
    using Carpa.Collections;
    using System.Windows;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using System.Windows.Browser;

    using SelneFen;
using SelneFen.Common;

using CarpaServer.Common;
using CarpaServer.Base.Proxy;

    public partial class ImageViewAction : Galbenia.Windows.Controls.PageAction<ImageViewForm,ImageViewServiceProxy>
    {
        /// <summary>
        /// Records whether OnImageClick last enlarged the view. It starts false, so the first click
        /// enlarges the view.
        /// </summary>
        private bool isMax;

        public override void Initialize()
        {
            base.Initialize();
            if (this.PageParams.GetValue<string>("url", string.Empty) == string.Empty)
            {
                // A new random number is appended on each open, so opening the same file twice
                // requests two different addresses.
                this.Form.Photo.Url = "Attachment/ViewImage.gspx?filename=" + this.PageParams.GetValue<string>("filename") + "&random=" + new Random().Next();
            }
            else {
                this.Form.Photo.Url = this.PageParams.GetValue<string>("url", string.Empty); ;
            }
        }

        internal void DoLoaded(object sender, EventArgs e)
        {

        }

    }

}
#pragma warning restore 1591
#pragma warning restore 0169
