/*
 * Drives a read-only report grid for one give-bill line report. Initialize copies the start and
 * end dates from the page parameters into the header and masks the two cost columns when the user
 * lacks cost-price rights. Export and print are each gated by a flag in CarpaClient.Limit. The two
 * zero-quantity handlers swap which of btnHiddenZero and btnShowZero is visible and reload the
 * pager with a changed showZero parameter. The row handlers open a detail page or set a row
 * tooltip through helper travelers.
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
    public class PTypeGiveLineAction : ReportBasePager<PTypeGiveLineForm, PTypeGiveLineServiceProxy>
    {		
		public override void Initialize()
        {
			base.Initialize();
            // Only btnHiddenZero starts visible, so doHiddenZeroQty is the first toggle the user
            // can reach.
            this.Form.btnShowZero.IsVisible = false;
			// PageParams must hold startdate and enddate, because a null value there throws on
			// ToString.
			this.Form.startdate.Text = PageParams["startdate"].ToString();
			this.Form.enddate.Text = PageParams["enddate"].ToString();
            // Without cost-price rights both cost columns get "****" as their ReplaceText; with
            // the right the ReplaceText is an empty string.
            this.Form.grid.Columns["costprice"].ReplaceText = CarpaClient.Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";//权限
            this.Form.grid.Columns["costtotal"].ReplaceText = CarpaClient.Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";//权限
		}

        #region 导出（权限控制）
        public override bool ExportLimit()
        {
            return CarpaClient.Limit.LIMIT_GIVE_P_VCHTYPE_EXPORT;
        }
        #endregion

        #region 打印（权限控制）
        public override bool PrintLimit()
        {
            return CarpaClient.Limit.LIMIT_GIVE_P_VCHTYPE_PRINT;
        }
        #endregion

        public void doHiddenZeroQty(object sender, EventArgs e)
        {
            // The clone carries every current query parameter, so the refresh keeps the existing
            // filters and only showZero differs.
            IHashObject queryParam = this.Form.grid.Pager.QueryParams.Clone();
            // Sends "1" and makes btnShowZero the way back, which sends "0" through doShowZeroQty.
            queryParam["showZero"] = "1"; //表示结束零库存的控制
            this.Form.btnHiddenZero.IsVisible = false;
            this.Form.btnShowZero.IsVisible = true;
            this.Form.grid.Pager.Refresh(queryParam);
        }

        public void doShowZeroQty(object sender, EventArgs e)
        {
            IHashObject queryParam = this.Form.grid.Pager.QueryParams.Clone();
            queryParam["showZero"] = "0"; //表示结束零库存的控制
            this.Form.btnHiddenZero.IsVisible = true;
            this.Form.btnShowZero.IsVisible = false;
            this.Form.grid.Pager.Refresh(queryParam);
        }

        #region 查看明细账事件
        public void doShowDetail(object sender, EventArgs e)
        {
            // Passes the grid, the key names ptypeid and typeid, and a PTypeGiveDetailAction made
            // by ObjectFactory to DetailTwoTraveler to show the detail account.
            new DetailTwoTraveler("ptypeid", "typeid").ShowDetail(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(PTypeGiveDetailAction)));
        }
        #endregion

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }


        public PTypeGiveLineAction(PTypeGiveLineForm form)
            : base(form)
        {
        }
        public PTypeGiveLineAction()
            : base()
        {
        }
        /// <summary>
        /// Every control named in this class (grid, startdate, enddate, btnShowZero, btnHiddenZero)
        /// must exist in this gaml file.
        /// </summary>
        protected override PTypeGiveLineForm CreateForm()
        {
            return GamlReader.LoadForm<PTypeGiveLineForm>("GiveBill/PTypeGiveLine.gaml");
        }
    }
}
