/*
 * Binds a VIP query condition form to a VipQueryCond_WithVIPTypeAction. Cardno and HolderName are
 * button edits, and each is wired three ways: button click, key down and lost focus. That gives
 * the action a chance to act whether the user presses the edit's button, types a key or leaves the
 * field. The card type drop-down, the read-card button and the OK and cancel buttons each have one
 * handler.
 */
using CarpaClient.Other.VipCard;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using System.Diagnostics;


namespace SelneFen.Other.VipCard
{
    public class VipQueryCond_WithVIPTypeForm : Form
    {
        /// <summary>
        /// CardId is a hidden field with no event here.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField CardId;
        internal Galbenia.Windows.Controls.VPanel TitlePanel;
        internal Galbenia.Windows.Controls.VPanel CondPanel;
        internal Galbenia.Windows.Controls.ButtonEdit Cardno;
        internal Galbenia.Windows.Controls.ButtonEdit HolderName;
        internal GraspControls.GraspTextEdit Phone;
        internal GraspControls.GraspDropDownEdit VipCardType;
        internal GraspControls.GraspButton BtnReadCard;
        internal GraspControls.GraspOkButton BtnOk;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this generated-style wiring.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.CardId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("CardId");
            this.TitlePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("TitlePanel");
            this.CondPanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("CondPanel");
            this.Cardno = base.GetControl<Galbenia.Windows.Controls.ButtonEdit>("Cardno");
            this.HolderName = base.GetControl<Galbenia.Windows.Controls.ButtonEdit>("HolderName");
            this.Phone = base.GetControl<GraspControls.GraspTextEdit>("Phone");
            this.VipCardType = base.GetControl<GraspControls.GraspDropDownEdit>("VipCardType");
            this.BtnReadCard = base.GetControl<GraspControls.GraspButton>("BtnReadCard");
            this.BtnOk = base.GetControl<GraspControls.GraspOkButton>("BtnOk");
            // The cancel button is kept only in a local and reaches the action only through
            // DoCancle.
            GraspControls.GraspCancelButton @__graspCancelButton1 = base.GetControl<GraspControls.GraspCancelButton>("__graspCancelButton1");
            // This cast throws InvalidCastException if Action is not a
            // VipQueryCond_WithVIPTypeAction.
            VipQueryCond_WithVIPTypeAction @__action = ((VipQueryCond_WithVIPTypeAction)(this.Action));
            this.Cardno.ButtonClick += new System.EventHandler(@__action.DoButtonClickCardno);
            // KeyDown uses the generic handler with System.Windows.Input.KeyEventArgs, so
            // DoKeyDownCardno receives the pressed key.
            this.Cardno.KeyDown += new System.EventHandler<System.Windows.Input.KeyEventArgs>(@__action.DoKeyDownCardno);
            this.Cardno.LostFocus += new System.EventHandler(@__action.OnLostFocusCardno);
            // HolderName gets the same three subscriptions as Cardno, each to its own HolderName
            // handler.
            this.HolderName.ButtonClick += new System.EventHandler(@__action.DoButtonClickHolderName);
            this.HolderName.KeyDown += new System.EventHandler<System.Windows.Input.KeyEventArgs>(@__action.DoKeyDownHolderName);
            this.HolderName.LostFocus += new System.EventHandler(@__action.OnLostFocusHolderName);
            // Only the drop-down's Change is wired; Phone gets no handler.
            this.VipCardType.Change += new System.EventHandler(@__action.OnChangeVipCardType);
            this.BtnReadCard.Click += new System.EventHandler(@__action.DoReadCard);
            this.BtnOk.Click += new System.EventHandler(@__action.DoOK);
            @__graspCancelButton1.Click += new System.EventHandler(@__action.DoCancle);

        }
    }
}
