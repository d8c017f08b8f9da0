/*
 * Fetches the image control named Photo and sends its clicks to the ImageViewAction held in
 * Action; the cast fails for any other action type.
 */
using GraspControls;
using Galbenia.Windows.Controls;
using SelneFen.Base;

namespace CarpaClient.Base
{
    public class ImageViewForm : Form
    {
        internal Image Photo;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.Photo = this.GetControl<Image>("Photo");

            ImageViewAction action = (ImageViewAction)this.Action;
            Photo.Click += new System.EventHandler(action.OnImageClick);           
        }
    }
}
