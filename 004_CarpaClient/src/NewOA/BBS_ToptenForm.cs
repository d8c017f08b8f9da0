using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
namespace CarpaClient.NewOA
{
    public class BBS_ToptenForm : Form
    {
        protected override void InitializeAction()
        {
            this.chart = base.GetControl<Chart>("chart");
            //
            // BBS_ToptenForm
            //
            BBS_ToptenAction action = (BBS_ToptenAction)this.Action;
        }
        internal Chart chart;
    }
}
