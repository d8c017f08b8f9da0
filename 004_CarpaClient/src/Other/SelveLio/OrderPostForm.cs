/*
 * Binds an order list dialog's date range, two status drop-downs, query buttons, grid and bottom
 * panels to fields. It then routes the form's Loading event and four button clicks to an
 * OrderPostAction. Three of those buttons are fetched into locals and exist here only to carry
 * their handlers: DoAllChoose, DoReverse and DoUpdata.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other.SelveLio
{
    public class OrderPostForm:Form
    {
        internal GraspDateEdit BeginDate;
        internal GraspDateEdit EndDate;
        internal GraspButton Query1;
        internal DropDownEdit ErpStatue;
        internal DropDownEdit PosStatue;
        internal GraspButton Query;
        internal GraspControls.GraspGrid Grid;
        internal HPanel BottomLeft;
        internal HPanel BottomRightLeft;
        internal GraspControls.GraspCancelButton Close;
        internal HPanel BottomRightRight;

        #region InitializeAction
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            BeginDate = this.GetControl<GraspDateEdit>("BeginDate");
            EndDate = this.GetControl<GraspDateEdit>("EndDate");
            Query1 = this.GetControl<GraspButton>("Query1");
            ErpStatue = this.GetControl<DropDownEdit>("ErpStatue");
            PosStatue = this.GetControl<DropDownEdit>("PosStatue");
            Query = this.GetControl<GraspButton>("Query");
            Grid = this.GetControl<GraspControls.GraspGrid>("Grid");
            BottomLeft = this.GetControl<HPanel>("BottomLeft");
            GraspButton __graspButton1 = this.GetControl<GraspButton>("__graspButton1");
            GraspButton __graspButton2 = this.GetControl<GraspButton>("__graspButton2");
            GraspButton __graspButton3 = this.GetControl<GraspButton>("__graspButton3");
            BottomRightLeft = this.GetControl<HPanel>("BottomRightLeft");
            Close = this.GetControl<GraspControls.GraspCancelButton>("Close");
            BottomRightRight = this.GetControl<HPanel>("BottomRightRight");
            // The cast must succeed before any handler is attached; an Action of another type
            // throws here with all fields already set.
            OrderPostAction act = (OrderPostAction)this.Action;
            // DoLoading is attached to Loading, the only form lifecycle event this dialog routes
            // to the action.
            this.Loading += new System.EventHandler(act.DoLoading);
            // The Query button's click is handled by DoSelected, so trace a query by that handler
            // name, not by the button name.
            Query.Click += new System.EventHandler(act.DoSelected);
            __graspButton1.Click += new System.EventHandler(act.DoAllChoose);
            __graspButton2.Click += new System.EventHandler(act.DoReverse);
            __graspButton3.Click += new System.EventHandler(act.DoUpdata);
        }
        #endregion
    }
}
