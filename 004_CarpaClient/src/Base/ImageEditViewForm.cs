/*
 * Looks up a panel, an image and an OK button by layout name, then hands the form's Loaded event
 * and the OK click to the image edit view action.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class ImageEditViewForm : Form
    {
        internal VPanel MainPanel;
        internal Image Photo;
        internal Button btnOk;

        protected override void InitializeAction()
        {
            MainPanel = GetControl<VPanel>("MainPanel");
            Photo = GetControl<Image>("Photo");
            btnOk = GetControl<Button>("btnOk");
            ImageEditViewAction action = (ImageEditViewAction)Action;
            Loaded += action.DoLoaded;
            btnOk.Click += action.OnBtnOk;
        }

        public ImageEditViewForm()
        {

        }
    }
}
