/*
 * Drives a read-only report grid for one give-me bill line report. Initialize copies the start and
 * end dates from the page parameters into the header and masks the cost columns without cost-price
 * rights. Export and print are each gated by their own Limit flag. The zero-quantity handlers
 * switch the two buttons through Visibility, collapsing one and showing the other, and then
 * refresh the pager with showZero changed. The row handlers open PTypeGiveMeDetailAction as a
 * detail page or set a row tooltip.
 */
using CarpaClient;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.GiveBill.Proxy;
using CarpaClient.GiveBill;
using CarpaClient.Plug;

namespace SelneFen.GiveBill
{
    public class PTypeGiveMeLineAction : ReportBasePager<PTypeGiveMeLineForm, PTypeGiveMeLineServiceProxy>
    {		
		public override void Initialize()
        {
			base.Initialize();
            // The show-zero button starts collapsed, so only the hide button is offered at first.
            this.Form.btnShowZero.Visibility = System.Windows.Visibility.Collapsed;
			// startdate and enddate must be present in PageParams, because a null value throws on
			// ToString.
			this.Form.startdate.Text = PageParams["startdate"].ToString();
			this.Form.enddate.Text =  PageParams["enddate"].ToString();
            // Users lacking LIMIT_CHECKCOSTPRICE see "****" in place of costprice and costtotal;
            // otherwise the ReplaceText is an empty string.
            this.Form.grid.Columns["costprice"].ReplaceText = CarpaClient.Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";//权限
            this.Form.grid.Columns["costtotal"].ReplaceText = CarpaClient.Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";//权限
		}

        #region 导出（权限控制）
        public override bool ExportLimit()
        {
            return CarpaClient.Limit.LIMIT_GIVEME_P_VCHTYPE_EXPORT;
        }
        #endregion

        #region 打印（权限控制）
        public override bool PrintLimit()
        {
            return CarpaClient.Limit.LIMIT_GIVEME_P_VCHTYPE_PRINT;
        }
        #endregion

        public void doHiddenZeroQty(object sender, EventArgs e)
        {
            // Working on a clone keeps all current pager parameters, so the reload differs only in
            // showZero.
            IHashObject queryParam = this.Form.grid.Pager.QueryParams.Clone();
            // Sends "1" and swaps the buttons so that btnShowZero, which sends "0", becomes the
            // way back.
            queryParam["showZero"] = "1"; //表示结束零库存的控制
            this.Form.btnHiddenZero.Visibility = System.Windows.Visibility.Collapsed;
            this.Form.btnShowZero.Visibility = System.Windows.Visibility.Visible;
            this.Form.grid.Pager.Refresh(queryParam);
        }

        public void doShowZeroQty(object sender, EventArgs e)
        {
            IHashObject queryParam = this.Form.grid.Pager.QueryParams.Clone();
            queryParam["showZero"] = "0"; //表示结束零库存的控制
            this.Form.btnHiddenZero.Visibility = System.Windows.Visibility.Visible;
            this.Form.btnShowZero.Visibility = System.Windows.Visibility.Collapsed;
            this.Form.grid.Pager.Refresh(queryParam);
        }

        #region 查看明细账事件
        public void doShowDetail(object sender, EventArgs e)
        {
            // DetailTwoTraveler receives the grid, the key names ptypeid and typeid, and a
            // PTypeGiveMeDetailAction made by ObjectFactory.
            new DetailTwoTraveler("ptypeid", "typeid").ShowDetail(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(PTypeGiveMeDetailAction)));
        }
        #endregion

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }

        public PTypeGiveMeLineAction(PTypeGiveMeLineForm form)
            : base(form)
        {
        }
        public PTypeGiveMeLineAction()
            : base()
        {
        }
        /// <summary>
        /// The controls referenced above (grid, startdate, enddate, both zero buttons) must be
        /// defined in this gaml file.
        /// </summary>
        protected override PTypeGiveMeLineForm CreateForm()
        {
            return GamlReader.LoadForm<PTypeGiveMeLineForm>("GiveBill/PTypeGiveMeLine.gaml");
        }
    }
}
