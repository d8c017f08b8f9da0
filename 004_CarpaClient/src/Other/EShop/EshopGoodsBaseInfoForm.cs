/*
 * Looks up the online shop goods window's filter drop-downs and text boxes, the query button, the
 * result grid and the bottom buttons. It hands five events to EshopGoodsBaseInfoAction: form
 * loading, a change of shop, and the Query, Update and ChoseAll clicks.
 */
using CarpaClient.Common;
using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other.EShop
{
    /// <summary>
    /// EshopGoodsBaseInfoAction 编辑窗体生成类
    /// </summary>
    public class EshopGoodsBaseInfoForm : Form
    {
        internal DropDownEdit ShopName;
        internal DropDownEdit GoodsClass;
        internal DropDownEdit GoodsState;
        internal TextEdit GoodsName;
        internal TextEdit GoodsCode;
        internal GraspButton Query;
        internal GraspGrid Grid;
        internal HPanel BottomLeft;
        internal GraspButton Update;
        internal GraspButton ChoseAll;
        internal GraspCancelButton Close;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            ShopName = GetControl<DropDownEdit>("ShopName");
            GoodsClass = GetControl<DropDownEdit>("GoodsClass");
            GoodsState = GetControl<DropDownEdit>("GoodsState");
            GoodsName = GetControl<TextEdit>("GoodsName");
            GoodsCode = GetControl<TextEdit>("GoodsCode");
            Query = GetControl<GraspButton>("Query");
            Grid = GetControl<GraspGrid>("Grid");
            BottomLeft = GetControl<HPanel>("BottomLeft");
            Update = GetControl<GraspButton>("Update");
            ChoseAll = GetControl<GraspButton>("ChoseAll");
            Close = GetControl<GraspCancelButton>("Close");
            EshopGoodsBaseInfoAction action = (EshopGoodsBaseInfoAction)base.Action;
            base.Loading += action.DoFormLoading;
            // Of the filter inputs only ShopName is wired, so picking a shop runs DoShopNameChange
            // at once, while the other filters fire no handler of their own.
            ShopName.Change += action.DoShopNameChange;
            Query.Click += action.DoQuery;
            // Update and ChoseAll have separate handlers; Close gets no handler here.
            Update.Click += action.DoUpdate;
            ChoseAll.Click += action.DoChoseAll;
        }
    }
}
