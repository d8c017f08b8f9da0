/*
 * Looks up a title label, a price-history grid and a ChangeUtil button by name. Only that button's
 * clicks are routed, to the HistoryPriceAction's ChangeUtil handler; the title and grid get no
 * handlers here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class HistoryPriceForm : Form
    {
        internal Galbenia.Windows.Controls.Label FormTitle;
        internal GraspControls.GraspGrid HistoryPriceGrid;
        internal GraspControls.GraspButton ChangeUtil;
        protected override void InitializeAction()
        {
            this.FormTitle = GetControl<Galbenia.Windows.Controls.Label>("FormTitle");
            this.HistoryPriceGrid = GetControl<GraspControls.GraspGrid>("HistoryPriceGrid");
            this.ChangeUtil = GetControl<GraspControls.GraspButton>("ChangeUtil");
            // This throws unless Action is a HistoryPriceAction.
            HistoryPriceAction action = (HistoryPriceAction)Action;
            this.ChangeUtil.Click += new EventHandler(action.ChangeUtil);
        }
    }
}
