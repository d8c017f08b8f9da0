/*
 * Hooks the lx control's Change and DataBind events and one button found by name to handlers on a
 * PriceTrackInputAction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.PriceInfo
{
    public partial class PriceTrackInputForm : Form
    {
        protected override void InitializeAction()
        {
            Galbenia.Windows.Controls.Button confirmButton = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");

            this.lx.Change += ((PriceTrackInputAction)this.Action).doChangLx;
            // Data binding goes to oninichange while later edits go to doChangLx, so the two take
            // separate paths.
            this.lx.DataBind += ((PriceTrackInputAction)this.Action).oninichange;
            confirmButton.Click += ((PriceTrackInputAction)this.Action).doConfirm;
        }
    }
}
