/*
 * Routes a grid's row double-clicks and clicks on a Confirm button to ShopSelctorAction. The two
 * handlers, DoRowDoubleClick and DoConfirm, are separate, so either gesture can run its own logic.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Tc
{
    public class ShopSelctorForm : Form
    {
        internal XWGrid Grid;
        internal GraspControls.GraspButton Confirm;
        protected override void InitializeAction()
        {
            this.Grid = GetControl<XWGrid>("Grid");
            this.Confirm = GetControl<GraspControls.GraspButton>("Confirm");
            ShopSelctorAction action = (ShopSelctorAction)Action;
            this.Grid.RowDoubleClick += new EventHandler(action.DoRowDoubleClick);
            this.Confirm.Click += new EventHandler(action.DoConfirm);
        }
    }
}
