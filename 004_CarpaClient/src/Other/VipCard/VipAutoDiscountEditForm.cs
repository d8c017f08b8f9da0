#pragma warning disable 108

namespace CarpaClient.Other.VipCard
{
    using System;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;

    using Galbenia.Windows.Controls;

    /// <summary>
    /// 会员卡自动折扣窗体.
    /// </summary>
    public class VipAutoDiscountEditForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// AutoID and PageStatus are hidden fields that get no handler here; they are only stored.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField AutoID;
        internal Galbenia.Windows.Controls.HiddenField PageStatus;
        /// <summary>
        /// Cast to EditBase to reach Change, which goes to DoVipCardTypeChange.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit VipCardType;
        /// <summary>
        /// DiscountBegin and DiscountEnd have no handler in this form.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit DiscountBegin;
        internal Galbenia.Windows.Controls.NumberEdit DiscountEnd;
        /// <summary>
        /// Change and LostFocus both go to DoDiscountRateChanged, so typing a value and then
        /// leaving the box can call it twice.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit DiscountRate;
        internal Galbenia.Windows.Controls.MemoEdit Comment;

        #region InitializeAction
        /// <summary>
        /// InitializeAction.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // AutoID
            AutoID = this.GetControl<Galbenia.Windows.Controls.HiddenField>("AutoID");
            // PageStatus
            PageStatus = this.GetControl<Galbenia.Windows.Controls.HiddenField>("PageStatus");
            // __hotkey1
            Galbenia.Windows.Controls.Hotkey __hotkey1 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            // __hotkey2
            Galbenia.Windows.Controls.Hotkey __hotkey2 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
            // VipCardType
            VipCardType = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("VipCardType");
            // DiscountBegin
            DiscountBegin = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("DiscountBegin");
            // DiscountEnd
            DiscountEnd = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("DiscountEnd");
            // DiscountRate
            DiscountRate = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("DiscountRate");
            // Comment
            Comment = this.GetControl<Galbenia.Windows.Controls.MemoEdit>("Comment");
            // __graspButton1
            GraspControls.GraspButton __graspButton1 = this.GetControl<GraspControls.GraspButton>("__graspButton1");
            // __graspCancelButton1
            GraspControls.GraspCancelButton __graspCancelButton1 = this.GetControl<GraspControls.GraspCancelButton>("__graspCancelButton1");

            // Action must already be a VipAutoDiscountEditAction; any other type makes this cast
            // throw before any handler is attached.
            VipAutoDiscountEditAction action = (VipAutoDiscountEditAction)this.Action;
            // Shares DoOK with __graspButton1 below, so the key and the button take the same path.
            __hotkey1.Execute += new EventHandler(action.DoOK);
            __hotkey2.Execute += new EventHandler(action.DoAltC);
            ((Galbenia.Windows.Controls.EditBase)this.VipCardType).Change += new EventHandler(action.DoVipCardTypeChange);
            ((Galbenia.Windows.Controls.EditBase)this.DiscountRate).Change += new EventHandler(action.DoDiscountRateChanged);
            ((Galbenia.Windows.Controls.Control)this.DiscountRate).LostFocus += new EventHandler(action.DoDiscountRateChanged);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)__graspButton1).Click += new EventHandler(action.DoOK);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)__graspCancelButton1).Click += new EventHandler(action.DoCancle);
        }
        #endregion
    }
}
