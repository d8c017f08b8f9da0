/*
 * Looks up two VBlock and Run pairs, left and right, into internal fields and casts Action to
 * BBS_PersonalViewFrameAction. No events are wired here, so whatever these controls show is set by
 * code that reaches the internal fields.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.NewOA
{
    public class BBS_PersonalViewFrameForm : Form
    {
        internal VBlock PersonalBlockLeft;
        internal Run PersonalRunLeft;
        internal VBlock PersonalBlockRight;
        internal Run PersonalRunRight;

        protected override void InitializeAction()
        {
            #region 控件初始化区域
            PersonalBlockLeft = this.GetControl<VBlock>(nameof(PersonalBlockLeft));
            PersonalRunLeft = this.GetControl<Run>(nameof(PersonalRunLeft));
            PersonalBlockRight = this.GetControl<VBlock>(nameof(PersonalBlockRight));
            PersonalRunRight = this.GetControl<Run>(nameof(PersonalRunRight));
            #endregion

            BBS_PersonalViewFrameAction action = (BBS_PersonalViewFrameAction)this.Action;
        }
    }
}
