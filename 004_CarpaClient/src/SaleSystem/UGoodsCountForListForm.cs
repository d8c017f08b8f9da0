/*
 * Connects the sales analysis query form to UGoodsCountForListAction. InitializeAction binds four
 * hidden fields, the date range, twelve selectors, the grid and a picture button into internal
 * fields by control name. It then attaches two click handlers, doStat and doShowPic, both on the
 * Action object. Every control is fetched by a fixed string, so the names must match the form
 * layout exactly. The casts throw if Action is of another type.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;

namespace CarpaClient.SaleSystem
{
	/// <summary>
	/// 销售分析表_查询界面
	/// </summary>
	public class UGoodsCountForListForm : Form
    {
        /// <summary>
        /// The hidden fields otypeParentId1 to otypeParentId4 share their numbering with the
        /// selectors sOtype1 to sOtype4. This method only stores them and never reads them.
        /// </summary>
        internal HiddenField otypeParentId1;
        internal HiddenField otypeParentId2;
        internal HiddenField otypeParentId3;
        internal HiddenField otypeParentId4;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit sPtype;
        internal XWSelectorEdit sBtype;
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit sKtype;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Dtype;
        internal XWSelectorEdit sOParenttype;
        internal XWSelectorEdit sOChildtype;
        internal XWSelectorEdit sOtype1;
        internal XWSelectorEdit sOtype2;
        internal XWSelectorEdit sOtype3;
        internal XWSelectorEdit sOtype4;
        internal XWGrid grid;
        internal Button btnPic;

		protected override void InitializeAction()
		{

			#region 获取界面的控件

            this.otypeParentId1 = this.GetControl<HiddenField>("otypeParentId1");
            this.otypeParentId2 = this.GetControl<HiddenField>("otypeParentId2");
            this.otypeParentId3 = this.GetControl<HiddenField>("otypeParentId3");
            this.otypeParentId4 = this.GetControl<HiddenField>("otypeParentId4");
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.sPtype = this.GetControl<XWSelectorEdit>("sPtype");
            this.sBtype = this.GetControl<XWSelectorEdit>("sBtype");
            this.Branch = this.GetControl<XWSelectorEdit>("Branch");
            this.sKtype = this.GetControl<XWSelectorEdit>("sKtype");
            this.Employee = this.GetControl<XWSelectorEdit>("Employee");
            this.Dtype = this.GetControl<XWSelectorEdit>("Dtype");
            this.sOParenttype = this.GetControl<XWSelectorEdit>("sOParenttype");
            this.sOChildtype = this.GetControl<XWSelectorEdit>("sOChildtype");
            this.sOtype1 = this.GetControl<XWSelectorEdit>("sOtype1");
            this.sOtype2 = this.GetControl<XWSelectorEdit>("sOtype2");
            this.sOtype3 = this.GetControl<XWSelectorEdit>("sOtype3");
            this.sOtype4 = this.GetControl<XWSelectorEdit>("sOtype4");
            // The unnamed query button runs doStat and keeps no field. btnPic, bound two lines
            // below, is stored and runs doShowPic.
            this.GetControl<Button>("__button1").Click += ((UGoodsCountForListAction)this.Action).doStat;
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPic = this.GetControl<Button>("btnPic");
            this.btnPic.Click += ((UGoodsCountForListAction)this.Action).doShowPic;
            #endregion
		}
    }
}
