/*
 * Holds no control fields; it finds one button by its designer name and sends its click to
 * EshopConfigInitAction.DownloadFreight.
 */
using GraspControls;
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Other.EShop
{
    public class EshopConfigInitForm : Form
    {
        protected override void InitializeAction()
        {
            var button1 = GetControl<GraspButton>("__graspButton1");
            var action = (EshopConfigInitAction)this.Action;
            button1.Click += action.DownloadFreight;
        }
    }
}
