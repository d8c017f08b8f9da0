/*
 * Declares the controls of an online-shop stock update screen whose InitializeAction fetches them
 * by name and wires Loading, ShopName change, Query, ChoseAll, Update and UpdataCount change to
 * EshopGoodsStockUpdateAction.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;

using Galbenia.Windows.Controls.Primitives;

using CarpaClient.Report;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Other.EShop {
    public partial class EshopGoodsStockUpdateForm : Galbenia.Windows.Controls.Form {
        internal Galbenia.Windows.Controls.DropDownEdit ShopName;
        /// <summary>
        /// GoodsClass, GoodsState, StockName, GoodsName, GoodsCode and NoZero have no handlers, so
        /// their values take effect only when read.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit GoodsClass;
        internal Galbenia.Windows.Controls.DropDownEdit GoodsState;
        internal GraspControls.GraspXWSelectorEdit StockName;
        internal Galbenia.Windows.Controls.TextEdit GoodsName;
        internal Galbenia.Windows.Controls.TextEdit GoodsCode;
        internal GraspControls.GraspButton Query;
        internal GraspControls.GraspGrid Grid;
        internal Galbenia.Windows.Controls.CheckBox NoZero;
        internal Galbenia.Windows.Controls.NumberEdit UpdataCount;
        internal Galbenia.Windows.Controls.HPanel BottomLeft;
        internal GraspControls.GraspButton ChoseAll;
        internal GraspControls.GraspButton Update;
        internal GraspControls.GraspCancelButton Close;
    }
}
