/*
 * Fetches the wbCell web-browser control and the Close cancel button by name and keeps them in
 * fields; this method attaches no event handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.UFO
{
    public class CustomRptPageForm : Form
    {
        internal Galbenia.Windows.Controls.WebBrowser wbCell;
        internal GraspControls.GraspCancelButton Close;
        protected override void InitializeAction()
        {
            this.wbCell = GetControl<Galbenia.Windows.Controls.WebBrowser>("wbCell");
            this.Close = GetControl<GraspControls.GraspCancelButton>("Close");
            CustomRptPageAction action = (CustomRptPageAction)Action;
        }
    }
}
