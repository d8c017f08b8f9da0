/*
 * Wires a form that holds a grid and a pair of buttons to FrmCheckIniAtypeShowAction. Loaded goes
 * to DoFormLoad, btnOK to DoOK, and an unnamed button to DoCancel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClient.Common;

namespace CarpaClient.Finance
{
    public class FrmCheckIniAtypeShowForm : Form
    {
        internal GraspControls.GraspGrid Grid;
        internal Galbenia.Windows.Controls.HPanel btnPanel;
        internal GraspControls.GraspButton btnOK;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.Grid = base.GetControl<GraspControls.GraspGrid>("Grid");this.btnPanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("btnPanel");this.btnOK = base.GetControl<GraspControls.GraspButton>("btnOK");
            // The cancel-side button is fetched into a local rather than a field because it is
            // used only for the DoCancel subscription.
            GraspControls.GraspButton __graspButton1 = base.GetControl<GraspControls.GraspButton>("__graspButton1");
            FrmCheckIniAtypeShowAction action = (FrmCheckIniAtypeShowAction)this.Action;
            this.Loaded += new EventHandler(action.DoFormLoad);
            // btnOK is the field filled above, so the lookup line must run first or this
            // subscription throws on null.
            this.btnOK.Click += new EventHandler(action.DoOK);
            __graspButton1.Click += new EventHandler(action.DoCancel);
        }
    }
}
