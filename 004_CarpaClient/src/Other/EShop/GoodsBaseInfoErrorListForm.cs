/*
 * Binds the error list window's title label, grid, bottom panel and close button for
 * GoodsBaseInfoErrorListAction, without attaching any event handler.
 */
using CarpaClient.Common;
using SelneFen.Other.EShop;
using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other.EShop
{
    /// <summary>
    /// GoodsBaseInfoErrorListAction 编辑窗体生成类
    /// </summary>
    public class GoodsBaseInfoErrorListForm : Form
    {
        internal Label FormTitle;
        internal XWGrid Grid;
        internal HPanel BottomLeft;
        internal GraspCancelButton Close;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            FormTitle = GetControl<Label>("FormTitle");
            Grid = GetControl<XWGrid>("Grid");
            BottomLeft = GetControl<HPanel>("BottomLeft");
            Close = GetControl<GraspCancelButton>("Close");
            // The cast still checks the action's type and throws InvalidCastException on a
            // mismatch, even though no handler is attached afterwards.
            GoodsBaseInfoErrorListAction action = (GoodsBaseInfoErrorListAction)base.Action;
        }
    }
}
