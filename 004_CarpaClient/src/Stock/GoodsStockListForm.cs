/*
 * Connects the stock query form to GoodsStockListAction. InitializeAction binds eight hidden
 * fields, eleven selectors, a dropdown, two checkboxes, a text field, the grid and three named
 * buttons into internal fields by control name. It then attaches seven click handlers, all on the
 * Action object cast to GoodsStockListAction. Four of these handlers sit on unnamed buttons that
 * keep no field, and three sit on stored buttons. The casts throw if Action is of another type.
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
	/// 存货结存查询_查询界面
	/// </summary>
	public class GoodsStockListForm : Form
    {
        /// <summary>
        /// The eight hidden fields share their numbering with the selectors sOtype1 to sOtype8.
        /// This method only stores them and never reads them.
        /// </summary>
        internal HiddenField otypeParentId1;
        internal HiddenField otypeParentId2;
        internal HiddenField otypeParentId3;
        internal HiddenField otypeParentId4;
        internal HiddenField otypeParentId5;
        internal HiddenField otypeParentId6;
        internal HiddenField otypeParentId7;
        internal HiddenField otypeParentId8;
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit mKtype;
        internal XWSelectorEdit mPtype;
        internal DropDownEdit priceType;
        internal XWSelectorEdit sOtype1;
        internal XWSelectorEdit sOtype2;
        internal XWSelectorEdit sOtype3;
        /// <summary>
        /// The two checkboxes, ContainStop and Showzero, are only bound here; neither gets a Change
        /// handler in this method.
        /// </summary>
        internal CheckBox ContainStop;
        internal XWSelectorEdit sOtype4;
        internal XWSelectorEdit sOtype5;
        internal XWSelectorEdit sOtype6;
        internal CheckBox Showzero;
        internal XWSelectorEdit sOtype7;
        internal XWSelectorEdit sOtype8;
        /// <summary>
        /// EntryCode is a plain text field with no handler attached.
        /// </summary>
        internal TextEdit EntryCode;
        internal XWGrid grid;
        internal Button btnPtypeDetail;
        internal Button btnGoodsFenBu;
        internal Button btnTuBiaoFenXi;

		protected override void InitializeAction()
		{

			#region 获取界面的控件

            this.otypeParentId1 = this.GetControl<HiddenField>("otypeParentId1");
            this.otypeParentId2 = this.GetControl<HiddenField>("otypeParentId2");
            this.otypeParentId3 = this.GetControl<HiddenField>("otypeParentId3");
            this.otypeParentId4 = this.GetControl<HiddenField>("otypeParentId4");
            this.otypeParentId5 = this.GetControl<HiddenField>("otypeParentId5");
            this.otypeParentId6 = this.GetControl<HiddenField>("otypeParentId6");
            this.otypeParentId7 = this.GetControl<HiddenField>("otypeParentId7");
            this.otypeParentId8 = this.GetControl<HiddenField>("otypeParentId8");
            this.Branch = this.GetControl<XWSelectorEdit>("Branch");
            this.mKtype = this.GetControl<XWSelectorEdit>("mKtype");
            this.mPtype = this.GetControl<XWSelectorEdit>("mPtype");
            this.priceType = this.GetControl<DropDownEdit>("priceType");
            this.sOtype1 = this.GetControl<XWSelectorEdit>("sOtype1");
            this.sOtype2 = this.GetControl<XWSelectorEdit>("sOtype2");
            this.sOtype3 = this.GetControl<XWSelectorEdit>("sOtype3");
            this.ContainStop = this.GetControl<CheckBox>("ContainStop");
            this.sOtype4 = this.GetControl<XWSelectorEdit>("sOtype4");
            this.sOtype5 = this.GetControl<XWSelectorEdit>("sOtype5");
            this.sOtype6 = this.GetControl<XWSelectorEdit>("sOtype6");
            this.Showzero = this.GetControl<CheckBox>("Showzero");
            this.sOtype7 = this.GetControl<XWSelectorEdit>("sOtype7");
            this.sOtype8 = this.GetControl<XWSelectorEdit>("sOtype8");
            this.EntryCode = this.GetControl<TextEdit>("EntryCode");
            // The first unnamed button runs ShowData. Like the other three unnamed buttons, it is
            // looked up only to attach its handler.
            this.GetControl<Button>("__button1").Click += ((GoodsStockListAction)this.Action).ShowData;
            this.grid = this.GetControl<XWGrid>("grid");
            // Three buttons are kept as fields: btnPtypeDetail, btnGoodsFenBu and btnTuBiaoFenXi.
            // Each gets exactly one handler, namely GoodsDetail, GoodsDst and GraphAnalyse.
            this.btnPtypeDetail = this.GetControl<Button>("btnPtypeDetail");
            this.btnPtypeDetail.Click += ((GoodsStockListAction)this.Action).GoodsDetail;
            this.btnGoodsFenBu = this.GetControl<Button>("btnGoodsFenBu");
            this.btnGoodsFenBu.Click += ((GoodsStockListAction)this.Action).GoodsDst;
            // The unnamed buttons __button2, __button3 and __button4 run Detail, ShowImage and
            // doHistoryGoods. Because their references are discarded, the form itself cannot
            // change these buttons' state later without looking them up again.
            this.GetControl<Button>("__button2").Click += ((GoodsStockListAction)this.Action).Detail;
            this.btnTuBiaoFenXi = this.GetControl<Button>("btnTuBiaoFenXi");
            this.btnTuBiaoFenXi.Click += ((GoodsStockListAction)this.Action).GraphAnalyse;
            this.GetControl<Button>("__button3").Click += ((GoodsStockListAction)this.Action).ShowImage;
            this.GetControl<Button>("__button4").Click += ((GoodsStockListAction)this.Action).doHistoryGoods;
            #endregion
		}
    }
}
