/*
 * Connects the stopped-goods query form to StopedGoodsQueryAction. InitializeAction binds three
 * selectors, a date checkbox, a date editor and the grid into internal fields by control name. It
 * then attaches a checkbox change handler, a grid double-click handler and five button handlers,
 * all on the Action object. The casts throw if Action is of another type.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;

namespace CarpaClient.Stock
{
	/// <summary>
	/// 停用商品查询_查询界面
	/// </summary>
	public class StopedGoodsQueryForm : Form
    {
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit sKtype;
        internal XWSelectorEdit sPtype;
        internal CheckBox ifUseDate;
        internal DateEdit stopDate;
        internal XWGrid StopedGoodsGrid;

		protected override void InitializeAction()
		{

			#region 获取界面的控件

            this.Branch = this.GetControl<XWSelectorEdit>("Branch");
            this.sKtype = this.GetControl<XWSelectorEdit>("sKtype");
            this.sPtype = this.GetControl<XWSelectorEdit>("sPtype");
            this.ifUseDate = this.GetControl<CheckBox>("ifUseDate");
            // ifUseDateChange runs in the action whenever the checkbox changes. stopDate, bound on
            // the next line, gets no handler of its own.
            this.ifUseDate.Change += ((StopedGoodsQueryAction)this.Action).ifUseDateChange;
            this.stopDate = this.GetControl<DateEdit>("stopDate");
            this.GetControl<Button>("__button1").Click += ((StopedGoodsQueryAction)this.Action).ShowData;
            this.StopedGoodsGrid = this.GetControl<XWGrid>("StopedGoodsGrid");
            // Double-clicking a grid row runs SelectSingle, which is separate from the four
            // unnamed buttons below. Those buttons attach StopGoods, UseGoods, SelectAll and
            // CancelSelectAll in that order, and none of them is kept as a field.
            this.StopedGoodsGrid.RowDoubleClick += ((StopedGoodsQueryAction)this.Action).SelectSingle;
            this.GetControl<Button>("__button2").Click += ((StopedGoodsQueryAction)this.Action).StopGoods;
            this.GetControl<Button>("__button3").Click += ((StopedGoodsQueryAction)this.Action).UseGoods;
            this.GetControl<Button>("__button4").Click += ((StopedGoodsQueryAction)this.Action).SelectAll;
            this.GetControl<Button>("__button5").Click += ((StopedGoodsQueryAction)this.Action).CancelSelectAll;
            #endregion
		}
    }
}
